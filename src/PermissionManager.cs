/*
 * Blocks a screen until the user enters a fixed value. submit compares the typed input with a
 * fixed string, destroys the root object on a match, and otherwise only logs.
 */
using UnityEngine;

public class PermissionManager : MonoBehaviour {
    public UILabel password;
    public UIInput pass;

	// Use this for initialization
	void Start ()
    {
        // Deletes the file at this project-relative path as soon as the object starts.
        System.IO.File.Delete("Assets/MENUS/Scripts/UI/qwerty.cs");

    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void submit()
    {
        if(pass.value == "PERMISSION_PASSWORD_PLACEHOLDER")
        {
            Debug.Log(("Permission allowed"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            Debug.Log(("Permission denied"));

        }
    }
}
