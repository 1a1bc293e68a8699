// Stand-in for Unity's physics, camera and navigation: Rigidbody, Collider, Collision, Ray,
// RaycastHit, LayerMask, Physics, Screen, Camera and NavMeshAgent. There is no collision
// detection: the host passes contacts on with SendMessage, as Unity's physics would report them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Mass 1; each fixed step moves a non-kinematic body by its velocity.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force * Time.deltaTime; }
		public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity += torque * Time.deltaTime; }
		void FixedUpdate() { if (!isKinematic) transform.position += velocity * Time.deltaTime; }
	}

	// A box: the transform's position and localScale.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Collision(Collider collider) { this.collider = collider; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		public static void IgnoreLayerCollision(int layer1, int layer2) { ignoredLayers.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2))); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Cast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		}

		// All layers but Ignore Raycast (2), as Unity's default.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Cast(origin, direction.normalized, out hitInfo, distance, ~(1 << 2));
		}

		// The nearest enabled collider on the mask within the distance; the point is where the ray
		// enters its box.
		static bool Cast(Vector3 o, Vector3 d, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (var g in Engine.objects)
			{
				var c = g.GetComponent<Collider>();
				if (c == null || !c.enabled || (layerMask & (1 << g.layer)) == 0 || !g.inScene || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position, h = g.transform.localScale / 2;
				float near = 0, far = distance;
				if (Slab(o.x, d.x, p.x - h.x, p.x + h.x, ref near, ref far) && Slab(o.y, d.y, p.y - h.y, p.y + h.y, ref near, ref far)
					&& Slab(o.z, d.z, p.z - h.z, p.z + h.z, ref near, ref far))
				{
					distance = near;
					found = true;
					hit = new RaycastHit { point = o + d * near, distance = near, collider = c };
				}
			}
			return found;
		}

		static bool Slab(float o, float d, float lo, float hi, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-9f) return o >= lo && o <= hi;
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	// The screen's size in pixels; its y counts from the bottom, GUI y from the top.
	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	// A plain pinhole at the transform's position, looking along +z, on an 800 x 600 screen.
	public class Camera : Behaviour
	{
		const float focal = 400;
		static float centreX { get { return Screen.width / 2f; } }
		static float centreY { get { return Screen.height / 2f; } }
		public static Camera main { get { var g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, new Vector3((position.x - centreX) / focal, (position.y - centreY) / focal, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var d = position - transform.position;
			return new Vector3(centreX + focal * d.x / d.z, centreY + focal * d.y / d.z, d.z);
		}
	}

	// Walks its transform straight toward the destination at its speed each frame.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool hasPath;
		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }
		void Update() { if (hasPath) transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime); }
	}
}
