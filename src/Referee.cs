/*
 * Holds a whistle clip for other scripts to use. Its update methods are empty.
 */
using UnityEngine;

public class Referee : MonoBehaviour
{
	public AudioClip whistle;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
