// Stands in for the Unity engine: the player loop. The host (the example or a test) calls Engine.RunFrames or
// Engine.RunSeconds to play frames; each frame runs Awake/OnEnable for new objects, Start, FixedUpdate, Update,
// Invoke, coroutines, LateUpdate, end-of-frame coroutines, then the Destroy calls and scene loads asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 1f / 30f;

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Component> pendingAwake = new List<Component> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<(MonoBehaviour owner, string name, double due, float repeat)> invokes = new List<(MonoBehaviour, string, double, float)> ();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)> ();

		/// <summary>Errors and exceptions logged while the game ran, as the engine's console shows them.</summary>
		public static readonly List<string> Errors = new List<string> ();

		internal static double time, unscaledTime, levelLoadTime;
		internal static int frameCount;
		internal static bool inEndOfFrame;
		internal static string SceneForNewObjects = "";

		/// <summary>Plays the given number of frames.</summary>
		public static void RunFrames (int frames)
		{
			for (int i = 0; i < frames; i++)
				Step ();
		}

		/// <summary>Plays frames until the given seconds of unscaled time have passed.</summary>
		public static void RunSeconds (float seconds)
		{
			RunFrames ((int)Math.Ceiling (seconds / FrameStep - 1e-4));
		}

		/// <summary>Ends every object, scene, coroutine and timer, and sets the clock back to zero: a clean engine.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in LiveObjects ())
				if (go.transform.parent == null)
					DestroyNow (go);
			foreach (GameObject go in objects.ToArray ())
				MarkDestroyed (go);
			pendingAwake.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			Errors.Clear ();
			time = unscaledTime = levelLoadTime = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			SceneForNewObjects = "";
			SceneManagement.SceneManager.Reset ();
			Resources.registered.Clear ();
			Input.Reset ();
		}

		/// <summary>
		/// Every frame lasts FrameStep of unscaled time here, and FixedUpdate runs exactly once per
		/// frame. Unity measures each frame and runs FixedUpdate zero or more times per frame on
		/// its own fixed timestep.
		/// </summary>
		static void Step ()
		{
			frameCount++;
			float delta = FrameStep * Time.timeScale;
			time += delta;
			unscaledTime += FrameStep;
			// Components queued with AwakeLater get Awake only at the start of the next played
			// frame; Unity calls Awake while an object is being created or loaded.
			foreach (Component c in pendingAwake.ToArray ()) {
				pendingAwake.Remove (c);
				Awaken (c);
			}
			foreach (MonoBehaviour mb in Behaviours ())
				if (mb.awoken && !mb.started && mb.isActiveAndEnabled) {
					mb.started = true;
					Call (mb, "Start");
				}
			foreach (MonoBehaviour mb in Behaviours ())
				if (mb.started && mb.isActiveAndEnabled)
					Call (mb, "FixedUpdate");
			foreach (MonoBehaviour mb in Behaviours ())
				if (mb.started && mb.isActiveAndEnabled)
					Call (mb, "Update");
			RunInvokes ();
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.finished && !(c.waitingFor is WaitForEndOfFrame) && Ready (c))
					Advance (c);
			foreach (MonoBehaviour mb in Behaviours ())
				if (mb.started && mb.isActiveAndEnabled)
					Call (mb, "LateUpdate");
			inEndOfFrame = true;
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.finished && c.waitingFor is WaitForEndOfFrame)
					Advance (c);
			inEndOfFrame = false;
			coroutines.RemoveAll (c => c.finished);
			foreach (var d in destroys.ToArray ())
				if (d.due <= time + 1e-6) {
					destroys.Remove (d);
					DestroyNow (d.target);
				}
			Input.EndFrame ();
			SceneManagement.SceneManager.ProcessLoads ();
		}

		internal static IEnumerable<GameObject> LiveObjects () { return objects.Where (go => !go.destroyed && !go.isPrefab).ToArray (); }

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return LiveObjects ().SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToArray ().Where (mb => !mb.destroyed);
		}

		internal static void Register (GameObject go) { objects.Add (go); }

		internal static void Call (MonoBehaviour target, string message, object value = null)
		{
			try {
				Messages.Send (target, message, value);
			} catch (Exception e) {
				Debug.LogException (e);
			}
		}

		/// <summary>Sends a message to every live component, as the engine does for application events (OnApplicationPause, …).</summary>
		public static void SendToAll (string message, object value = null)
		{
			foreach (MonoBehaviour mb in Behaviours ())
				if (mb.awoken && mb.isActiveAndEnabled)
					Call (mb, message, value);
		}

		internal static void AwakeLater (Component c) { pendingAwake.Add (c); }

		internal static void Awaken (Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.awoken || mb.destroyed || mb.gameObject.isPrefab || !mb.gameObject.activeInHierarchy)
				return;
			mb.awoken = true;
			Call (mb, "Awake");
			if (mb.enabled && !mb.destroyed)
				Call (mb, "OnEnable");
		}

		internal static void ActiveChanged (GameObject go, bool nowActive)
		{
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour> (true)) {
				if (!mb.gameObject.activeInHierarchy && nowActive)
					continue;
				if (nowActive) {
					if (!mb.awoken)
						Awaken (mb);
					else if (mb.enabled)
						Call (mb, "OnEnable");
				} else if (mb.awoken) {
					if (mb.enabled)
						Call (mb, "OnDisable");
					StopCoroutines (mb, c => true);
				}
			}
		}

		internal static void EnabledChanged (Behaviour b)
		{
			if (b is MonoBehaviour mb && mb.awoken && mb.gameObject.activeInHierarchy)
				Call (mb, mb.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void ScheduleDestroy (Object obj, float delay) { destroys.Add ((obj, time + delay)); }

		internal static void DestroyNow (Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go) {
				foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour> (true))
					Ending (mb);
				go.transform.SetParent (null, false);
				MarkDestroyed (go);
			} else if (obj is Component c && !(c is Transform)) {
				if (c is MonoBehaviour mb)
					Ending (mb);
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else
				obj.destroyed = true;
		}

		static void Ending (MonoBehaviour mb)
		{
			if (!mb.awoken)
				return;
			if (mb.isActiveAndEnabled)
				Call (mb, "OnDisable");
			Call (mb, "OnDestroy");
		}

		static void MarkDestroyed (GameObject go)
		{
			foreach (Transform child in go.transform)
				MarkDestroyed (child.gameObject);
			go.transform.DetachChildren ();
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			objects.Remove (go);
			pendingAwake.RemoveAll (c => c.gameObject == go);
			coroutines.RemoveAll (c => c.owner.gameObject == go);
			invokes.RemoveAll (i => i.owner.gameObject == go);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine (owner, routine);
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where (c => c.owner == owner && which (c)).ToArray ()) {
				c.finished = true;
				coroutines.Remove (c);
			}
		}

		static bool Ready (Coroutine c)
		{
			switch (c.waitingFor) {
			case WaitForSecondsRealtime _:
				return unscaledTime + 1e-6 >= c.resumeAt;
			case WaitForSeconds _:
				return time + 1e-6 >= c.resumeAt;
			case Coroutine other:
				return other.finished;
			case AsyncOperation op:
				return op.isDone;
			default:
				return true;
			}
		}

		static void Advance (Coroutine c)
		{
			c.waitingFor = null;
			while (!c.finished) {
				IEnumerator top = c.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Debug.LogException (e);
					c.finished = true;
					return;
				}
				if (!more) {
					c.stack.Pop ();
					if (c.stack.Count == 0)
						c.finished = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(top is CustomYieldInstruction)) {
					c.stack.Push (nested);
					continue;
				}
				c.waitingFor = top is CustomYieldInstruction ? null : y;
				if (y is WaitForSecondsRealtime realtime)
					c.resumeAt = unscaledTime + realtime.seconds;
				else if (y is WaitForSeconds wait)
					c.resumeAt = time + wait.seconds;
				// A WaitForEndOfFrame yielded during the end-of-frame pass resumes here in the
				// next frame's pass after Update; Unity holds it until the end of that next frame.
				if (y is WaitForEndOfFrame && inEndOfFrame)
					c.waitingFor = null;
				return;
			}
		}

		internal static void Invoke (MonoBehaviour owner, string name, float delay, float repeat)
		{
			invokes.Add ((owner, name, time + delay, repeat));
		}

		internal static void CancelInvoke (MonoBehaviour owner, string name)
		{
			invokes.RemoveAll (i => i.owner == owner && (name == null || i.name == name));
		}

		static void RunInvokes ()
		{
			foreach (var i in invokes.ToArray ()) {
				if (i.due > time + 1e-6 || !invokes.Contains (i))
					continue;
				invokes.Remove (i);
				if (i.repeat > 0)
					invokes.Add ((i.owner, i.name, i.due + i.repeat, i.repeat));
				if (!i.owner.destroyed && i.owner.gameObject.activeInHierarchy)
					Call (i.owner, i.name);
			}
		}
	}
}
