using UnityEngine;

// Holds the state of the match screen's menus; the fail menu sets it before it leaves the scene.
public class GamePlayListineer : MonoBehaviour
{
    public enum States { OnPlay, OnLoad, OnHub }

    public static GamePlayListineer instance;
    public States state = States.OnPlay;

    void Awake()
    {
        instance = this;
    }

    public void changeState(States newState)
    {
        state = newState;
        Debug.Log("GamePlay state: " + state);
    }
}
