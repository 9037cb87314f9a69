// The main menu scene's own objects (the header with the coins, the menu manager, the table of menu prefabs) and the
// menus it opens.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The header bar: its root (tagged "Header_menu") holds the coins and the home button (tagged "Header").</summary>
	static GameObject Header ()
	{
		// The root carries only the tag, and the listener sits one level down on "Header". The
		// MainMenu scene assigns this bar to the StartUp script, and the "SubMenus/Header" prefab
		// builds one as well.
		GameObject bar = Tagged ("HeaderMenu", "Header_menu");
		HeaderMenuListener header = Add<HeaderMenuListener> ("Header", bar);
		header.gameObject.tag = "Header";
		// This is a UnityEngine.UI.Text rather than a UILabel, so the host's "show" lists it under
		// the name CoinsLabel.
		header.coinsLabel = Add<Text> ("CoinsLabel", header.gameObject);
		header.homeButton = Add<HomeButtonHUD> ("HomeButton", header.gameObject).gameObject;
		return bar;
	}

	/// <summary>The menu manager, which opens the menu the state names, and the menu prefabs it opens.</summary>
	static GameObject MenuManagement ()
	{
		// The three menu scripts share this one object. InstantiateMenuManager below is a separate
		// root object.
		GameObject menus = new GameObject ("MenuManagement");
		menus.AddComponent<MenuManager> ();
		menus.AddComponent<MenuListineer> ();
		menus.AddComponent<MainMenuListineer> ();

		// Each Resources.Load returns whatever was registered under that path. Register finishes
		// before Program.Start loads the first scene, so every prefab path in the table is already
		// known when this builder runs.
		InstantiateMenuManager prefabs = Add<InstantiateMenuManager> ("InstantiateMenuManager");
		prefabs.loadingMenu = Resources.Load<GameObject> ("Menus/LoadingMenu");
		prefabs.mainMenu = Resources.Load<GameObject> ("Menus/MainMenu");
		prefabs.suddenDeath = Resources.Load<GameObject> ("Menus/SuddenDeathMenu");
		prefabs.worldMap = Resources.Load<GameObject> ("Menus/WorldMapMenu");
		prefabs.teamSelection = Resources.Load<GameObject> ("Menus/RegionTeamSelectionMenu");
		prefabs.settingMenu = Resources.Load<GameObject> ("Menus/SettingsMenu");
		prefabs.rateMenu = Resources.Load<GameObject> ("SubMenus/RateUsMenu");
		prefabs.insufficientMenu = Resources.Load<GameObject> ("SubMenus/InsufficientAmoutDialog");
		prefabs.gymMenu = Resources.Load<GameObject> ("Menus/PlayerGymMenu");
		prefabs.summaryMenu = Resources.Load<GameObject> ("SubMenus/SummaryMenu");
		prefabs.matchendQuick = Resources.Load<GameObject> ("SubMenus/QuickMatchEndMenuManager");
		prefabs.matchendLeague = Resources.Load<GameObject> ("SubMenus/KOMatchEndMenuManager");
		prefabs.pauseMenu = Resources.Load<GameObject> ("SubMenus/PauseMenu");
		prefabs.alertMenu = Resources.Load<GameObject> ("SubMenus/AlertDialog");
		prefabs.versusMenu = Resources.Load<GameObject> ("SubMenus/VersusMenu3d");
		prefabs.playerAchievement = Resources.Load<GameObject> ("Menus/PlayerAchievementMenu");
		prefabs.entryFee = Resources.Load<GameObject> ("SubMenus/EntryFeeDialog");
		prefabs.noAdsMenu = Resources.Load<GameObject> ("SubMenus/RemoveBreakTimeVideoDialog");
		prefabs.bomb = Resources.Load<GameObject> ("Prefabs/Bomb");
		prefabs.BombPrintsSprite = Resources.Load<GameObject> ("Prefabs/BombPrintsSprite");
		prefabs.StadiumSelectionMenu = Resources.Load<GameObject> ("Menus/StadiumSelectionMenu");
		prefabs.PlayerLineUp = Resources.Load<GameObject> ("Menus/PlayerLineUpMenu");
		return menus;
	}

	/// <summary>The game's sounds, kept across scenes: the menu music loops.</summary>
	static void SoundManager ()
	{
		// The scene's own Fill runs only after the whole build. Calling Fill here gives menuSound
		// its blank placeholder now, so the next two lines have an object to set the clip and the
		// looping on.
		SoundEffectManager sound = Add<SoundEffectManager> ("SoundManager");
		sound.gameObject.AddComponent<AudioSource> ();
		Fill (sound);
		sound.menuSound.clip = Resources.Load<AudioClip> ("Sounds/MenuMusic");
		sound.menuSound.loop = true;
	}

	static void MainMenuPrefabs ()
	{
		// The daily challenge button carries a BoxCollider. Refused counts a disabled collider as
		// a button that takes no click.
		Prefab ("Menus/MainMenu", () => {
			MainMenuListener menu = Add<MainMenuListener> ("MainMenu");
			DailyChallengeScript challenge = Add<DailyChallengeScript> ("DailyChallenge", menu.gameObject);
			challenge.dailyChallengeButton = Add<BoxCollider> ("DailyChallengeButton", challenge.gameObject).gameObject;
			challenge.dailyChallengeButton.AddComponent<UIButton> ();
			// The menu and its challenge script hold the same button object.
			menu.dailyChallengeButton = challenge.dailyChallengeButton;
			DailyRewardsScript bonus = Add<DailyRewardsScript> ("DailyBonus", menu.gameObject);
			// The daily bonus button is a UI Button, so its Button's enabled flag decides whether
			// Refused lets a click through.
			bonus.dailyChallengeButton = Add<Button> ("DailyBonusButton", bonus.gameObject).gameObject;
			bonus.dailyChallengeButton.AddComponent<Image> ();
			MoreGamesButtonManager moreGames = Add<MoreGamesButtonManager> ("MoreGamesButton", menu.gameObject);
			// The label is made under a new root "Badge", and that badge is then moved under the
			// more-games button, giving MoreGamesButton/Badge/Count.
			moreGames.notificationsCountLabel = Add<UILabel> ("Count", new GameObject ("Badge"));
			moreGames.notificationsCountLabel.transform.parent.SetParent (moreGames.transform, false);
			Add<UISprite> ("Tip", menu.gameObject).gameObject.AddComponent<SpriteChanger> ();
			// Two player models: the front one gets the fade control and the idle animations, and
			// the second is its backGuy.
			MenuPlayerFadeControl player = MenuPlayer ("MenuPlayer", menu.gameObject).AddComponent<MenuPlayerFadeControl> ();
			player.gameObject.AddComponent<idlePlayerAnimations> ();
			player.backGuy = MenuPlayer ("BackPlayer", menu.gameObject);
			return menu.gameObject;
		});
		Prefab ("Menus/SettingsMenu", () => Add<SettingsMenuListener> ("SettingsMenu").gameObject);
		Prefab ("Menus/LanguageSettings", () => Add<SettingsMenuListener> ("LanguageSettings").gameObject);
		Prefab ("Menus/PlayerAchievementMenu", () => {
			PlayerAchievementsMenu progress = Add<PlayerAchievementsMenu> ("PlayerAchievementMenu");
			progress.gameObject.AddComponent<AudioSource> ();
			return progress.gameObject;
		});
		Prefab ("SubMenus/RateUsMenu", () => Add<RateUsMenuListener> ("RateUsMenu").gameObject);
	}

	/// <summary>A player model of the menu: its animation and a body whose two materials are the kit and the skin.</summary>
	static GameObject MenuPlayer (string name, GameObject parent)
	{
		// The body has two materials, both using the "Mobile/Diffuse" shader. This overload with a
		// name and a parent differs from the parameterless MenuPlayer, which instantiates the
		// "Prefabs/Player_Menu" prefab.
		GameObject player = Add<Animation> (name, parent).gameObject;
		Add<SkinnedMeshRenderer> ("Body", player).materials = new[] { new Material (Shader.Find ("Mobile/Diffuse")), new Material (Shader.Find ("Mobile/Diffuse")) };
		return player;
	}
}
