using UnityEngine;

namespace Spine.Unity.Examples {
	/// <summary>
	/// Keeps Spineboy's body state for SpineboyBeginnerInput, which calls TryMove, TryShoot and
	/// TryJump every frame.
	/// </summary>
	public class SpineboyBeginnerModel : MonoBehaviour {

		public SpineBeginnerBodyState state;
		public bool facingLeft;
		public float moveSpeed = 10f;
		public float jumpDuration = 0.5f;
		public float shootInterval = 0.12f;

		float nextShootTime;

		/// <summary>
		/// Moves along x by speed times moveSpeed per second and faces that way. Running while it
		/// moves, else Idle; a jump keeps its state.
		/// </summary>
		public void TryMove (float speed) {
			Vector3 position = transform.position;
			position.x += speed * moveSpeed * Time.deltaTime;
			transform.position = position;

			if (speed != 0)
				facingLeft = speed < 0;

			if (state != SpineBeginnerBodyState.Jumping)
				state = speed == 0 ? SpineBeginnerBodyState.Idle : SpineBeginnerBodyState.Running;
		}

		public void TryJump () {
			if (state == SpineBeginnerBodyState.Jumping) return;

			state = SpineBeginnerBodyState.Jumping;
			Invoke("EndJump", jumpDuration);
		}

		void EndJump () {
			state = SpineBeginnerBodyState.Idle;
		}

		/// <summary>
		/// Shoots at most once per shootInterval.
		/// </summary>
		public void TryShoot () {
			if (Time.time < nextShootTime) return;

			nextShootTime = Time.time + shootInterval;
			Debug.Log("Shoot");
		}
	}
}
