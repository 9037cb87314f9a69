using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 2: the main menu scene. The menu manager opens the team selection on the first run and the main menu
/// on later runs; the header shows the coins; the buttons open their menus and links; reset clears everything.</summary>
public class MainMenuTests
{
	/// <summary>A player who has chosen a team before starts the program again and passes the promo.</summary>
	internal static void ReturningPlayer ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked");
		ControllerScript.playedFirstTime ();
		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "wait 0.1");
	}

	/// <summary>Whether a copy of the prefab at this path is in the scene.</summary>
	internal static bool Opened (string prefab)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform> ().Any (t => t.name == prefab + "(Clone)");
	}

	[Fact]
	public void FirstRunOpensTheTeamSelectionLaterRunsTheMainMenu ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked", "wait 4", "continueButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<UiRegionTeamSelectionMenuListener> ());
		Assert.Null (Play.Find<MainMenuListener> ());
		Assert.Equal ("100", Play.Find<HeaderMenuListener> ().coinsLabel.text);

		ControllerScript.playedFirstTime ();
		GameConstants.updateCoins (250);
		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<MainMenuListener> ());
		Assert.Equal ("250", Play.Find<HeaderMenuListener> ().coinsLabel.text);
		Assert.True (Play.Find<SoundEffectManager> ().menuSound.isPlaying);

		Play.Type ("playerProgressButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<PlayerAchievementsMenu> ());
		Assert.Null (Play.Find<MainMenuListener> ());
		Play.Type ("backButtonClicked", "wait 0.1", "RateUsButtonClicked", "settingButtonClicked", "wait 0.1");
		Assert.True (Play.Logged ("[open url] https://play.google.com/store/apps/details?id=com.example.soccer"));
		Assert.Equal (MenuListineer.States.OnSetting, MenuListineer.currentState);
		Assert.NotNull (Play.Find<SettingsMenuListener> ());

		Play.Type ("closeButtonClicked", "wait 0.1", "ResetEverything", "wait 0.1");
		Assert.Equal ("MainMenu", Play.Scene);
		Assert.False (ControllerScript.hasPlayedBefore ());
		Assert.Equal (100, GameConstants.getCoins ());
		Assert.Empty (Engine.Errors);
	}
}

/// <summary>Job 13: the daily challenge and the daily bonus, once a day with a countdown.</summary>
public class DailyTests
{
	[Fact]
	public void TheChallengeIsTakenOnceADay ()
	{
		MainMenuTests.ReturningPlayer ();
		DailyChallengeScript challenge = Play.Find<DailyChallengeScript> ();
		DailyRewardsScript bonus = Play.Find<DailyRewardsScript> ();
		Assert.Equal ("new challenge available", challenge.remainingTime.text);
		Assert.True (challenge.dailyChallengeButton.GetComponent<BoxCollider> ().enabled);
		Assert.StartsWith ("Time : ", bonus.remainingTime.text);

		Play.Type ("playDailyChallengeButton", "dailyChallenge", "wait 0.1");
		Assert.Equal (GameModeManager.GameMode.DAILY_CHALLENGE, GameModeManager.mode);
		Assert.NotNull (Play.Find<SelectEnemyPlayerScript> ());

		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "wait 0.1");
		challenge = Play.Find<DailyChallengeScript> ();
		Assert.StartsWith ("Time Left: 23:", challenge.remainingTime.text);
		Assert.False (challenge.dailyChallengeButton.GetComponent<BoxCollider> ().enabled);

		PlayerPrefs.SetString ("PlayDate", DateTime.Now.AddDays (-1).AddMinutes (-1).ToString ());
		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "wait 0.1");
		Assert.Equal ("Reward Available", Play.Find<DailyRewardsScript> ().remainingTime.text);
		Assert.True (Play.Find<DailyChallengeScript> ().dailyChallengeButton.GetComponent<BoxCollider> ().enabled);
		Play.Type ("playDailyChallengeButton DailyBonusButton", "wait 0.1", "playDailyChallengeButton DailyBonusButton");
		Assert.Single (Engine.Log, line => line.StartsWith ("[analytics] DailyBonus"));
		Assert.True (Play.Logged ("[click] DailyBonusButton: disabled"));
	}
}
