// Stand-in for the SmartLevelsMap plugin's LevelsMap: completing a level keeps its best star count
// (in PlayerPrefs, so it lasts between runs).
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class LevelsMap : MonoBehaviour
	{
		public static void CompleteLevel(int number, int starsCount)
		{
			string key = "Level" + number + "Stars";
			if (starsCount > PlayerPrefs.GetInt(key, 0)) PlayerPrefs.SetInt(key, starsCount);
			PlayerPrefs.Save();
		}
	}
}
