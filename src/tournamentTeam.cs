using System;
using UnityEngine;

[Serializable]
public class tournamentTeam
{
	public string name;
	public string PlayerName;
	public int pointss;
	public int matchNumber;
	public int win;
	public int lose;
	public int draw;
	public bool playing;
	public bool alreadyPlayedWithHost;

	public tournamentTeam(string name, string PlayerName, int points, int matchNumber, bool playing, int win, int lose, int draw, bool alreadyPlayedWithHost)
	{
		this.name = name;
		this.PlayerName = PlayerName;
		this.pointss = points;
		this.matchNumber = matchNumber;
		this.playing = playing;
		this.win = win;
		this.lose = lose;
		this.draw = draw;
		this.alreadyPlayedWithHost = alreadyPlayedWithHost;
	}
}
