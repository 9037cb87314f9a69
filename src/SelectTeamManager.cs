/*
 * Team picker for one side, local or visiting; a second instance is linked as otherManager. The
 * current team index is kept in range, the shield sprite is shown, the team name is saved to
 * PlayerPrefs under this side's key, and the player model is recolored from the team's XML
 * resource.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class SelectTeamManager : MonoBehaviour
{
	public ParticleSystem ps;

	public Image escudo;

	public string localOrVisiting_PlayerSetting;

	private int index;

	public SelectTeamManager otherManager;

	/// <summary>
	/// Team names in index order. They must match the sprite names in shields and the resource
	/// names under Teams.
	/// </summary>
	private readonly string[] shieldSprites = new string[8] { "France", "England", "Spain", "Brazil", "Argentina", "Italy", "EEUU", "Germany" };

	public Sprite[] shields = new Sprite[8];

	public SkinnedMeshRenderer meshPlayer;

	private readonly Color[] colorsTeam = new Color[8];

	/// <summary>
	/// Writes fixed defaults to PlayerPrefs on every start. The index for each side points at its
	/// default: Italy is 5 and EEUU is 6.
	/// </summary>
	private void Start()
	{
		this.escudo = base.GetComponent<Image>();
		PlayerPrefs.SetString("Local", "Italy");
		PlayerPrefs.SetString("Visit", "EEUU");
		if (this.localOrVisiting_PlayerSetting == "Local")
		{
			this.index = 5;
		}
		if (this.localOrVisiting_PlayerSetting == "Visit")
		{
			this.index = 6;
		}
		PlayerPrefs.SetString("CupTeam", "Italy");
		IndexChanged();
	}

	/// <summary>
	/// Wraps the index: -1 becomes 7 and 8 becomes 0.
	/// </summary>
	private void IndexChanged()
	{
		if (this.index < 0)
		{
			this.index = this.shieldSprites.Length - 1;
		}
		if (this.index > this.shieldSprites.Length - 1)
		{
			this.index = 0;
		}
		foreach (Sprite sprite in this.shields)
		{
			if (sprite.name == this.shieldSprites[this.index])
			{
				this.escudo.sprite = sprite;
			}
		}
		this.ps.Play();
		PlayerPrefs.SetString(this.localOrVisiting_PlayerSetting, this.shieldSprites[this.index]);
		SetTeamColors(this.shieldSprites[this.index], this.meshPlayer);
	}

	private void Update()
	{
	}

	/// <summary>
	/// In a Friendly competition, if both sides now hold the same team, this steps once more to
	/// skip it. For example, if the other side is on Italy (5) and this side moves from 6 to 5, it
	/// moves on to 4.
	/// </summary>
	public void Down()
	{
		this.index--;
		IndexChanged();
		if (PlayerPrefs.GetString("KindCompetition") == "Friendly" && PlayerPrefs.GetString(this.localOrVisiting_PlayerSetting) == PlayerPrefs.GetString(this.otherManager.localOrVisiting_PlayerSetting))
		{
			this.index--;
			IndexChanged();
		}
	}

	public void Up()
	{
		this.index++;
		IndexChanged();
		if (PlayerPrefs.GetString("KindCompetition") == "Friendly" && PlayerPrefs.GetString(this.localOrVisiting_PlayerSetting) == PlayerPrefs.GetString(this.otherManager.localOrVisiting_PlayerSetting))
		{
			this.index++;
			IndexChanged();
		}
	}

	/// <summary>
	/// Loads Teams/&lt;name&gt;. From the second top-level node it reads colors as red, green and
	/// blue from 0 to 255, divided by 255; for example 255, 128, 0 gives (1, 0.502, 0). Color i
	/// goes to material i of meshPlayer. The arrays hold 8 entries, and the recoloring is repeated
	/// once for each player entry.
	/// </summary>
	private void SetTeamColors(string teamName, SkinnedMeshRenderer skinnedMeshRenderer)
	{
		TextAsset textAsset = Resources.Load("Teams/" + teamName) as TextAsset;
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(new StringReader(textAsset.text));
		XmlNodeList players = xmlDocument.ChildNodes[1].SelectSingleNode("players").ChildNodes;
		int index = 0;
		XmlNodeList colors = xmlDocument.ChildNodes[1].SelectSingleNode("colors").ChildNodes;
		foreach (XmlNode color in colors)
		{
			float red = float.Parse(color.Attributes["red"].Value);
			float green = float.Parse(color.Attributes["green"].Value);
			float blue = float.Parse(color.Attributes["blue"].Value);
			this.colorsTeam[index] = new Color(red / 255f, green / 255f, blue / 255f);
			index++;
		}
		foreach (XmlNode player in players)
		{
			Material[] materials = this.meshPlayer.materials;
			int materialIndex = 0;
			foreach (Material material in materials)
			{
				material.SetColor("_Color", this.colorsTeam[materialIndex]);
				material.SetColor("_UnlitColor", this.colorsTeam[materialIndex]);
				materialIndex++;
			}
		}
	}
}
