// Stand-in for the engine's physics (UnityEngine): colliders as boxes, a rigidbody that moves by its
// velocity, falls with gravity and comes to rest on top of what it touches, trigger and collision
// messages, CheckSphere and layer ignoring. Plain, not the engine's solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 HalfSize => Vector3.zero;
		internal Vector3 Min => transform.position + transform.rotation * center - HalfSize;
		internal Vector3 Max => transform.position + transform.rotation * center + HalfSize;

		internal bool Overlaps(Collider other) =>
			Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y && Min.z < other.Max.z && other.Min.z < Max.z;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 HalfSize => size * 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 HalfSize => new Vector3(radius, height / 2, radius);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float contactGap = 0.01f;
		static HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static Dictionary<Rigidbody, HashSet<Collider>> contacts = new Dictionary<Rigidbody, HashSet<Collider>>();
		static HashSet<(Collider, Collider)> triggerPairs = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			ignoredLayers.Clear();
			contacts.Clear();
			triggerPairs.Clear();
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore)
				ignoredLayers.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
			else
				ignoredLayers.Remove((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		static bool Ignored(GameObject a, GameObject b) => ignoredLayers.Contains((Math.Min(a.layer, b.layer), Math.Max(a.layer, b.layer)));

		static IEnumerable<Collider> Colliders() => Engine.ActiveObjects().SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled);

		public static bool CheckSphere(Vector3 position, float radius) => Colliders().Any(c =>
		{
			Vector3 min = c.Min, max = c.Max;
			float dx = Math.Clamp(position.x, min.x, max.x) - position.x;
			float dy = Math.Clamp(position.y, min.y, max.y) - position.y;
			float dz = Math.Clamp(position.z, min.z, max.z) - position.z;
			return dx * dx + dy * dy + dz * dz <= radius * radius;
		});

		// One fixed step: each rigidbody moves, lands on the colliders under it, and the messages go out.
		internal static void Step(float step)
		{
			List<Collider> colliders = Colliders().ToList();
			HashSet<(Collider, Collider)> touchingTriggers = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody body in Engine.ActiveObjects().SelectMany(go => go.components.OfType<Rigidbody>()).ToList())
			{
				if (body.useGravity)
					body.velocity += gravity * step;
				Collider shape = body.gameObject.components.OfType<Collider>().FirstOrDefault(c => c.enabled && !c.isTrigger);
				float bottomBefore = shape?.Min.y ?? 0;
				body.transform.position += body.velocity * step;
				if (shape == null)
					continue;
				List<Collider> others = colliders.Where(c => c.gameObject != body.gameObject && !Ignored(body.gameObject, c.gameObject)).ToList();
				HashSet<Collider> touching = others.Where(c => !c.isTrigger && Lands(shape, bottomBefore, c)).ToHashSet();
				if (touching.Count > 0)
				{
					body.transform.position += new Vector3(0, touching.Max(c => c.Max.y) - shape.Min.y, 0);
					body.velocity.y = Math.Max(body.velocity.y, 0);
				}
				HashSet<Collider> before = contacts.TryGetValue(body, out HashSet<Collider> set) ? set : new HashSet<Collider>();
				contacts[body] = touching;
				foreach (Collider c in touching)
					SendBoth(shape, c, before.Contains(c) ? "OnCollisionStay" : "OnCollisionEnter", true);
				foreach (Collider c in before.Where(c => !touching.Contains(c)))
					SendBoth(shape, c, "OnCollisionExit", true);
				foreach (Collider c in others.Where(c => c.isTrigger && shape.Overlaps(c)))
				{
					touchingTriggers.Add((shape, c));
					if (!triggerPairs.Contains((shape, c)))
						SendBoth(shape, c, "OnTriggerEnter", false);
				}
			}
			triggerPairs = touchingTriggers;
		}

		// Over the other's top and not below its middle before the step, at or under its top after it.
		static bool Lands(Collider shape, float bottomBefore, Collider other)
		{
			Vector3 min = shape.Min, max = shape.Max, otherMin = other.Min, otherMax = other.Max;
			return min.x < otherMax.x && otherMin.x < max.x && min.z < otherMax.z && otherMin.z < max.z
				&& min.y <= otherMax.y + contactGap && bottomBefore >= (otherMin.y + otherMax.y) / 2;
		}

		static void SendBoth(Collider shape, Collider other, string message, bool asCollision)
		{
			foreach (var (to, from) in new[] { (shape, other), (other, shape) })
			{
				foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
					Engine.Send(behaviour, message, asCollision ? new Collision { collider = from } : from);
			}
		}
	}
}
