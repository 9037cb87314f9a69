/*
 * Animates a time bomb's spring and then removes the bomb. Awake squashes the spring to y 0.21.
 * Start tweens it up to 1.2 over 1 s, ending at the expose time, and also invokes bounceBack then.
 * bounceBack flattens this object to y 0 and schedules its destruction. For example, an expose
 * time of 5 gives a spring tween from 4 to 5 s and destruction at 7.5 s.
 */
using UnityEngine;

public class TimeBombManager : MonoBehaviour {
	public GameObject spring;

    // Use this for initialization
    void Awake()
	{
		spring.transform.localScale = new Vector3(1,0.21f,1);
    }

	void Start()
	{
        iTween.ScaleTo(spring, iTween.Hash("x", 1f, "y", 1.2f, "z", 1f, "delay", GameStatsScript.bombExposeTime - 1f, "time", 1f, "ignoretimescale", true, "easetype", "easeInOutBounce",
                                                    "oncomplete", "bounceBack"));

        Invoke("bounceBack", GameStatsScript.bombExposeTime);
    }

    // Update is called once per frame
    void Update () {
	
	}

    void bounceBack()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 0f, "z", 1f, "time", 1f, "ignoretimescale", true));

        Invoke("destroyMe", GameStatsScript.bombExposeTime/2);
    }

    void destroyMe()
    {
        Destroy(gameObject);
    }
}
