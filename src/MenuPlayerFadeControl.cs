/*
 * Runs a five-second loop that swaps the menu player's team kit. Between 3 and 4 seconds the front
 * figure fades out while a second figure, placed one unit behind, fades in and slides forward.
 * From 4 seconds the front figure takes the next team's texture once and fades back in. After 5
 * seconds the timer, alpha and back figure reset and the team index moves on.
 */
using UnityEngine;

public class MenuPlayerFadeControl : MonoBehaviour {

	public GameObject backGuy;

	private float timeToFade = 0f;
	private const float periodTimeFade = 5f;
	private Material matCarne, matTraje;
	private Material matCarneBack, matTrajeBack;
	private float alpha = 1f;
	private readonly string[] teamNames = new string[]{"Argentina"
		,"EEUU"
				,"England"
				,"France"
				,"Germany"
				,"Italy"
				,"Spain"
				,"Brazil"
	};
	/// <summary>
	/// Starts at 1, so the first swap shows the second name. It wraps to 0 after the last of the
	/// eight names.
	/// </summary>
	private int indexTeam = 1;
	/// <summary>
	/// Makes the front texture load only on the first frame after 4 seconds.
	/// </summary>
	private bool onlyOneTick = true;

	// Use this for initialization
	void Start () {
		matTraje = GetComponentInChildren<SkinnedMeshRenderer>().materials[0];
		matCarne = GetComponentInChildren<SkinnedMeshRenderer>().materials[1];

		backGuy.transform.position = this.transform.position - this.transform.forward * 1f;

		matTrajeBack = backGuy.GetComponentInChildren<SkinnedMeshRenderer>().materials[0];
		matCarneBack = backGuy.GetComponentInChildren<SkinnedMeshRenderer>().materials[1];

		matTrajeBack.color = new Color (1f, 1f, 1f, 0f);
		matCarneBack.color = new Color (1f, 1f, 1f, 0f);
	}
	
	// Update is called once per frame
	void Update () {

		timeToFade += Time.deltaTime;

		// Alpha falls by deltaTime each frame, so across this one-second window it goes from 1 to
		// about 0, and the back figure's 1 - alpha rises to match.
		if (timeToFade > (periodTimeFade -2) && timeToFade < (periodTimeFade - 1)){

			matTrajeBack.mainTexture = (Resources.Load("Textures/player_" + teamNames[indexTeam ] + "_texture") as Texture2D);

			// The transparent shader is needed for the alpha values to show. The mobile shader is
			// restored after the cycle.
			matTraje.shader = Shader.Find("Transparent/Diffuse");
			matCarne.shader = Shader.Find("Transparent/Diffuse");
			matTraje.color = new Color(1f, 1f, 1f, alpha );
			matCarne.color = new Color(1f, 1f, 1f, alpha );

			alpha = alpha - Time.deltaTime;
			backGuy.transform.position = backGuy.transform.position + backGuy.transform.forward * Time.deltaTime;

			matTrajeBack.shader = Shader.Find("Transparent/Diffuse");
			matCarneBack.shader = Shader.Find("Transparent/Diffuse");
			matTrajeBack.color = new Color(1f, 1f, 1f, 1 - alpha );
			matCarneBack.color = new Color(1f, 1f, 1f, 1 - alpha );
		}

		if (timeToFade > (periodTimeFade - 1)){

			if (onlyOneTick){
				matTraje.mainTexture = (Resources.Load("Textures/player_" + teamNames[indexTeam ] + "_texture") as Texture2D);
				onlyOneTick = false;
			}


			matCarne.color = new Color(1f, 1f, 1f, alpha );
			matTraje.color = new Color(1f, 1f, 1f, alpha );
			
			alpha = alpha + Time.deltaTime;
		}

		if (timeToFade > periodTimeFade){
			matTraje.shader = Shader.Find("Mobile/Diffuse");
			matCarne.shader = Shader.Find("Mobile/Diffuse");

			timeToFade = 0;
			alpha = 1f;
			onlyOneTick = true;

			indexTeam++;
			backGuy.transform.position = this.transform.position - this.transform.forward * 1f;
			matTrajeBack.color = new Color (1f, 1f, 1f, 0f);
			matCarneBack.color = new Color (1f, 1f, 1f, 0f);

			if (indexTeam > teamNames.Length - 1){
				indexTeam = 0;
			}

		}
	}
}
