/*
 * Declares a stone controller component whose Start and Update are empty.
 */
using UnityEngine;

public class StoneController : MonoBehaviour {

	
	void Start () {
	}
	
	void Update () {
	}
}
