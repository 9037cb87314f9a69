/*
 * Drives an entrance-scene character: it walks in until its distance along z reaches valZ, then
 * switches to a random rest animation and stops for good. Start picks one of four celebration
 * variants; Update first walks the character rightward until x reaches -7, then moves it along z,
 * in a direction and facing a gate chosen by its tag.
 */
using UnityEngine;
public class EntrancePlayerManager : MonoBehaviour {
	public float valX;
	public float valY;
	public float valZ;

	public Transform gate1,gate2,gate3;
	private bool enableUpdateFunction;
	public float delayTime;
	bool shouldUpdatePositions = true;
	// Use this for initialization
	void Start () 
	{
		// The integer overload excludes the upper bound, so values are 0 to 3.
		int randomValCelebration = Random.Range(0,4);
		GetComponent<Animator>().SetFloat("Celeb",(float)randomValCelebration);
	}

	void enableUpdate()
	{
		enableUpdateFunction = true;
		Debug.Log(this.name);
	}

	// Update is called once per frame
	void Update () 
	{
		if(shouldUpdatePositions == true){
			if(Mathf.Abs(transform.position.z) < valZ)
			{
			
				GetComponent<Animator>().SetBool("walk",true);
				GetComponent<Animator>().SetBool("Celebrations",true);
				
				if(transform.position.x<-7f)
				{
					// Moves one unit per second.
					transform.position = new Vector3(transform.position.x + Time.deltaTime,transform.position.y,transform.position.z);
				}
				else if(gameObject.tag == "PlayerTeam1"){
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z - Time.deltaTime);
				transform.LookAt(gate2);
				}
				else if(gameObject.tag == "OponentTeam"){
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z +Time.deltaTime);
				transform.LookAt(gate3);
				}			
			}
			else
			{			
				int randomValRest = Random.Range(0,4);
				GetComponent<Animator>().SetFloat("Blend",(float)randomValRest);
				GetComponent<Animator>().SetBool("Rest",true);
				GetComponent<Animator>().SetBool("Celebrations",false);
				// Once cleared, nothing here sets it back, so the character stays at rest.
				shouldUpdatePositions = false;
				transform.rotation = Quaternion.Euler(0,-90,0);
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
	}
}
