/*
 * Loads the opponent prefab chosen by ControllerScript.team2 in Awake, renames it "Hips", places
 * it under this object at a fixed local scale and position and a fixed world rotation, then asks
 * this object to play its idle animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		print (ControllerScript.team2);
		GameObject opponent = Instantiate(Resources.Load("Prefabs/Opponents/Opponent_"+ControllerScript.team2)) as GameObject;
		print (opponent.name);
		opponent.name = "Hips";
		opponent.transform.parent = gameObject.transform;
		opponent.transform.localScale =  new Vector3(1f , 1f ,1f);
		opponent.transform.localPosition = new Vector3 (1f, 0.99f, 1f);
		opponent.transform.eulerAngles = new Vector3 (1f, 14.8f, -1.52f);
		gameObject.SendMessage("playIdleAnimation");
	}
}
