// Stands in for the Unity engine: the built-in components (renderers, audio, animation, physics bodies, cameras).
// They hold the values the game sets; there is no rendering, sound or physics simulation.
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
		public Material[] materials = new Material [0];
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;

		/// <summary>
		/// Stays true here until Stop, even for a clip that is not looping; in Unity it turns false
		/// when the clip ends.
		/// </summary>
		public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }

		public void Play () { playing = clip != null; }
		public void Stop () { playing = false; }
		/// <summary>
		/// Does nothing here, whereas Unity plays the clip once alongside the source's own clip.
		/// </summary>
		public void PlayOneShot (AudioClip oneShot) { }
	}

	public class Animator : Behaviour
	{
		readonly System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object> ();

		public string currentState { get; private set; }

		public void Play (string stateName) { currentState = stateName; }
		public void StopPlayback () { }
		public void SetBool (string name, bool value) { parameters [name] = value; }
		public bool GetBool (string name) { return parameters.TryGetValue (name, out object v) && (bool)v; }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public float GetFloat (string name) { return parameters.TryGetValue (name, out object v) ? (float)v : 0f; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public string playing { get; private set; }

		public bool Play () { isPlaying = true; return true; }
		public bool Play (string animation) { playing = animation; isPlaying = true; return true; }
		public void Stop () { isPlaying = false; }
		/// <summary>
		/// Stops everything here; Unity's Stop with a name stops only that animation.
		/// </summary>
		public void Stop (string animation) { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	/// <summary>What OnCollisionEnter receives: the host makes one for the object that was hit.</summary>
	public class Collision
	{
		public Collision (GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint (float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider?.transform; } }
	}

	/// <summary>Physics queries against the colliders in the scene (boxes and spheres, at their transform's position and scale); nothing moves by itself.</summary>
	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray, out hitInfo, float.PositiveInfinity); }

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default (RaycastHit);
			float nearest = maxDistance;
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
				float d;
				// Triggers are never hit here, while Unity's raycasts hit them by default. Hit
				// also answers false for any collider but a box or a sphere, where Unity tests
				// every shape.
				if (c.enabled && !c.isTrigger && Hit (c, ray, out d) && d <= nearest) {
					nearest = d;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint (d) };
				}
			}
			return hitInfo.collider != null;
		}


		static bool Hit (Collider c, Ray ray, out float distance)
		{
			distance = 0f;
			Transform t = c.transform;
			if (c is SphereCollider sphere) {
				Vector3 s = t.lossyScale;
				float r = sphere.radius * Mathf.Max (Mathf.Abs (s.x), Mathf.Max (Mathf.Abs (s.y), Mathf.Abs (s.z)));
				Vector3 oc = ray.origin - t.TransformPoint (sphere.center);
				float b = Vector3.Dot (oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
				if (disc < 0f)
					return false;
				distance = -b - Mathf.Sqrt (disc);
				// A ray that starts inside the sphere hits its far side here, unlike Unity, which
				// ignores colliders containing the ray's origin; a box does the same, at distance
				// 0.
				if (distance < 0f)
					distance = -b + Mathf.Sqrt (disc);
				return distance >= 0f;
			}
			if (!(c is BoxCollider box))
				return false;
			// The ray in the box's own space, where the box spans center ± size / 2.
			Vector3 o = t.InverseTransformPoint (ray.origin);
			Vector3 dir = t.InverseTransformPoint (ray.origin + ray.direction) - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float min = box.center [i] - box.size [i] / 2f, max = box.center [i] + box.size [i] / 2f;
				if (Mathf.Abs (dir [i]) < 1e-8f) {
					if (o [i] < min || o [i] > max)
						return false;
					continue;
				}
				float t1 = (min - o [i]) / dir [i], t2 = (max - o [i]) / dir [i];
				near = Mathf.Max (near, Mathf.Min (t1, t2));
				far = Mathf.Min (far, Mathf.Max (t1, t2));
			}
			if (near > far || far < 0f)
				return false;
			// Back to world units along the ray.
			distance = Vector3.Distance (ray.origin, t.TransformPoint (o + dir * Mathf.Max (near, 0f)));
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float orthographicSize = 5f;
		public bool orthographic;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera whose object is tagged "MainCamera".</summary>
		public static Camera main {
			get {
				return GameObject.FindGameObjectsWithTag ("MainCamera").Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}

		// An orthographic camera sends parallel rays from the screen's point; a perspective one spreads them by its field of view.
		public Ray ScreenPointToRay (Vector3 position)
		{
			float x = position.x / Screen.width - 0.5f, y = position.y / Screen.height - 0.5f;
			if (orthographic)
				return new Ray (transform.position + transform.rotation * new Vector3 (x * 2f * orthographicSize * aspect, y * 2f * orthographicSize, 0f), transform.forward);
			float h = 2f * Mathf.Sin (fieldOfView * Mathf.Deg2Rad / 2f) / Mathf.Cos (fieldOfView * Mathf.Deg2Rad / 2f);
			// The ray starts at the camera's position here; Unity starts it on the near clip
			// plane.
			return new Ray (transform.position, transform.rotation * new Vector3 (x * h * aspect, y * h, 1f));
		}
	}
}
