// Stands in for the Unity engine: the base of every engine object, with Unity's "destroyed equals null" rule,
// Destroy at the end of the frame, DontDestroyOnLoad, Instantiate and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return !IsNull (o); }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t)
		{
			if (IsNull (obj))
				return;
			Engine.ScheduleDestroy (obj, t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object marks its root to be kept here, unlike Unity, which accepts only root
			// objects and warns otherwise.
			if (go != null)
				go.transform.root.gameObject.keptOnLoad = true;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType (type).FirstOrDefault (); }

		public static T[] FindObjectsOfType<T> () where T : Object { return FindObjectsOfType (typeof (T)).Cast<T> ().ToArray (); }

		public static Object[] FindObjectsOfType (Type type)
		{
			var found = new List<Object> ();
			// Newest first: an object just made is found before one whose Destroy is still pending.
			foreach (GameObject go in Engine.LiveObjects ().Reverse ()) {
				if (!go.activeInHierarchy)
					continue;
				if (type == typeof (GameObject))
					found.Add (go);
				else
					found.AddRange (go.components.Where (c => type.IsInstanceOfType (c)));
			}
			return found.ToArray ();
		}

		public static Object Instantiate (Object original) { return Clone (original, null, null, null); }

		public static Object Instantiate (Object original, Transform parent) { return Clone (original, null, null, parent); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Clone (original, position, rotation, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone (original, position, rotation, parent); }

		public static T Instantiate<T> (T original) where T : Object { return (T)Clone (original, null, null, null); }

		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Clone (original, null, null, parent); }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone (original, position, rotation, null); }

		static Object Clone (Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (IsNull (original))
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				// A plain field-by-field copy here, unlike Unity, which copies an asset through
				// its serialized data.
				Object copy = (Object)original.MemberwiseClone ();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object> ();
			GameObject clone = CloneHierarchy (source, map);
			foreach (var pair in map.ToList ())
				if (pair.Key is Component from && !(from is Transform))
					CopyFields (from, pair.Value, from.GetType (), map);
			clone.name = source.name + "(Clone)";
			clone.transform.SetParent (parent);
			if (position.HasValue) {
				clone.transform.position = position.Value;
				clone.transform.rotation = rotation.Value;
			}
			clone.Awaken ();
			return original is Component ? (Object)map [original] : clone;
		}

		static GameObject CloneHierarchy (GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.SetActiveSelf (source.activeSelf);
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map [c] = copy.AddComponentUnawake (c.GetType ());
			foreach (Transform child in source.transform)
				CloneHierarchy (child.gameObject, map).transform.SetParent (copy.transform, false);
			return copy;
		}

		static void CopyFields (object from, object to, Type type, Dictionary<object, object> map)
		{
			// Copies every field that is not readonly, private and unserialized ones included, and
			// ignores SerializeField, unlike Unity, which copies only serialized fields.
			for (Type t = type; t != null && t != typeof (Component) && t != typeof (Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly)
						f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			if (map.TryGetValue (value, out object mapped))
				return mapped;
			if (value is Array array && !array.GetType ().GetElementType ().IsValueType) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			return value;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

}
