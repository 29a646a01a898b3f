/*
 * Destroys its own GameObject delayTime seconds after Start, two by default.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour
{
	public float delayTime = 2;

	void Start()
	{
		GameObject.Destroy(this.gameObject, delayTime);
	}
}
