// Stand-in for the Unity engine's camera and physics, which can't be had here: an orthographic camera,
// sphere colliders, ray casts, bodies that move by their velocity and trigger messages.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Orthographic: 100 screen pixels to one world unit, the screen's centre on its axis.</summary>
	public class Camera : Behaviour
	{
		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position + transform.right * ((position.x - Screen.width / 2f) / 100f)
			                 + transform.up * ((position.y - Screen.height / 2f) / 100f);
			return new Ray(origin, transform.forward);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual float worldRadius { get { return 0; } }

		internal bool Overlaps(Collider other)
		{
			return worldRadius > 0 && other.worldRadius > 0
			       && (transform.position - other.transform.position).magnitude < worldRadius + other.worldRadius;
		}

		/// <summary>The distance along the ray to the surface; a ray that starts inside doesn't hit.</summary>
		internal bool Raycast(Ray ray, out float distance)
		{
			distance = 0;
			float r = worldRadius;
			Vector3 offset = ray.origin - transform.position;
			float b = Vector3.Dot(offset, ray.direction);
			float c = Vector3.Dot(offset, offset) - r * r;
			if (r <= 0 || c <= 0 || b * b - c < 0) return false;
			distance = -b - (float)Math.Sqrt(b * b - c);
			return distance >= 0;
		}
	}

	/// <summary>Its world radius is its radius times the largest component of its object's scale.</summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float worldRadius
		{
			get
			{
				Vector3 s = transform.localScale;
				return radius * Math.Max(s.x, Math.Max(s.y, s.z));
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>One physics step of 0.02 s of the force.</summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (0.02f / mass); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest live collider on the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.Live<Collider>())
				if (c.Raycast(ray, out float d) && d < nearest)
				{
					nearest = d;
					hitInfo.collider = c;
					hitInfo.point = ray.GetPoint(d);
				}
			return hitInfo.collider != null;
		}
	}
}
