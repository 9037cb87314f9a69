/*
 * Resets its world rotation every LateUpdate, so a shadow stays flat however its parent turns.
 */
using UnityEngine;

public class Shadow : MonoBehaviour
{
	public Vector3 prueba;

	private void Start()
	{
	}

	/// <summary>
	/// LateUpdate runs after other scripts' Update, so their rotation changes are overridden.
	/// </summary>
	private void LateUpdate()
	{
		base.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
	}
}
