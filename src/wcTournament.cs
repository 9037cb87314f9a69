/*
 * Holds one group's teams copied from a shared list; both fill methods append entries start to end
 * inclusive, so 4 to 7 adds four.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;

[System.Serializable]
public class wcTournament 
{
	public ArrayList wcTeams=new ArrayList();
	public ArrayList listPlayers=new ArrayList();
	public wcTournament()
	{
	}

	public void intialized(ArrayList arr,int start,int end)
	{
		for(int i=start;i<=end;i++)
		{
			wcTeams.Add(arr[i]);
		}
	}

	public void initialized(ArrayList arr,int start,int end)
	{
		for(int i=start;i<=end;i++)
		{
			listPlayers.Add(arr[i]);
		}
	}

}
