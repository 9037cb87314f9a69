/*
 * Slides a death HUD in while CoreGame.playerDead is true and out otherwise. Every frame it starts
 * an iTween move of deathHud to x 82.2 or -92. When shown, the HUD is filled from the static
 * deathPlayerName and deathCount that the bomb scripts write.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathPlayerRecordScript : MonoBehaviour
{
    CoreGame coreGame;

    public UISprite[] playerFace;
    public UISprite[] opponentFace;
    public GameObject deathHud;

    public Text victimName;
    public Text remainingPlayers;
    public Image victimFlag;

    public static string deathPlayerName;
    public static int deathCount;

    void Start()
    {
        coreGame = Camera.main.GetComponent<CoreGame>();
	}

	void Update()
	{
        if (coreGame)
        {
            if (coreGame.playerDead)
            {
                iTween.MoveTo(deathHud, iTween.Hash("x", 82.2f, "delay", .01f, "Time", 1f, "EaseType", "easeOutBounce"));
                victimName.text = DeathPlayerRecordScript.deathPlayerName.ToUpper();
                // The flag comes from Resources/Flags under the team name, so a sprite with
                // exactly that name must exist.
                victimFlag.sprite = Resources.Load<Sprite>("Flags/" + deathPlayerName);
                // The count assumes ten players per side; for example, deathCount 3 shows
                // "remaining players: 7".
                remainingPlayers.text = "remaining players: " + (10 - deathCount);
            }
            else
            {
                iTween.MoveTo(deathHud, iTween.Hash("x", -92f, "delay", .01f, "Time", 1f, "EaseType", "easeOutBounce"));
            }
        }    
    }
}
