using UnityEngine;
using System.Collections;

public class SplashScreenManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(pluginScene());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator pluginScene()
    {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("PluginScene");
    }
}
