using UnityEngine;

namespace ZenFulcrum.Track {
	/**
	 * Automatically spins a wheel based on a TrackCart's speed.
	 * Assumes the z axis is the wheel axis, and spins about the x axis with parent motino.
	 */
	public class WheelSpin : MonoBehaviour
	{
		public float wheelRadius = 0.25f;
		protected TrackCart cart;
		protected Rigidbody rb;

		protected void Start()
		{
			cart = gameObject.GetComponentInParent<TrackCart>();
			if (!cart) {
				Debug.LogWarning("No parent TrackCart, cannot spin wheels", this);
				return;
			}
			rb = cart.GetComponent<Rigidbody>();
		}

		protected void Update()
		{
			if (!cart || !cart.CurrentTrack) return;


			var rot = transform.rotation;

			// Distance moved along the cart's forward axis this frame.
			float speed = Vector3.Dot(cart.GetVelocityOnTrack(), cart.transform.forward) * Time.deltaTime;
			//    m   *      rad / m   *    deg / rad
			float angle = speed / (2 * Mathf.PI * wheelRadius) * 360f;

			// Spins about the cart's right axis in world space. Radius 0.25 gives a circumference
			// of about 1.571, so 0.157 this frame turns 36 degrees.
			rot = Quaternion.AngleAxis(angle, cart.transform.right) * rot;

			transform.rotation = rot;
		}
	}
}
