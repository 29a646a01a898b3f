/*
 * In each LateUpdate, eases this object toward the target plus offset, with each axis clamped
 * between min and max.
 */
using UnityEngine;

namespace Spine.Unity.Examples {
	public class ConstrainedCamera : MonoBehaviour {
		public Transform target;
		public Vector3 offset;
		public Vector3 min;
		public Vector3 max;
		public float smoothing = 5f;

		void LateUpdate () {
			Vector3 targetPosition = (target.position + offset);
			targetPosition.x = Mathf.Clamp(targetPosition.x, min.x, max.x);
			targetPosition.y = Mathf.Clamp(targetPosition.y, min.y, max.y);
			targetPosition.z = Mathf.Clamp(targetPosition.z, min.z, max.z);

			// Each frame this covers a fraction of the gap: with smoothing 5 and a 0.02 s frame,
			// that fraction is 10%.
			transform.position = Vector3.Lerp(transform.position, targetPosition, smoothing * Time.deltaTime);
		}
	}
}
