/*
 * On click, loads scene main, then logs a start event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartInput : MonoBehaviour {
	void OnMouseDown()
	{
		SceneManager.LoadScene("main");
		AndroidCallHelper._instance.LogEvent ("new_level","startnew");
	}
}
