/*
 * Loads both team flag textures from Resources under "Flags/" plus the team name into two
 * materials. It exposes the latest enabled instance through share so updateFlags can reload them
 * after the names change. Awake and OnEnable both load.
 */
using UnityEngine;

public class FlagScript : MonoBehaviour
{
    public Material ownFlag;
    public Material OppFlag;
    public static FlagScript share;

	void OnEnable()
    {
        Awaker();
    }

    private void Awake()
    {
        Awaker();
    }
    void Awaker()
    {
        share = this;
        ownFlag.mainTexture = Resources.Load("Flags/" + ControllerScript.team1Name) as Texture2D;
        OppFlag.mainTexture = Resources.Load("Flags/" + ControllerScript.team2Name) as Texture2D;
    }
    void Update()
    {
    }
    public void updateFlags()
    {
        ownFlag.mainTexture = Resources.Load("Flags/" + ControllerScript.team1Name) as Texture2D;
        OppFlag.mainTexture = Resources.Load("Flags/" + ControllerScript.team2Name) as Texture2D;
    }
}
