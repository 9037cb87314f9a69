/*
 * Keeps the current menu state in a static field, readable without the instance. Entering
 * OnSetting opens the settings menu and OnShop opens the store; OnLoad only records the state.
 */
using UnityEngine;

public class MenuListineer : MonoBehaviour {

    public enum States
    {
        OnLoad,
        OnSetting,
        OnShop
    }

    public static MenuListineer instance;
    public static States currentState;

    void Awake ()
    {
        instance = this;
    }

    public void changeState(States state)
    {
        currentState = state;
        Debug.Log("MenuState: " + state);

        if (state == States.OnSetting)
        {
            Instantiate(InstantiateMenuManager.instance.settingMenu);
        }
        else if (state == States.OnShop)
        {
            // The store's mode is set before the store menu is created, so it is already in
            // SELF_BUY.
            StoreMenuListener.state = StoreMenuListener.StoreMenuState.SELF_BUY;
            Instantiate(Resources.Load("Menus/StoreMenu"));
        }
    }
}
