// Stand-in for Unity's engine (not Unity's code): colliders with simple bounds, rigidbodies moved by their
// velocity, character controllers, ray and line casts. No solver; the ground is the plane y = 0 wherever
// no collider lies underneath (the scene's floors are not there).
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2
	}

	public enum RigidbodyConstraints
	{
		None = 0
	}

	public class Collider : Component
	{
		internal int id;

		public bool isTrigger { get; set; }
		public bool enabled { get; set; } = true;

		// world axis-aligned bounds
		internal virtual void GetBounds(out Vector3 center, out Vector3 half)
		{
			center = transform.position;
			half = Vector3.zero;
		}

		// a local box (center, half size) turned into world axis-aligned bounds
		internal void BoxBounds(Vector3 localCenter, Vector3 localHalf, out Vector3 center, out Vector3 half)
		{
			Transform t = transform;
			center = t.TransformPoint(localCenter);
			Vector3 h = Vector3.Scale(localHalf, t.lossyScale);
			h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
			Quaternion r = t.rotation;
			Vector3 ax = r * new Vector3(h.x, 0f, 0f), ay = r * new Vector3(0f, h.y, 0f), az = r * new Vector3(0f, 0f, h.z);
			half = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
		}

		internal bool Live
		{
			get { return !destroyed && enabled && gameObjectValue.activeInHierarchy; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }

		internal override void GetBounds(out Vector3 c, out Vector3 half)
		{
			BoxBounds(center, size * 0.5f, out c, out half);
		}
	}

	public class SphereCollider : Collider
	{
		internal float radius = 0.5f;
		internal Vector3 center;

		internal override void GetBounds(out Vector3 c, out Vector3 half)
		{
			BoxBounds(center, new Vector3(radius, radius, radius), out c, out half);
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		internal float height = 2f;
		internal Vector3 center;

		internal override void GetBounds(out Vector3 c, out Vector3 half)
		{
			BoxBounds(center, new Vector3(radius, Math.Max(height * 0.5f, radius), radius), out c, out half);
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float height { get; set; } = 2f;
		internal float radius = 0.5f;
		internal float stepOffset = 0.3f;
		bool grounded;

		public bool isGrounded { get { return grounded; } }

		internal override void GetBounds(out Vector3 c, out Vector3 half)
		{
			BoxBounds(center, new Vector3(radius, Math.Max(height * 0.5f, radius), radius), out c, out half);
		}

		// Moves by motion; a downward move stops on the top of a collider underneath, or on the ground plane.
		public void Move(Vector3 motion)
		{
			Transform t = transform;
			Vector3 c, half;
			GetBounds(out c, out half);
			float footOffset = c.y - half.y - t.position.y;
			float oldFoot = c.y - half.y;
			Vector3 p = t.position + motion;
			grounded = false;
			if (motion.y <= 0f)
			{
				float foot = p.y + footOffset;
				float ground = Physics.GroundBelow(new Vector3(p.x, oldFoot + stepOffset, p.z), transform);
				if (foot <= ground)
				{
					p.y = ground - footOffset;
					grounded = true;
				}
			}
			t.position = p;
		}
	}

	public class Collision
	{
		internal Collider collider;

		internal Collision(Collider other)
		{
			collider = other;
		}

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Rigidbody : Component
	{
		internal const float mass = 1f;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float drag { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
				return;
			if (mode == ForceMode.Force)
				velocity += force / mass * Time.fixedDeltaTime;
			else if (mode == ForceMode.Impulse)
				velocity += force / mass;
			else
				velocity += force;
		}

		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			if (isKinematic)
				return;
			Vector3 torque = new Vector3(x, y, z);
			if (mode == ForceMode.Force)
				angularVelocity += torque / mass * Time.fixedDeltaTime;
			else if (mode == ForceMode.Impulse)
				angularVelocity += torque / mass;
			else
				angularVelocity += torque;
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}

		// one physics step of dt seconds
		internal void Step(float dt)
		{
			if (isKinematic || destroyed || !gameObjectValue.activeInHierarchy)
				return;
			Vector3 v = velocity;
			if (useGravity)
				v += new Vector3(0f, -9.81f, 0f) * dt;
			v *= Math.Max(0f, 1f - drag * dt);
			Transform t = transform;
			Vector3 p = t.position + v * dt;
			// lands on the top of a collider underneath (not its own: asked of a placeholder, GetComponent would make
			// one), or on the ground plane; a body already below it falls no further
			float ground = Physics.GroundBelow(t.position + Vector3.up * 0.5f, t);
			if (p.y < ground && v.y < 0f)
			{
				p.y = Math.Min(ground, t.position.y);
				v.y = 0f;
			}
			velocity = v;
			t.position = p;
			Vector3 w = angularVelocity;
			if (w.magnitude > maxAngularVelocity)
				angularVelocity = w = w.normalized * maxAngularVelocity;
			if (w.magnitude > 1E-06f)
				t.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * t.rotation;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(origin, direction.normalized, maxDistance, layerMask, out hitInfo);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Cast(ray.origin, ray.direction, float.PositiveInfinity, -5, out hitInfo);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			Vector3 d = end - start;
			return Cast(start, d.normalized, d.magnitude, layerMask, out hitInfo);
		}

		public static bool Linecast(Vector3 start, Vector3 end)
		{
			RaycastHit hit;
			return Linecast(start, end, out hit, -5);
		}

		// Only colliders on the mask's layers are hit; -5 is Unity's default mask (all but "Ignore Raycast").
		static bool Cast(Vector3 origin, Vector3 dir, float maxDistance, int layerMask, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (Collider c in World.colliders)
			{
				if (!c.Live || (layerMask & (1 << c.gameObjectValue.layer)) == 0)
					continue;
				Vector3 center, half;
				c.GetBounds(out center, out half);
				float d;
				if (RayBox(origin, dir, center, half, out d) && d <= best)
				{
					best = d;
					hit.collider = c;
					hit.distance = d;
					hit.point = origin + dir * d;
				}
			}
			return hit.collider != null;
		}

		// distance along the ray to the box; a ray starting inside the box does not hit it, as in Unity
		static bool RayBox(Vector3 o, Vector3 d, Vector3 c, Vector3 h, out float dist)
		{
			dist = 0f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, cc = { c.x, c.y, c.z }, hh = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				float lo = cc[i] - hh[i], hi = cc[i] + hh[i];
				if (Math.Abs(dd[i]) < 1E-08f)
				{
					if (oo[i] < lo || oo[i] > hi)
						return false;
					continue;
				}
				float t1 = (lo - oo[i]) / dd[i], t2 = (hi - oo[i]) / dd[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < tmin || tmin < 0f)
				return false;
			dist = tmin;
			return true;
		}

		static bool Within(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parentValue)
				if (t == ancestor)
					return true;
			return false;
		}

		// the highest collider top under a point (not above it), else the ground plane; self's colliders left out
		internal static float GroundBelow(Vector3 p, Transform self)
		{
			float ground = 0f;
			bool found = false;
			foreach (Collider c in World.colliders)
			{
				if (c.isTrigger || !c.Live || c is CharacterController || Within(c.transform, self))
					continue;
				Vector3 center, half;
				c.GetBounds(out center, out half);
				float top = center.y + half.y;
				if (top <= p.y && Math.Abs(p.x - center.x) <= half.x && Math.Abs(p.z - center.z) <= half.z && (!found || top > ground))
				{
					ground = top;
					found = true;
				}
			}
			return found ? ground : 0f;
		}
	}
}
