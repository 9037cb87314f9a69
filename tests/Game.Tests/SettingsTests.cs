/*
 * Checks that sound, language and match length survive a restart, that the tutorial question opens
 * its dialog, and that reset needs two taps. It also checks that the progress menu shows lifetime
 * statistics recorded through GameConstants.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 3: the settings. Sound, language and match length stay after a restart; the tutorial question opens
/// its dialog; reset, tapped twice, clears all progress.</summary>
public class SettingsTests
{
	[Fact]
	public void ChoicesStayAfterARestartAndResetClearsThem ()
	{
		MainMenuTests.ReturningPlayer ();
		Play.Type ("settingsButtonClicked", "wait 0.1");
		Assert.Equal ("1", Play.Find<SettingsMenuListener> ().timeLabel.text);
		// Two increases take the match length from 1 to 3, and two language steps reach French.
		Play.Type ("gameSoundOnOff", "increaseTime", "increaseTime", "langUp", "langUp", "closeButtonClicked", "wait 0.1");
		Assert.False (Play.Find<SoundEffectManager> ().menuSound.isPlaying);
		Assert.Equal ("French", Localization.language);

		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "wait 0.1");
		Assert.False (Play.Find<SoundEffectManager> ().menuSound.isPlaying);
		Assert.Equal ("French", Localization.language);
		Play.Type ("settingsButtonClicked", "wait 0.1");
		SettingsMenuListener settings = Play.Find<SettingsMenuListener> ();
		Assert.Equal ("3", settings.timeLabel.text);
		Assert.Equal ("Btn_OFF", settings.soundButton.sprite.name);
		// Three decreases from 3 end at 6, so lowering the length past the bottom wraps round
		// rather than stopping.
		Play.Type ("langDown", "decreaseTime", "decreaseTime", "decreaseTime", "gameSoundOnOff");
		Assert.Equal ("Spanish", Localization.language);
		Assert.Equal ("6", settings.timeLabel.text);
		Assert.True (Play.Find<SoundEffectManager> ().menuSound.isPlaying);

		Play.Type ("showTutorialButton", "wait 0.1");
		Assert.NotNull (Play.Find<AlertDialogManager> ());
		// The first tap only shows the warning, and the length factor stays 6. The second tap
		// clears progress and reopens the first-run team selection.
		Play.Type ("clearAllProgress");
		Assert.True (settings.resetWarning.activeSelf);
		Assert.Equal (6, ControllerScript.getGamePlayTimeFactor ());
		Play.Type ("clearAllProgress", "wait 0.1");
		Assert.Equal (1, ControllerScript.getGamePlayTimeFactor ());
		Assert.Equal (0, GameConstants.loadMyLanguage ());
		Assert.NotNull (Play.Find<UiRegionTeamSelectionMenuListener> ());
	}
}

/// <summary>Job 16: the progress menu shows the lifetime statistics and fills the win rate.</summary>
public class ProgressTests
{
	[Fact]
	public void ProgressShowsTheStatisticsAndTheWinRate ()
	{
		MainMenuTests.ReturningPlayer ();
		// Three played and two won give a win rate of 2/3, shown truncated as 66%. Goals of 3 and
		// 2 add up to 5.
		for (int i = 0; i < 3; i++)
			GameConstants.recordAMatchPlay ();
		GameConstants.recordAMatchWon ();
		GameConstants.recordAMatchWon ();
		GameConstants.recordTotalGoals (3);
		GameConstants.recordTotalGoals (2);
		GameConstants.recordTotalPasses (40);
		GameConstants.setTotalPlayedChallenges (2);
		GameConstants.setTotalWinsChallenges (1);

		Play.Type ("playerProgressButtonClicked", "wait 0.1");
		PlayerAchievementsMenu progress = Play.Find<PlayerAchievementsMenu> ();
		Assert.Equal ("2", progress.totalMatchesWonLabel.text);
		Assert.Equal ("3", progress.totalMatchesPlayedLabel.text);
		Assert.Equal ("1/2", progress.challengesLabel.text);
		Assert.Equal ("5", progress.totalGoalsLabel.text);
		Assert.Equal ("40", progress.totalPassLabel.text);
		// The win rate label fills over time, so it is read only after the wait.
		Play.Type ("wait 3");
		Assert.Equal ("66%", progress.winRateLabel.text);
		Assert.Null (progress.GetComponent<AudioSource> ());
	}
}
