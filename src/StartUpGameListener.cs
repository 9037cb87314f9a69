/*
 * Holds the main menu back behind a promo on first load. Awake shows the menus if the static
 * alreadyLoaded flag is set. Otherwise it hides them and instantiates the promo prefab. Once the
 * title is active, Update accumulates time, and after more than 3 s the continue button appears.
 * Continue sets the flag, shows the menus, and removes the promo and this whole hierarchy.
 */
using UnityEngine;

public class StartUpGameListener : MonoBehaviour
{
    public GameObject soccerTitle;
    public GameObject MenuManagement;
    public GameObject headerMenu;
    public GameObject continueButton;

    private float timeSpan;

    public static bool alreadyLoaded = false;

    // Use this for initialization
    void Awake()
    {
        // Being static, the flag keeps its value across scene loads within the same run.
        if (alreadyLoaded == true)
        {
            headerMenu.SetActive(true);
            MenuManagement.SetActive(true);
        }
        else
        {
            headerMenu.SetActive(false);
            MenuManagement.SetActive(false);

            Instantiate(Resources.Load("Scenes/Promo"));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (soccerTitle.activeInHierarchy == true)
        {
            // Time only counts while the title is active in the hierarchy.
            timeSpan += Time.deltaTime;

            if (timeSpan > 3)
            {
                continueButton.SetActive(true);
            }
        }
    }

    public void continueButtonClicked()
    {
        alreadyLoaded = true;
        headerMenu.SetActive(true);
        MenuManagement.SetActive(true);

        if (GameObject.FindGameObjectWithTag("Promo") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("Promo"));
        }

        // Destroying the root removes this object and everything under the same root.
        Destroy(transform.root.gameObject);
    }
}
