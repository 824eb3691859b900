// Stand-in for the Unity physics engine (UnityEngine): rigidbodies under gravity with impulses and
// frozen axes, box and sphere colliders as axis-aligned boxes, trigger enter events and raycasts.
// Not a real physics engine: bodies do not collide, they only fall and report triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Impulse
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionZ = 8
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool detectCollisions = true;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// The mode is ignored here and the force is added to velocity as it is; a Unity
			// impulse is divided by the body's mass.
			velocity = velocity + force;
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			// The position is ignored here; Unity also turns the body when the point lies off its
			// centre of mass.
			AddForce(force, mode);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 HalfSize => new Vector3(0.5f, 0.5f, 0.5f);

		/// <summary>Half extents in world axes, after scale and rotation.</summary>
		internal Vector3 Extents
		{
			get
			{
				Vector3 s = transform.localScale, h = HalfSize;
				Vector3 local = new Vector3(h.x * Math.Abs(s.x), h.y * Math.Abs(s.y), h.z * Math.Abs(s.z));
				Quaternion r = transform.rotation;
				Vector3 ax = r * new Vector3(local.x, 0, 0), ay = r * new Vector3(0, local.y, 0), az = r * new Vector3(0, 0, local.z);
				return new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 HalfSize => size * 0.5f;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 HalfSize => new Vector3(radius, radius, radius);
	}

	public static class Physics
	{
		const float Gravity = -9.81f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => GameObject.LiveComponents<Collider>().Where(c => c.enabled).OrderBy(c => c.order).ToList();

		internal static void Step(float seconds)
		{
			if (seconds == 0)
				return;
			foreach (Rigidbody body in GameObject.LiveComponents<Rigidbody>().Where(b => !b.isKinematic).ToList())
			{
				body.velocity.y += Gravity * seconds;
				if (body.constraints.HasFlag(RigidbodyConstraints.FreezePositionX))
					body.velocity.x = 0;
				if (body.constraints.HasFlag(RigidbodyConstraints.FreezePositionZ))
					body.velocity.z = 0;
				body.transform.position = body.transform.position + body.velocity * seconds;
			}
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || !(Detects(a) || Detects(b)) || !Overlap(a, b))
						continue;
					now.Add((a, b));
					// Only OnTriggerEnter is sent here; Unity also sends OnTriggerStay and
					// OnTriggerExit.
					if (touching.Contains((a, b)))
						continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
						Player.Call(m, "OnTriggerEnter", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
						Player.Call(m, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}

		static bool Detects(Collider c) => c.GetComponent<Rigidbody>() is Rigidbody body && body.detectCollisions;

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position, ea = a.Extents, eb = b.Extents;
			return Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y && Math.Abs(d.z) < ea.z + eb.z;
		}

		/// <summary>The nearest enabled collider on the ray within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (Collider c in Colliders())
			{
				Vector3 centre = c.transform.position, e = c.Extents;
				float near = 0, far = maxDistance;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { centre.x - e.x, centre.y - e.y, centre.z - e.z }, hi = { centre.x + e.x, centre.y + e.y, centre.z + e.z };
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					if (dir[axis] == 0)
					{
						if (o[axis] < lo[axis] || o[axis] > hi[axis])
							far = -1;
						continue;
					}
					float t1 = (lo[axis] - o[axis]) / dir[axis], t2 = (hi[axis] - o[axis]) / dir[axis];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < nearest)
				{
					nearest = near;
					// Only transform is filled here; Unity also gives the hit point, normal,
					// distance and collider.
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
