// Stands in for the Unity engine: GameObject and Component, with tags, the active state, components and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keptOnLoad;
		internal bool isPrefab;
		internal string sceneName;
		bool activeSelfValue = true;

		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			sceneName = Engine.SceneForNewObjects;
			// Every object gets a RectTransform as its first component here, where Unity gives a
			// plain Transform to any object made without a UI component.
			AddComponentUnawake (typeof (RectTransform));
			Engine.Register (this);
			foreach (Type t in components)
				AddComponent (t);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal void SetActiveSelf (bool value) { activeSelfValue = value; }

		public void SetActive (bool value)
		{
			if (value == activeSelfValue)
				return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy)
				Engine.ActiveChanged (this, !before);
		}

		internal Component AddComponentUnawake (Type type)
		{
			if (typeof (Transform).IsAssignableFrom (type) && components.Count > 0)
				return transform;
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObjectValue = this;
			components.Add (c);
			return c;
		}

		public Component AddComponent (Type type)
		{
			bool exists = typeof (Transform).IsAssignableFrom (type);
			Component c = AddComponentUnawake (type);
			if (!exists && !isPrefab)
				Engine.Awaken (c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		internal void Awaken ()
		{
			foreach (Component c in components.ToArray ())
				Engine.Awaken (c);
			foreach (Transform child in transform)
				child.gameObject.Awaken ();
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault (c => !c.destroyed && type.IsInstanceOfType (c)); }
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => !c.destroyed && c.GetType ().Name == type); }
		public Component[] GetComponents (Type type) { return components.Where (c => !c.destroyed && type.IsInstanceOfType (c)).ToArray (); }
		public T[] GetComponents<T> () { return GetComponents (typeof (T)).Cast<T> ().ToArray (); }

		public Component GetComponentInChildren (Type type, bool includeInactive = false) { return GetComponentsInChildren (type, includeInactive).FirstOrDefault (); }
		public T GetComponentInChildren<T> (bool includeInactive = false) { return (T)(object)GetComponentInChildren (typeof (T), includeInactive); }

		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			var found = new List<Component> ();
			if (!includeInactive && !activeInHierarchy)
				return found.ToArray ();
			found.AddRange (GetComponents (type));
			foreach (Transform child in transform)
				found.AddRange (child.gameObject.GetComponentsInChildren (type, includeInactive));
			return found.ToArray ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return GetComponentsInChildren (typeof (T), includeInactive).Cast<T> ().ToArray (); }

		/// <summary>
		/// Inactive objects are searched as well here, unlike Unity, whose GetComponentInParent
		/// returns components only from active GameObjects.
		/// </summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return default (T);
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }

		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			// Messages reach components even when the object is inactive here, unlike Unity, which
			// sends no message to inactive objects.
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour mb && !c.destroyed)
					received |= Messages.Send (mb, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			if (name.Contains ("/")) {
				string[] parts = name.TrimStart ('/').Split ('/');
				foreach (GameObject go in Engine.LiveObjects ())
					if (go.transform.parent == null && go.name == parts [0] && go.activeInHierarchy) {
						Transform t = go.transform.Find (string.Join ("/", parts.Skip (1)));
						if (parts.Length == 1)
							return go;
						if (t != null && t.gameObject.activeInHierarchy)
							return t.gameObject;
					}
				return null;
			}
			return Engine.LiveObjects ().FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.LiveObjects ().Where (go => go.tag == tag && go.activeInHierarchy).ToArray (); }
	}

	public class Component : Object
	{
		internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentInChildren<T> (includeInactive); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentsInChildren<T> (includeInactive); }
		public T GetComponentInParent<T> () { return gameObject.GetComponentInParent<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { gameObject.SendMessage (methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled {
			get { return enabledValue; }
			set {
				if (value == enabledValue)
					return;
				enabledValue = value;
				Engine.EnabledChanged (this);
			}
		}

		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}
}
