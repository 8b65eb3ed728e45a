// Stands in for the Unity engine: the built-in components (renderers, audio, animation, physics bodies, cameras).
// They hold the values the game sets; there is no rendering, sound or physics simulation.
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
		public Material sharedMaterial;
		public Material[] materials = new Material [0];
		public Material[] sharedMaterials = new Material [0];
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}

	public class LineRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		bool playing;

		public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }

		public void Play () { playing = clip != null; }
		public void Play (ulong delay) { Play (); }
		public void Stop () { playing = false; }
		public void Pause () { playing = false; }
		public void UnPause () { playing = clip != null; }
		public void PlayOneShot (AudioClip oneShot) { }
		public void PlayOneShot (AudioClip oneShot, float volumeScale) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		readonly System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object> ();

		public string currentState { get; private set; }

		public void Play (string stateName) { currentState = stateName; }
		public void Play (string stateName, int layer) { currentState = stateName; }
		public void Play (string stateName, int layer, float normalizedTime) { currentState = stateName; }
		public void StopPlayback () { }
		public void SetTrigger (string name) { parameters [name] = true; }
		public void ResetTrigger (string name) { parameters.Remove (name); }
		public void SetBool (string name, bool value) { parameters [name] = value; }
		public bool GetBool (string name) { return parameters.TryGetValue (name, out object v) && (bool)v; }
		public void SetInteger (string name, int value) { parameters [name] = value; }
		public int GetInteger (string name) { return parameters.TryGetValue (name, out object v) ? (int)v : 0; }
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
		public void Stop (string animation) { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Play (bool withChildren) { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void Pause () { isPlaying = false; }
	}

	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;

		public void AddForce (Vector3 force) { AddForce (force, ForceMode.Force); }
		public void AddForce (Vector3 force, ForceMode mode) { velocity += force / mass * Engine.FrameStep; }
		public void AddForceAtPosition (Vector3 force, Vector3 position) { AddForce (force); }
		public void AddRelativeForce (Vector3 force) { AddForce (transform.rotation * force); }
		public void MovePosition (Vector3 position) { transform.position = position; }
		public void MoveRotation (Quaternion rotation) { transform.rotation = rotation; }
		public void Sleep () { velocity = angularVelocity = Vector3.zero; }
		public void WakeUp () { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody> (); } }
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

	public class CapsuleCollider : Collider { }

	public class MeshCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, rpm;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	/// <summary>What OnCollisionEnter receives: the host makes one for the object that was hit.</summary>
	public class Collision
	{
		public Collision (GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody> (); } }
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint [0];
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
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider?.transform; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static int NameToLayer (string layerName) { return 0; }
		public static int GetMask (params string[] layerNames) { return ~0; }
	}

	/// <summary>Physics queries against the colliders in the scene (boxes and spheres, at their transform's position and scale); nothing moves by itself.</summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray, out hitInfo, float.PositiveInfinity); }

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default (RaycastHit);
			float nearest = maxDistance;
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
				float d;
				if (c.enabled && !c.isTrigger && Hit (c, ray, out d) && d <= nearest) {
					nearest = d;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint (d) };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast (new Ray (origin, direction), out hitInfo, maxDistance); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) { return Raycast (new Ray (origin, direction), out RaycastHit hit, maxDistance); }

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

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float orthographicSize = 5f;
		public bool orthographic;
		public float depth;
		public int cullingMask = -1;
		public Color backgroundColor;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect (0, 0, 1, 1);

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
			return new Ray (transform.position, transform.rotation * new Vector3 (x * h * aspect, y * h, 1f));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			return new Vector3 ((local.x / local.z + 0.5f) * Screen.width, (local.y / local.z + 0.5f) * Screen.height, local.z);
		}
	}

	public enum LightType { Spot, Directional, Point }

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
		public LightType type = LightType.Point;
	}

	public class Projector : Behaviour { }

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static Color ambientLight;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
		public static int GetQualityLevel () { return 0; }
		public static void SetQualityLevel (int index) { }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "device"; } }
		public static string deviceModel { get { return "Stand-in device"; } }
		public static int systemMemorySize { get { return 4096; } }
	}
}
