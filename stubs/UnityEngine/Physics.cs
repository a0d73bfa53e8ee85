// Stand-in for the Unity engine's physics (Physics.Raycast, Collider, Rigidbody, Collision): colliders
// are spheres; nothing falls or is pushed, objects move only as scripts move them. OnCollisionEnter
// goes to both objects when two enabled, non-trigger colliders start to overlap and one of them has a
// non-kinematic Rigidbody.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		/// <summary>
		/// The position is set at once here; Unity applies MovePosition in the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) => transform.position = position;
		public void MoveRotation(Quaternion rot) => transform.rotation = rot;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform => collider.transform;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		static List<SphereCollider> Colliders() => StandIn.ActiveComponents<SphereCollider>().Where(c => c.enabled).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Raycast(origin, direction, out hitInfo, Mathf.Infinity);

		/// <summary>The nearest sphere the ray enters within maxDistance; one that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			Vector3 d = direction.normalized;
			foreach (SphereCollider c in Colliders())
			{
				Vector3 toCenter = c.transform.position - origin;
				float along = toCenter.x * d.x + toCenter.y * d.y + toCenter.z * d.z;
				float offSquared = toCenter.sqrMagnitude - along * along;
				if (toCenter.sqrMagnitude <= c.radius * c.radius || offSquared > c.radius * c.radius) continue;
				float distance = along - MathF.Sqrt(c.radius * c.radius - offSquared);
				if (distance < 0 || distance > maxDistance || distance >= hitInfo.distance) continue;
				Vector3 point = origin + d * distance;
				hitInfo = new RaycastHit { collider = c, point = point, normal = (point - c.transform.position).normalized, distance = distance };
			}
			return hitInfo.collider != null;
		}

		static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);
		static bool Moving(Collider c) => c.rigidbody != null && !c.rigidbody.isKinematic;

		internal static void Step()
		{
			// Triggers are left out and get no OnTriggerEnter, and neither OnCollisionStay nor
			// OnCollisionExit is ever sent; Unity sends all of these.
			List<SphereCollider> all = Colliders().Where(c => !c.isTrigger).ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					SphereCollider a = all[i], b = all[j];
					if ((Moving(a) || Moving(b)) && Root(a.transform) != Root(b.transform)
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
				b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
			}
			touching = now;
		}
	}
}
