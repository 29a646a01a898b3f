/*
 * Sets the shared GamePoorManager.isMovingLeft flag when its methods are called.
 */
using UnityEngine;

public class RunAnimListener : MonoBehaviour {
	public void WillMoveLeft () {
		GamePoorManager.isMovingLeft = true;
	}
	
	public void WillMoveRight () {
		GamePoorManager.isMovingLeft = false;
	}

}
