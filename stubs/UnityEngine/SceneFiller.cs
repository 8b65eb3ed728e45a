// Stands in for the Unity engine's scene files: the host's part, not the game's. Create makes a GameObject with a
// component and fills its null serialized fields (public or [SerializeField], not [HideInInspector]) as a scene file
// would: engine objects get fresh objects, arrays and lists get the length the caller gives, [Serializable] classes
// get fresh instances, strings are empty. The caller then sets the values the scene holds; Awake runs at the next frame.
// Prefab does the same for an object that Resources.Load finds under its path, outside every scene.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneFiller
	{
		public static T Create<T> (string name = null, int arrayLength = 0) where T : Component
		{
			return Add<T> (new GameObject (name ?? typeof (T).Name), arrayLength);
		}

		/// <summary>Adds a filled component to an object already in the scene.</summary>
		public static T Add<T> (GameObject go, int arrayLength = 0) where T : Component
		{
			var c = (T)go.AddComponentUnawake (typeof (T));
			Fill (c, c.GetType (), go, arrayLength);
			Engine.AwakeLater (c);
			return c;
		}

		/// <summary>Adds a child object with a component under an object of a scene or a prefab.</summary>
		public static T Child<T> (Component parent, string name) where T : Component
		{
			var go = new GameObject (name) { isPrefab = parent.gameObject.isPrefab };
			go.transform.SetParent (parent.transform, false);
			return (T)go.AddComponent (typeof (T));
		}

		public static T Prefab<T> (string path, int arrayLength = 0) where T : Component
		{
			var go = new GameObject (System.IO.Path.GetFileName (path)) { isPrefab = true };
			var c = (T)go.AddComponentUnawake (typeof (T));
			Fill (c, c.GetType (), go, arrayLength);
			Resources.registered [path] = go;
			return c;
		}

		static void Fill (object target, Type type, GameObject owner, int arrayLength)
		{
			for (Type t = type; t != null && t != typeof (MonoBehaviour) && t != typeof (Component) && t != typeof (object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool serialized = (f.IsPublic && (f.Attributes & FieldAttributes.NotSerialized) == 0) || f.IsDefined (typeof (SerializeField));
					if (!serialized || f.IsDefined (typeof (HideInInspector)) || f.IsInitOnly || f.GetValue (target) != null)
						continue;
					object value = Make (f.FieldType, f.Name, owner, arrayLength);
					if (value != null)
						f.SetValue (target, value);
				}
		}

		static object Make (Type type, string name, GameObject owner, int arrayLength)
		{
			if (type == typeof (string))
				return "";
			if (type.IsArray) {
				Array array = Array.CreateInstance (type.GetElementType (), arrayLength);
				for (int i = 0; i < arrayLength; i++)
					array.SetValue (Make (type.GetElementType (), name + i, owner, arrayLength), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (System.Collections.Generic.List<>)) {
				var list = (IList)Activator.CreateInstance (type);
				for (int i = 0; i < arrayLength; i++)
					list.Add (Make (type.GetGenericArguments () [0], name + i, owner, arrayLength));
				return list;
			}
			if (type.Assembly == typeof (Object).Assembly && typeof (Object).IsAssignableFrom (type) && !type.IsAbstract) {
				if (type == typeof (GameObject) || typeof (Component).IsAssignableFrom (type)) {
					var go = new GameObject (name) { isPrefab = owner.isPrefab };
					go.transform.SetParent (owner.transform, false);
					return type == typeof (GameObject) ? go : (object)go.AddComponentUnawake (type);
				}
				var asset = (Object)Activator.CreateInstance (type, true);
				asset.name = name;
				return asset;
			}
			if (type.IsClass && type.IsDefined (typeof (SerializableAttribute)) && !typeof (Object).IsAssignableFrom (type) && type.GetConstructor (Type.EmptyTypes) != null) {
				object instance = Activator.CreateInstance (type);
				Fill (instance, type, owner, arrayLength);
				return instance;
			}
			return null;
		}
	}
}
