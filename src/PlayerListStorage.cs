/*
 * Persists the team list as JSON in PlayerListInfo.json under Application.persistentDataPath.
 * plistSave wraps the given ArrayList in PlayerListData and overwrites the file. plistLoad, when
 * the file exists, replaces GameConstants.teamPlayerList with its contents and rebuilds
 * GameConstants.playerNumList from the starters' shirt numbers.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// JsonUtility serializes objects rather than a bare list, so the players are held in a field of
/// this wrapper.
/// </summary>
[System.Serializable]
class PlayerListData
{
	public List<TeamManagement> players = new List<TeamManagement>();
}

public class PlayerListStorage : MonoBehaviour {


	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}
    //saves 
    public static void plistSave(ArrayList playerList)
    {

        PlayerListData data = new PlayerListData();

        for (int i = 0; i < GameConstants.teamPlayerList.Count; i++)
        {
            TeamManagement player = (TeamManagement)GameConstants.teamPlayerList[i];
        }

        // Every element must be a TeamManagement, or the cast throws.
        foreach (object player in playerList)
        {
            data.players.Add((TeamManagement)player);
        }

        File.WriteAllText(Application.persistentDataPath + "/PlayerListInfo.json", JsonUtility.ToJson(data));
    }
	//loads data from file
	public static void plistLoad()
	{
		// Without the file, nothing is loaded and the current list is left as it was.
		if(File.Exists(Application.persistentDataPath+"/PlayerListInfo.json"))
		{
			PlayerListData data=JsonUtility.FromJson<PlayerListData>(File.ReadAllText(Application.persistentDataPath+"/PlayerListInfo.json"));
			GameConstants.teamPlayerList=new ArrayList(data.players);
			
			GameConstants.playerNumList.Clear();

			// The saved list needs at least availablePlayersInLineUp entries, and each shirt
			// number must parse as an integer, or this loop throws.
			for(int i=0;i<GameConstants.availablePlayersInLineUp;i++)
			{
				TeamManagement player=(TeamManagement)GameConstants.teamPlayerList[i];
				GameConstants.playerNumList.Insert(i,int.Parse(player.ShirtNumber));
			}
		}
	}
}
