/*
 * Manages a lineup screen that stores player names in an XML file under persistentDataPath. On
 * first run the file is seeded from the bundled TextAsset. LoadFromXml reads the children of every
 * Player element, copies those named a to j into label slots 0 to 9 and GameConstants.playerNames,
 * then mirrors playerNames onto the field labels. UpdateMyName replaces one root-level element
 * named after the pressed button and reloads. The back and start buttons either route to a menu by
 * game mode or start gameplay.
 */
using System.Xml;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UiPlayerNameListMenu : MonoBehaviour
{
	public TextAsset playerListXML;

	string xmlContent;
	string playerName;

	public Text approachType;
	public Text messages;
	public Text[] playerNameLabels;
	public Text[] playerNamesOnField;


	public enum LineUp{
		ATTACKING,
		NORMAL,
		DEFENSIVE
	}
	public static LineUp state;
	void Awake ()
	{
		// The file is copied only when missing, so saved edits survive later launches.
		if (!File.Exists( Application.persistentDataPath + "/gamexmldata.xml"))
		{
			xmlContent = playerListXML.text;
			File.WriteAllText(Application.persistentDataPath + "/gamexmldata.xml", xmlContent);
		}
		LoadFromXml();
	}
	public void LoadFromXml()
	{
		string fetchedXMLData = Application.persistentDataPath + "/gamexmldata.xml";
		XmlDocument playerListDoc = new XmlDocument();
		// With no resolver, external entities and DTDs referenced by the file are not fetched.
		playerListDoc.XmlResolver = null;
		if (File.Exists(fetchedXMLData))
		{
			playerListDoc.Load(fetchedXMLData);
			XmlNodeList myNodesList = playerListDoc.GetElementsByTagName("Player");
			int __buttonCounter = 0;
			foreach (XmlNode myNode in myNodesList)
			{
				XmlNodeList xmlNodeList = myNode.ChildNodes;
				foreach (XmlNode node in xmlNodeList)
				{
					// Each child name maps to a fixed slot; for example, "c" fills slot 2. A
					// repeated element overwrites the earlier value, because every match assigns
					// again.
					if (node.Name == "a")
					{
						Debug.Log("Name: " + node.InnerText);
						playerNameLabels[0].text = (node.InnerText).ToString();
						GameConstants.playerNames[0] = playerNameLabels[0].text;
					}
					if (node.Name == "b")
					{
						playerNameLabels[1].text = (node.InnerText).ToString();
						GameConstants.playerNames[1] = playerNameLabels[1].text;
					}
					if (node.Name == "c")
					{
						playerNameLabels[2].text = (node.InnerText).ToString();
						GameConstants.playerNames[2] = playerNameLabels[2].text;
					}
					if (node.Name == "d")
					{
						playerNameLabels[3].text = (node.InnerText).ToString();
						GameConstants.playerNames[3] = playerNameLabels[3].text;
					}
					if (node.Name == "e")
					{
						playerNameLabels[4].text = (node.InnerText).ToString();
						GameConstants.playerNames[4] = playerNameLabels[4].text;
					}
					if (node.Name == "f")
					{
						playerNameLabels[5].text = (node.InnerText).ToString();
						GameConstants.playerNames[5] = playerNameLabels[5].text;
					}
					if (node.Name == "g")
					{
						playerNameLabels[6].text = (node.InnerText).ToString();
						GameConstants.playerNames[6] = playerNameLabels[6].text;
					}
					if (node.Name == "h")
					{
						playerNameLabels[7].text = (node.InnerText).ToString();
						GameConstants.playerNames[7] = playerNameLabels[7].text;
					}
					if (node.Name == "i")
					{
						playerNameLabels[8].text = (node.InnerText).ToString();
						GameConstants.playerNames[8] = playerNameLabels[8].text;
					}
					if (node.Name == "j")
					{
						playerNameLabels[9].text = (node.InnerText).ToString();
						GameConstants.playerNames[9] = playerNameLabels[9].text;
					}					
					__buttonCounter++;
				}
				

			}
		}
		// This runs even when the file is missing, showing whatever playerNames already holds.
		// playerNamesOnField needs at least as many entries as playerNames.
		for (int i = 0; i < GameConstants.playerNames.Length; i++) {
			playerNamesOnField[i].text = GameConstants.playerNames[i];
		}
	}
	void UpdateMyName(GameObject buttonNo, GameObject Label)
	{
		string playerbuttonName = buttonNo.name;
		// An empty label is saved as "Name".
		playerName = ""+Label.GetComponent<UILabel>().text;
		if (playerName == "")
			playerName = "Name";
		string fetchedXMLData = Application.persistentDataPath + "/gamexmldata.xml";
		XmlDocument playerListDoc = new XmlDocument();
		playerListDoc.XmlResolver = null;
		if (File.Exists(fetchedXMLData))
		{
			playerListDoc.Load(fetchedXMLData);
			XmlElement root = playerListDoc.DocumentElement;
			// The loop runs backwards so that removing a child doesn't shift nodes not yet
			// visited. Element names are lowercased before comparison, but the button name is used
			// as is.
			for (int i = root.ChildNodes.Count - 1; i >= 0; i--)
			{
				if (root.ChildNodes[i].Name.ToLower() == playerbuttonName)
				{
					root.RemoveChild(root.ChildNodes[i]);
				}
			}
			// The replacement is appended at the end of the root, and the file is saved before
			// reloading.
			XmlElement nameElement = playerListDoc.CreateElement(playerbuttonName);
			nameElement.InnerText = playerName;
			root.AppendChild(nameElement);
			playerListDoc.Save(fetchedXMLData);
		}
		LoadFromXml();
	}
	public void backButtonClicked(){
		// Each mode opens its own menu. Any other mode only closes this screen.
		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE) {
			Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));
		} else if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH) {
			Instantiate (InstantiateMenuManager.instance.suddenDeath);
		} else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP) {
			Instantiate (InstantiateMenuManager.instance.worldMap);
		} else if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE) {
			Instantiate (Resources.Load ("Menus/LeaguaeLevelsMenu"));
		}
		Destroy (transform.root.gameObject);
	}
	public void startMatchButton(){
		GameObject uidata = GameObject.FindGameObjectWithTag ("UI");
		// Ads are switched to the playing state only when an object tagged UI exists, before
		// gameplay loads.
		if (uidata != null) {
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
			ControllerScript.LoadGamePlayScene ();
	}
}
