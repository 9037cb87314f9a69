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

	private readonly string[] shieldSprites = new string[8] { "France", "England", "Spain", "Brazil", "Argentina", "Italy", "EEUU", "Germany" };

	public Sprite[] shields = new Sprite[8];

	public SkinnedMeshRenderer meshPlayer;

	private readonly Color[] colorsTeam = new Color[8];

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
		Sprite[] array = this.shields;
		foreach (Sprite sprite in array)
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

	private void SetTeamColors(string _localTeam, SkinnedMeshRenderer skinnedMeshRenderer)
	{
		TextAsset textAsset = Resources.Load("Teams/" + _localTeam) as TextAsset;
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(new StringReader(textAsset.text));
		XmlNodeList childNodes = xmlDocument.ChildNodes[1].SelectSingleNode("players").ChildNodes;
		int num = 0;
		XmlNodeList childNodes2 = xmlDocument.ChildNodes[1].SelectSingleNode("colors").ChildNodes;
		foreach (XmlNode item in childNodes2)
		{
			float num2 = float.Parse(item.Attributes["red"].Value);
			float num3 = float.Parse(item.Attributes["green"].Value);
			float num4 = float.Parse(item.Attributes["blue"].Value);
			this.colorsTeam[num] = new Color(num2 / 255f, num3 / 255f, num4 / 255f);
			num++;
		}
		num = 0;
		foreach (XmlNode item2 in childNodes)
		{
			if (num != 0)
			{
			}
			Material[] materials = this.meshPlayer.materials;
			int num5 = 0;
			Material[] array = materials;
			foreach (Material material in array)
			{
				material.SetColor("_Color", this.colorsTeam[num5]);
				material.SetColor("_UnlitColor", this.colorsTeam[num5]);
				num5++;
			}
			if (num != 0)
			{
			}
			num++;
		}
	}
}
