// Stand-in for Unity's physics (UnityEngine): colliders, CharacterController, Rigidbody (velocity and forces, no gravity), 2D joint parts, contact data, and Physics.Linecast/Raycast against collider boxes. Contacts themselves come from the host.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The Rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get { return GetComponentInParent<Rigidbody>(); }
		}

		// World scale: the local scales multiplied up the parent chain.
		internal Vector3 WorldScale()
		{
			Vector3 s = Vector3.one;
			for (Transform t = transform; t != null; t = t.parent)
				s = Vector3.Scale(s, t.localScale);
			return s;
		}

		// Axis-aligned box in world space (rotation ignored). Colliders other than BoxCollider are a unit box at their position.
		internal virtual void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 p = transform.position;
			Vector3 half = new Vector3(0.5f, 0.5f, 0.5f);
			min = p - half;
			max = p + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		internal override void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = WorldScale();
			Vector3 c = transform.position + Vector3.Scale(center, scale);
			Vector3 s = Vector3.Scale(size, scale);
			Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public class CharacterController : Collider
	{
		// No collision solving: the transform moves by the whole motion.
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezeRotation = 112
	}

	// Mass 1, no gravity, no drag: forces add force * fixedDeltaTime to the velocity, torque likewise to the
	// angular velocity (radians per second, world axes), and each physics step moves and turns the transform.
	public class Rigidbody : Component
	{
		Vector3 angularVelocity;

		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
				velocity = velocity + force * Time.fixedDeltaTime;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		// Force given in the body's local space.
		public void AddRelativeForce(Vector3 force)
		{
			AddForce(transform.rotation * force);
		}

		public void AddTorque(float x, float y, float z)
		{
			if (!isKinematic)
				angularVelocity = angularVelocity + new Vector3(x, y, z) * Time.fixedDeltaTime;
		}

		void FixedUpdate()
		{
			if (isKinematic)
				return;
			float dt = Time.fixedDeltaTime;
			Vector3 w = angularVelocity;
			if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
			angularVelocity = w;
			transform.position = transform.position + velocity * dt;
			if (w.sqrMagnitude > 0f)
				transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
		}
	}

	public class Rigidbody2D : Component
	{
		public float angularDrag { get; set; } = 0.05f;
	}

	public struct JointAngleLimits2D
	{
		public float min { get; set; }
		public float max { get; set; }
	}

	public class HingeJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody { get; set; }
		public JointAngleLimits2D limits { get; set; }
	}

	// Made by the host when it reports a collision with `other`.
	public class Collision
	{
		readonly GameObject other;

		public Collision(GameObject other)
		{
			this.other = other;
		}

		public Collider collider
		{
			get { return other != null ? other.GetComponent<Collider>() : null; }
		}

		public GameObject gameObject
		{
			get { return other; }
		}

		public Transform transform
		{
			get { return other != null ? other.transform : null; }
		}
	}

	public class ControllerColliderHit
	{
		public ControllerColliderHit(Collider collider, Vector3 moveDirection)
		{
			this.collider = collider;
			this.moveDirection = moveDirection;
		}

		public Collider collider { get; }
		public Vector3 moveDirection { get; }

		public GameObject gameObject
		{
			get { return collider != null ? collider.gameObject : null; }
		}

		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }

		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}

	public static class Physics
	{
		public static bool Linecast(Vector3 start, Vector3 end)
		{
			Vector3 d = end - start;
			float length = d.magnitude;
			if (length <= 0f)
				return false;
			return Cast(start, d / length, length, out RaycastHit hit);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(ray.origin, ray.direction, maxDistance, out hitInfo);
		}

		// Nearest box of an active, enabled collider along the ray within maxDistance. As in Unity, a collider
		// whose box holds the ray's origin is not hit.
		static bool Cast(Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			bool found = false;
			float nearest = maxDistance;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled)
					continue;
				c.WorldBox(out Vector3 min, out Vector3 max);
				if (HitBox(origin, dir, min, max, out float t) && t <= nearest)
				{
					nearest = t;
					found = true;
					hit.collider = c;
					hit.distance = t;
					hit.point = origin + dir * t;
				}
			}
			return found;
		}

		static bool HitBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
			float[] mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-12f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i])
						return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i];
				float t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tNear) tNear = t1;
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar)
					return false;
			}
			// tNear < 0: the origin is inside the box, or the box is behind it.
			if (tNear < 0f)
				return false;
			t = tNear;
			return true;
		}
	}
}
