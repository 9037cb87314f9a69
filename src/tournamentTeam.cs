/*
 * A league team that also carries PlayerName; every other field goes unchanged to the leaguaeTeam
 * constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class tournamentTeam : leaguaeTeam
{
	public string PlayerName;

	public tournamentTeam(string name, string PlayerName, int points, int matchNumber, bool playing, int win, int lose, int draw, bool alreadyPlayedWithHost)
		: base(name, points, matchNumber, playing, win, lose, draw, alreadyPlayedWithHost)
	{
		this.PlayerName = PlayerName;
	}
}
