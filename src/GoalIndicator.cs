/*
 * Half a second after being enabled, shows the child mesh only if an opponent goal trigger was
 * touched in the meantime, then four seconds later hides it and deactivates core.goalIndicators.
 */
using UnityEngine;

public class GoalIndicator : MonoBehaviour {
	bool shouldShow = false;
	public GameObject child;
	public CoreGame core;
	void Awake(){
		core = Camera.main.GetComponent<CoreGame> ();
	}
	void OnEnable(){
		Invoke ("Starter", .5f);
	}
	public void Starter(){
		if (shouldShow) {
			child.GetComponent<MeshRenderer> ().enabled = true;

		} else {
			child.GetComponent<MeshRenderer> ().enabled = false;
		}
		Invoke ("DisableMe", 4);
	}
	void Update () {
	}
	/// <summary>
	/// The flag stays set until DisableMe clears it, and only Starter reads it.
	/// </summary>
	void OnTriggerStay(Collider col){
		if (col.tag == "Goal_Trigger_Opponent") {
			shouldShow = true;
		}
	}
	void DisableMe (){
		child.GetComponent<MeshRenderer>().enabled = false;
		core.goalIndicators.SetActive (false);
		shouldShow = false;
	}
}
