// Stand-in for the Unity engine (not Unity's code): sphere and circle colliders, ray casts and a navigation agent.
namespace UnityEngine {
	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			// Only sphere colliders are found here, their radius is not scaled by the transform,
			// and hits are ranked by the centre's distance along the ray rather than by the
			// surface point Unity uses.
			hit = new RaycastHit { collider = Nearest<SphereCollider> (origin, direction, c => c.radius) };
			return hit.collider != null;
		}

		// The nearest active collider that the ray meets.
		internal static T Nearest<T> (Vector3 origin, Vector3 direction, System.Func<T, float> radius) where T : Component {
			T nearest = null;
			float best = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (T c in Object.FindObjectsOfType<T> ()) {
				Vector3 centre = c.transform.position;
				float along = Vector3.Dot (centre - origin, d);
				if (along >= 0 && along < best && Vector3.Distance (origin + d * along, centre) <= radius (c)) {
					best = along;
					nearest = c;
				}
			}
			return nearest;
		}
	}

	public class Collider2D : Component {
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			return new RaycastHit2D { collider = Physics.Nearest<CircleCollider2D> (origin, direction, c => c.radius) };
		}
	}

	// Moves straight to its destination.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}

		void Update () {
			if (destination == null) return;
			Vector3 way = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
		}
	}
}
