/*
 * On start, shows the mode panel for GameModeManager.mode: quick match, world cup, or sudden
 * death, which uses tournamentMode. For any other mode all three panels keep their scene state.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
    public GameObject quickMode;
    public GameObject tournamentMode;
    public GameObject worldCupMode;
    
    void Start()
    {
        if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
        {
            tournamentMode.SetActive(false);
            quickMode.SetActive(true);
            worldCupMode.SetActive(false);
        }
        else if(GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH)
        {
            tournamentMode.SetActive(true);
            quickMode.SetActive(false);
            worldCupMode.SetActive(false);
        }
        else if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP)
        {
            worldCupMode.SetActive(true);
            quickMode.SetActive(false);
            tournamentMode.SetActive(false);
        }
    }

    void Update()
    {
        
    }
}
