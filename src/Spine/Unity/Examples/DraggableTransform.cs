/*
 * Records the mouse's world-space movement each frame and shifts this transform by that amount
 * while it is dragged.
 */
using UnityEngine;

namespace Spine.Unity.Examples {
	public class DraggableTransform : MonoBehaviour {

		Vector2 mousePreviousWorld;
		Vector2 mouseDeltaWorld;
		Camera mainCamera;

		void Start () {
			mainCamera = Camera.main;
		}
		
		void Update () {
			Vector2 mousePoint = Input.mousePosition;
			// Passing the negated camera z as depth places the point on the world z = 0 plane for
			// an unrotated camera.
			Vector2 mouseWorldPoint = (Vector2)mainCamera.ScreenToWorldPoint( new Vector3(mousePoint.x, mousePoint.y, -mainCamera.transform.position.z));
			mouseDeltaWorld = mouseWorldPoint - mousePreviousWorld;

			mousePreviousWorld = mouseWorldPoint;
		}

		void OnMouseDrag () {
			transform.Translate(mouseDeltaWorld);
		}
	}
}
