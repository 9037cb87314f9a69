// The player's look, kit and gym: the menu player, the customization menu, the look item menu with its item packs, the
// gym menu's upgrades and the header it opens when there is none.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void RegisterCustomize ()
	{
		// The menu player's materials, which the menus that dress it share with it.
		Material gloves = new Material (), body = new Material (), tattoo = new Material (), shorts = new Material ();
		Prefab ("Prefabs/Player_Menu", () => {
			SetupMyPlayerScript player = Add<SetupMyPlayerScript> ("Player_Menu");
			player.gameObject.tag = "MyPlayer";
			player.gameObject.AddComponent<Animation> ();
			Tagged ("Head", "PlayerHead").transform.SetParent (player.transform, false);
			Tagged ("LeftHand", "leftHand").transform.SetParent (player.transform, false);
			Tagged ("RightHand", "rightHand").transform.SetParent (player.transform, false);
			player.OwnPlayerGlovesMaterial = gloves;
			player.OwnPlayerBodyMaterial = body;
			player.OwnPlayerTattooMaterial = tattoo;
			player.OwnPlayerShortsMaterial = shorts;
			return player.gameObject;
		});
		Prefab ("Menus/PlayerCustomizationMenu", () => {
			playerCustomizationSelectionmenu menu = Add<playerCustomizationSelectionmenu> ("PlayerCustomizationMenu");
			menu.buyPerformanceLabel = Add<UILabel> ("Price", new GameObject ("BuyPerformanceButton"));
			menu.buyPerformanceLabel.transform.parent.SetParent (menu.transform, false);
			return menu.gameObject;
		});
		// The look item menu: a lock with its price over each item of the pack it opens, and the buy button.
		Prefab ("Menus/PostCustomizationMenu", () => {
			editPlayerMenuListener menu = Add<editPlayerMenuListener> ("PostCustomizationMenu");
			menu.itemPrices = Locks (menu.gameObject, "ItemLock", 6);
			menu.skinPrices = Locks (menu.gameObject, "SkinLock", 3);
			menu.buyButtonWidget = new GameObject ("BuyButton");
			menu.buyButtonWidget.transform.SetParent (menu.transform, false);
			menu.buyButtonPriceLabel = Add<UILabel> ("Price", menu.buyButtonWidget);
			menu.OwnPlayerGlovesMaterial = gloves;
			menu.OwnPlayerBodyMaterial = body;
			menu.OwnPlayerTattooMaterial = tattoo;
			menu.OwnPlayerShortsMaterial = shorts;
			return menu.gameObject;
		});
		foreach (string pack in new[] { "GlovePack", "BeardPack", "HairsPack", "MoustachePack", "ShortsPack", "TattooPack", "SkinColorPack" }) {
			string name = pack;
			Prefab ("SubMenus/" + name, () => {
				GameObject items = new GameObject (name);
				for (int i = 1; i <= (name == "SkinColorPack" ? 3 : 6); i++)
					new GameObject ("" + i).transform.SetParent (items.transform, false);
				return items;
			});
		}
		Prefab ("SubMenus/Header", Header);
	}

	/// <summary>The gym menu's upgrades of the player's speed, attack and kick, each under its buy button, and the uniform.</summary>
	static void Gym (GameObject menu)
	{
		UiPlayerGymMenuScript gym = Add<UiPlayerGymMenuScript> ("PlayerGym", menu);
		gym.buyStaminaLabel = Add<Text> ("Price", Add<Button> ("SpeedButton", gym.gameObject).gameObject);
		gym.buyStrengthLabel = Add<Text> ("Price", Add<Button> ("AttackButton", gym.gameObject).gameObject);
		gym.buyKickLabel = Add<Text> ("Price", Add<Button> ("KickButton", gym.gameObject).gameObject);
	}

	/// <summary>The menu player standing in the main menu scene, and the camera that comes close to its head in the look
	/// item menus.</summary>
	static void MenuPlayer ()
	{
		UnityEngine.Object.Instantiate (Resources.Load ("Prefabs/Player_Menu")).name = "Player_Menu";
		Add<EnvironmentCamera> ("MenuCamera").target = new GameObject ("PlayerHeadPoint").transform;
	}

	static UILabel[] Locks (GameObject menu, string name, int count)
	{
		UILabel[] prices = new UILabel[count];
		for (int i = 0; i < count; i++) {
			GameObject lockIcon = new GameObject (name + (i + 1));
			lockIcon.transform.SetParent (menu.transform, false);
			prices [i] = Add<UILabel> ("Price", lockIcon);
		}
		return prices;
	}
}
