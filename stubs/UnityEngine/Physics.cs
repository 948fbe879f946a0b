// Stand-in for the Unity engine (UnityEngine): plain physics and the cameras. No gravity; bodies
// move by their velocity; colliders are spheres; a body that starts touching a collider of an
// object with no Rigidbody reports the collision to both objects and stops there.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		internal HashSet<Collider> touching;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force * 0.02f / mass;
		}

		public bool IsSleeping()
		{
			return velocity.magnitude == 0f;
		}

		internal override Component Copy()
		{
			Rigidbody copy = (Rigidbody)base.Copy();
			copy.touching = null;
			return copy;
		}
	}

	// A sphere around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		private static IEnumerable<Collider> Colliders()
		{
			return Object.FindObjectsOfType<Collider>();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				Vector3 toCenter = c.transform.position - ray.origin;
				float along = Vector3.Dot(toCenter, ray.direction);
				float miss = (toCenter - ray.direction * along).sqrMagnitude;
				if (miss > c.radius * c.radius)
					continue;
				float distance = along - Mathf.Sqrt(c.radius * c.radius - miss);
				if (distance >= 0f && distance < hit.distance)
					hit = new RaycastHit { transform = c.transform, distance = distance };
			}
			return hit.transform != null;
		}

		internal static void Simulate(float dt)
		{
			List<Collider> all = Colliders().ToList();
			List<Collider> fixedColliders = all.Where(c => c.GetComponent<Rigidbody>() == null).ToList();
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				Collider own = body.GetComponent<Collider>();
				float radius = own == null ? 0f : own.radius;
				Vector3 from = body.transform.position;
				// A body that is made inside a collider does not hit it.
				if (body.touching == null)
					body.touching = new HashSet<Collider>(fixedColliders.Where(c => Vector3.Distance(from, c.transform.position) < c.radius + radius));
				Vector3 path = body.velocity * dt;
				body.transform.position = from + path;
				Collider first = null;
				float firstAt = 2f;
				foreach (Collider c in fixedColliders)
				{
					// The nearest point of this frame's path to the sphere's centre, so fast bodies
					// do not pass through.
					float at = path.sqrMagnitude == 0f ? 0f : Mathf.Clamp01(Vector3.Dot(c.transform.position - from, path) / path.sqrMagnitude);
					bool touches = Vector3.Distance(from + path * at, c.transform.position) < c.radius + radius;
					if (!touches)
						body.touching.Remove(c);
					else if (!body.touching.Contains(c) && at < firstAt)
					{
						first = c;
						firstAt = at;
					}
				}
				if (first != null)
				{
					body.touching.Add(first);
					body.transform.position = from + path * firstAt;
					first.gameObject.SendMessage("OnCollisionEnter", new Collision(body.gameObject));
					body.gameObject.SendMessage("OnCollisionEnter", new Collision(first.gameObject));
					body.velocity = Vector3.zero;
				}
			}
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(b =>
				Mathf.Abs(point.x - b.transform.position.x) <= b.size.x / 2f && Mathf.Abs(point.y - b.transform.position.y) <= b.size.y / 2f);
		}
	}

	// Cameras look along +z from their object's position over a screen of Screen.width x
	// Screen.height pixels.
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
		}

		// How many world units from the centre to the top of the screen, at one unit of depth.
		private float Scale(float depth)
		{
			return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float scale = Scale(position.z) / (Screen.height / 2f);
			return transform.position + new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = position - transform.position;
			float scale = Scale(local.z) / (Screen.height / 2f);
			return new Vector3(local.x / scale + Screen.width / 2f, local.y / scale + Screen.height / 2f, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			position.z = 1f;
			return new Ray(transform.position, ScreenToWorldPoint(position) - transform.position);
		}
	}
}
