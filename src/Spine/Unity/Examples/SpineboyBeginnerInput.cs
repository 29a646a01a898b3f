/*
 * Every frame, reads the axis and buttons named in its fields and forwards them to the model.
 * Horizontal goes to TryMove, held attack to TryShoot, and jump presses to TryJump.
 */
using UnityEngine;

namespace Spine.Unity.Examples {
	public class SpineboyBeginnerInput : MonoBehaviour {

		public SpineboyBeginnerModel model;
		public string horizontalAxis = "Horizontal";
		public string attackButton = "Fire1";
		public string jumpButton = "Jump";

		/// <summary>
		/// Fills an unset model from this object's own components.
		/// </summary>
		void OnValidate () {
			if (model == null)
				model = GetComponent<SpineboyBeginnerModel>();
		}

		void Update () {
			if (model == null) return;

			// Get input.
			float horizontal = Input.GetAxisRaw(horizontalAxis);
			model.TryMove(horizontal);
			if (Input.GetButton(attackButton))
				model.TryShoot();
			if (Input.GetButtonDown(jumpButton))
				model.TryJump();
		}
	}
}
