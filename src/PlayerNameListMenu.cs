/*
 * Shows the pre-match setup menu, where the player's names and the team's line-up are set. On
 * first launch the bundled player list is copied to a file under the persistent data path, and
 * every later read and write goes to that copy. LoadFromXml fills the name labels and the shared
 * GameConstants.playerNames array from the file. UpdateMyName rewrites one entry and then reloads.
 * setApproach turns the slider into a LineUp value, stored in the static state, and moves the
 * three row objects to match.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class PlayerNameListMenu : MonoBehaviour
{
	/// <summary>
	/// Line-up choices, one for each exact slider stop in setApproach.
	/// </summary>
	public enum LineUp
	{
		ATTACKING,
		NORMAL,
		DEFENSIVE
	}

	public TextAsset playerListXML;

	private string xmlContent;

	private string playerName;

	public GameObject attackers;

	public GameObject middlers;

	public GameObject defenders;

	public GameObject pointer;

	public GameObject messageBox;

	public UISlider approachValue;

	public UILabel approachType;

	public UILabel messages;

	public UILabel[] playerNameLabels;

	public UILabel[] playerNamesOnField;

	/// <summary>
	/// Static, so other scripts can read the chosen line-up after this menu is destroyed.
	/// </summary>
	public static LineUp state;

	private void Awake()
	{
		// The copy is made only when the file is missing, so names already edited and saved are
		// not overwritten by the bundled asset.
		if (!File.Exists(Application.persistentDataPath + "/gamexmldata.xml"))
		{
			this.xmlContent = this.playerListXML.text;
			File.WriteAllText(Application.persistentDataPath + "/gamexmldata.xml", this.xmlContent);
		}
		// Order matters: names must be loaded before the line-up is applied and the hint coroutine
		// starts.
		this.LoadFromXml();
		setApproach();
		StartCoroutine(setMessages());
	}

	/// <summary>
	/// Maps the slider to a line-up: 0 is DEFENSIVE, 0.5 is NORMAL and 1 is ATTACKING, each with
	/// its own local Y positions for the three rows. The comparisons are exact, so any other value
	/// leaves state and the positions unchanged, and the label then shows the previous state. A
	/// sound plays on every call, including the first one from Awake.
	/// </summary>
	public void setApproach()
	{
		float value = approachValue.value;
		if (value == 0f)
		{
			state = LineUp.DEFENSIVE;
			attackers.transform.localPosition = new Vector3(0f, -28f, 0f);
			middlers.transform.localPosition = new Vector3(0f, -66f, 0f);
			defenders.transform.localPosition = new Vector3(0f, -76f, 0f);
		}
		if (value == 0.5f)
		{
			state = LineUp.NORMAL;
			attackers.transform.localPosition = new Vector3(0f, 0.83f, 0f);
			middlers.transform.localPosition = new Vector3(0f, -20.6f, 0f);
			defenders.transform.localPosition = new Vector3(0f, -20f, 0f);
		}
		if (value == 1f)
		{
			state = LineUp.ATTACKING;
			attackers.transform.localPosition = new Vector3(0f, 6.7f, 0f);
			middlers.transform.localPosition = new Vector3(0f, -12f, 0f);
			defenders.transform.localPosition = new Vector3(0f, -6.8f, 0f);
		}
		approachType.text = state.ToString();
		SoundEffectManager.instance.playMetalSound();
	}

	/// <summary>
	/// Reads the child elements of every element named Player and matches child names "a" to "j" to
	/// label and array slots 0 to 9. For example, &lt;c&gt;Tom&lt;/c&gt; sets playerNameLabels[2]
	/// and GameConstants.playerNames[2]. Unknown names are ignored. If the file is missing, no
	/// labels change, but the field labels are still refreshed from the shared array.
	/// </summary>
	public void LoadFromXml()
	{
		string path = Application.persistentDataPath + "/gamexmldata.xml";
		XmlDocument xmlDocument = new XmlDocument();
		// With no resolver set, loading does not fetch external resources the file refers to.
		xmlDocument.XmlResolver = null;
		if (File.Exists(path))
		{
			xmlDocument.Load(path);
			XmlNodeList players = xmlDocument.GetElementsByTagName("Player");
			int nodeCount = 0;
			foreach (XmlNode player in players)
			{
				foreach (XmlNode node in player.ChildNodes)
				{
					if (node.Name == "a")
					{
						this.playerNameLabels[0].text = node.InnerText.ToString();
						GameConstants.playerNames[0] = this.playerNameLabels[0].text;
					}
					if (node.Name == "b")
					{
						this.playerNameLabels[1].text = node.InnerText.ToString();
						GameConstants.playerNames[1] = this.playerNameLabels[1].text;
					}
					if (node.Name == "c")
					{
						this.playerNameLabels[2].text = node.InnerText.ToString();
						GameConstants.playerNames[2] = this.playerNameLabels[2].text;
					}
					if (node.Name == "d")
					{
						this.playerNameLabels[3].text = node.InnerText.ToString();
						GameConstants.playerNames[3] = this.playerNameLabels[3].text;
					}
					if (node.Name == "e")
					{
						this.playerNameLabels[4].text = node.InnerText.ToString();
						GameConstants.playerNames[4] = this.playerNameLabels[4].text;
					}
					if (node.Name == "f")
					{
						this.playerNameLabels[5].text = node.InnerText.ToString();
						GameConstants.playerNames[5] = this.playerNameLabels[5].text;
					}
					if (node.Name == "g")
					{
						this.playerNameLabels[6].text = node.InnerText.ToString();
						GameConstants.playerNames[6] = this.playerNameLabels[6].text;
					}
					if (node.Name == "h")
					{
						this.playerNameLabels[7].text = node.InnerText.ToString();
						GameConstants.playerNames[7] = this.playerNameLabels[7].text;
					}
					if (node.Name == "i")
					{
						this.playerNameLabels[8].text = node.InnerText.ToString();
						GameConstants.playerNames[8] = this.playerNameLabels[8].text;
					}
					if (node.Name == "j")
					{
						this.playerNameLabels[9].text = node.InnerText.ToString();
						GameConstants.playerNames[9] = this.playerNameLabels[9].text;
					}
					nodeCount++;
				}
			}
		}
		// Copies each shared name to the matching field label. playerNamesOnField must be at least
		// as long as GameConstants.playerNames.
		for (int i = 0; i < GameConstants.playerNames.Length; i++)
		{
			this.playerNamesOnField[i].text = GameConstants.playerNames[i];
		}
	}

	/// <summary>
	/// Uses the button object's name as the element name, for example "c", and saves the label text
	/// as that player's name. Text that is empty becomes "Name".
	/// </summary>
	public void UpdateMyName(GameObject buttonNo, GameObject Label)
	{
		string elementName = buttonNo.name;
		// Concatenating with string.Empty turns a null label text into an empty string, so the
		// check below catches both.
		this.playerName = string.Empty + Label.GetComponent<UILabel>().text;
		if (this.playerName == string.Empty)
		{
			this.playerName = "Name";
		}
		string path = Application.persistentDataPath + "/gamexmldata.xml";
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		if (File.Exists(path))
		{
			xmlDocument.Load(path);
			XmlElement documentElement = xmlDocument.DocumentElement;
			// Iterates backwards because removing a child shifts the indexes of later children.
			// Every child whose lower-cased name matches is removed, so duplicates collapse into
			// one.
			for (int i = documentElement.ChildNodes.Count - 1; i >= 0; i--)
			{
				if (documentElement.ChildNodes[i].Name.ToLower() == elementName)
				{
					documentElement.RemoveChild(documentElement.ChildNodes[i]);
				}
			}
			XmlElement xmlElement = xmlDocument.CreateElement(elementName);
			xmlElement.InnerText = this.playerName;
			// The new element goes directly under the document's root, and LoadFromXml reads
			// children of elements named Player. The name is therefore read back only when the
			// root is such an element.
			documentElement.AppendChild(xmlElement);
			xmlDocument.Save(path);
		}
		// Reloads even when the file is missing, so the labels still reflect the current file
		// state.
		LoadFromXml();
	}

	/// <summary>
	/// Opens the menu for the current game mode, then destroys this menu's whole root hierarchy. In
	/// any other mode the menu is only destroyed.
	/// </summary>
	public void backButtonClicked()
	{
		if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE)
		{
			UnityEngine.Object.Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
		}
		else if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH)
		{
			UnityEngine.Object.Instantiate(InstantiateMenuManager.instance.suddenDeath);
		}
		else if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
		{
			UnityEngine.Object.Instantiate(InstantiateMenuManager.instance.worldMap);
		}
		else if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE)
		{
			UnityEngine.Object.Instantiate(Resources.Load("Menus/LeaguaeLevelsMenu"));
		}
		UnityEngine.Object.Destroy(base.transform.root.gameObject);
	}

	public void startMatchButton()
	{
		// Runs only when an object tagged UI exists: it switches the ad state to playing and has
		// that object's AdController apply it before the gameplay scene loads.
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
		ControllerScript.LoadGamePlayScene();
	}

	/// <summary>
	/// Waits 4 seconds, then replaces the hint text with a typewriter effect and hides the pointer.
	/// After 4 more seconds it hides the message box.
	/// </summary>
	private IEnumerator setMessages()
	{
		yield return new WaitForSeconds(4f);
		messages.gameObject.AddComponent<TypewriterEffect>();
		messages.text = "you can also change your player names";
		pointer.SetActive(false);
		yield return new WaitForSeconds(4f);
		messageBox.SetActive(false);
	}
}
