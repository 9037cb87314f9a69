/*
 * Holds a team name for other scripts to read.
 */
using UnityEngine;

public class Team : MonoBehaviour
{
	public string nameTeam;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
