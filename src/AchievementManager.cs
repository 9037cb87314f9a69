/*
 * Keeps achievement unlocks and the player level in PlayerPrefs: each achievement is an int under
 * "Achievement_" plus its enum name, 1 once unlocked, and the level reads as 1 until saved.
 */
using UnityEngine;

public class AchievementManager
{
	public enum AchievementNames
	{
		WINLEAGUAE
	}

	public static bool IsAchievementUnlock (AchievementNames achievement)
	{
		return PlayerPrefs.GetInt ("Achievement_" + achievement, 0) == 1;
	}

	public static void UnlockAchievement (AchievementNames achievement)
	{
		PlayerPrefs.SetInt ("Achievement_" + achievement, 1);
	}

	public static int getTotalNumberOfAchievementsUnlocked ()
	{
		int total = 0;
		// Tallies each enum member whose flag reads 1; with the single member WINLEAGUAE the
		// result is 0 or 1.
		foreach (AchievementNames achievement in System.Enum.GetValues (typeof(AchievementNames))) {
			if (IsAchievementUnlock (achievement))
				total++;
		}
		return total;
	}

	public static int getPlayerLevel ()
	{
		return PlayerPrefs.GetInt ("PlayerLevel", 1);
	}

	public static void SavePlayerLevel (int level)
	{
		PlayerPrefs.SetInt ("PlayerLevel", level);
	}
}
