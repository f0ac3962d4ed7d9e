// Stand-in for the Unity engine (host): Rigidbody - velocity, forces and gravity, moved by Physics.Simulate.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		Vector3 force, acceleration;
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: this.force += force; break;
				case ForceMode.Acceleration: acceleration += force; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}

		// Force mode, falling off linearly to nothing at the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			var d = transform.position - explosionPosition;
			float m = d.magnitude;
			if (explosionRadius > 0 && m > explosionRadius) return;
			AddForce((m > 0 ? d / m : Vector3.up) * explosionForce * (explosionRadius > 0 ? 1 - m / explosionRadius : 1), ForceMode.Force);
		}

		/// <summary>
		/// Only FreezePositionX and FreezePositionZ take effect. The body never rotates and no drag
		/// is applied, unlike Unity.
		/// </summary>
		internal void Step(float dt)
		{
			var v = velocity + (force / mass + acceleration) * dt;
			if (useGravity) v += Physics.gravity * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			velocity = v;
			force = acceleration = Vector3.zero;
			transform.position += v * dt;
		}
	}
}
