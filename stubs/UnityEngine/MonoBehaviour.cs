// Stands in for the Unity engine: MonoBehaviour with coroutines, Invoke and the yield instructions.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }

		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }

		public Coroutine StartCoroutine (string methodName, object value)
		{
			MethodInfo m = Messages.Find (GetType (), methodName, value == null ? 0 : 1);
			if (m == null)
				throw new ArgumentException ("Coroutine '" + methodName + "' couldn't be started!");
			var routine = (IEnumerator)m.Invoke (this, value == null ? null : new [] { value });
			Coroutine c = StartCoroutine (routine);
			if (c != null)
				c.methodName = methodName;
			return c;
		}

		public void StopCoroutine (Coroutine routine) { Engine.StopCoroutines (this, c => c == routine); }
		public void StopCoroutine (IEnumerator routine) { Engine.StopCoroutines (this, c => c.routine == routine); }
		public void StopCoroutine (string methodName) { Engine.StopCoroutines (this, c => c.methodName == methodName); }

		public void Invoke (string methodName, float time) { Engine.Invoke (this, methodName, time, -1f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.Invoke (this, methodName, time, repeatRate); }
		public void CancelInvoke () { Engine.CancelInvoke (this, null); }
		public void CancelInvoke (string methodName) { Engine.CancelInvoke (this, methodName); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Derives from WaitForSeconds here, so an "is WaitForSeconds" check matches it, unlike Unity,
	/// where it is a CustomYieldInstruction unrelated to WaitForSeconds.
	/// </summary>
	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime (float seconds) : base (seconds) { }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext () { return keepWaiting; }
		public void Reset () { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator> ();
		internal string methodName;
		internal object waitingFor;
		internal double resumeAt;
		internal bool finished;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push (routine);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;

		public bool isDone { get { return done; } }
		/// <summary>
		/// Progress jumps from 0 to 1 here, unlike Unity, which reports values in between while
		/// loading.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
	}

	internal static class Messages
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static MethodInfo Find (Type type, string name, int argCount)
		{
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethods (All | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == argCount);
				if (m != null)
					return m;
			}
			return null;
		}

		// Calls the message by name, with the argument where the method takes one; starts it as a coroutine where it yields.
		internal static bool Send (MonoBehaviour target, string name, object value = null)
		{
			MethodInfo m = Find (target.GetType (), name, 1) ?? Find (target.GetType (), name, 0);
			if (m == null)
				return false;
			object result;
			try {
				result = m.Invoke (target, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			if (result is IEnumerator routine)
				target.StartCoroutine (routine);
			return true;
		}
	}
}
