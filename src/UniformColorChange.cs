using UnityEngine;

public class UniformColorChange : MonoBehaviour {

	public UISlider speedSet;
	public static float speedVal =0 ;

	public GameObject playerShortColor;
	private Vector3 mPos;

	// Use this for initialization
	void Start () {
		speedSet.value = 0;
		speedVal = speedSet.value;
	}
	
	// Update is called once per frame
	void Update () {


	
	}
}
