/*
 * On start, picks texture set 1 to 5 at random and stores it in TexturesNumber. It puts
 * instantiated copies of "Textures/n" and "Textures/gn" into the background and ground materials.
 */
using UnityEngine;

public class GroundTextures : MonoBehaviour
{
    public Material bg;
    public Material ground;
    public static int TexturesNumber = 1;

    // Use this for initialization
    void Start ()
    {
        int textureNumber = Random.Range(1,6);
        TexturesNumber = textureNumber;
        bg.mainTexture = Instantiate(Resources.Load("Textures/" + textureNumber)) as Texture2D;
        ground.mainTexture = Instantiate(Resources.Load("Textures/g"+textureNumber)) as Texture2D;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
