/*
 * Checks the first start from a new save, through the plugin scene's privacy dialog, to the main
 * menu and its promo. It also checks how consent, refusal and a later run change that path,
 * reading PlayerPrefs and AdConstants after each choice.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 1: splash, the plugin scene with its ad settings and privacy consent, then the main menu.</summary>
public class StartUpTests
{
	[Fact]
	public void FirstRunAsksConsentThenShowsThePromoAndTheMenu ()
	{
		Play.NewGame ();
		Play.Type ("wait 3");
		Assert.Equal ("PluginScene", Play.Scene);
		Assert.NotNull (Play.Find<PrivacyPolicyManager> ());
		Assert.Equal ("com.example.soccer", AdConstants.packageName);

		Play.Type ("okButtonClicked");
		Assert.Equal ("MainMenu", Play.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("userConsent", 0));
		Assert.False (AdConstants.shoudDisplayPolicies ());
		StartUpGameListener promo = Play.Find<StartUpGameListener> ();
		// While the promo shows, the header stays hidden, and a continue press before the promo's
		// wait has run leaves it hidden.
		Assert.False (promo.headerMenu.activeSelf);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("Promo"));
		Play.Type ("continueButtonClicked");
		Assert.False (promo.headerMenu.activeSelf);

		Play.Type ("wait 4");
		Assert.True (promo.continueButton.activeSelf);
		Play.Type ("continueButtonClicked", "wait 0.1");
		Assert.NotNull (GameObject.FindGameObjectWithTag ("Header"));
		Assert.Null (GameObject.FindGameObjectWithTag ("Promo"));
		Assert.Null (Play.Find<StartUpGameListener> ());
	}

	[Fact]
	public void LaterRunGoesStraightOnWithoutTheDialog ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked");
		Play.Restart ();
		Play.Type ("wait 3");
		Assert.Equal ("MainMenu", Play.Scene);
		// A stored consent skips the dialog on the next run.
		Assert.False (Play.Logged ("privacy policy"));
	}

	[Fact]
	public void NoStoresNoConsentAndGoesOn ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "noButtonClicked");
		Assert.Equal ("MainMenu", Play.Scene);
		// Refusing stores no consent key, yet the policies still stop showing.
		Assert.False (PlayerPrefs.HasKey ("userConsent"));
		Assert.False (AdConstants.shoudDisplayPolicies ());
	}
}
