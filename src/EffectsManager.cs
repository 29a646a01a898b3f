/*
 * Declares an effects manager component whose Start and Update are empty.
 */
using UnityEngine;

//效果管理者
public class EffectsManager : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
