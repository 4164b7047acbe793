// Stand-in for the Unity engine: MonoBehaviour with its coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Start(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Start((IEnumerator)Host.Call(this, methodName), methodName);
		}

		/// <summary>Finds the method by name, private ones too, and hands it the argument.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Start((IEnumerator)Host.Call(this, methodName, value), methodName);
		}

		private Coroutine Start(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(this, routine, methodName);
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			Host.coroutines.FindAll(c => c.owner == this && c.methodName == methodName).ForEach(c => c.stopped = true);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Host.coroutines.FindAll(c => c.owner == this && c.routine == routine).ForEach(c => c.stopped = true);
		}

		/// <summary>Calls the method by name after a delay in game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () =>
			{
				if (this != null)
					Host.Call(this, methodName);
			}));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>A running coroutine: its enumerators, nested ones on top, and what it waits for.</summary>
	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		internal readonly int frame = Time.frameCount;
		internal bool stopped;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private object waitFor;
		private float waitUntil;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal bool done => stopped || stack.Count == 0;

		/// <summary>Runs the coroutine on to its next yield, unless it still waits.</summary>
		internal void Step()
		{
			if (done || owner == null || !owner.gameObject.activeInHierarchy)
			{
				stopped = true;
				return;
			}
			// Only WaitForSeconds, AsyncOperation and WWW hold a coroutine back here; any other
			// yielded value resumes it on the next frame, unlike Unity, where instructions such as
			// WaitUntil wait for their condition.
			if (Time.time < waitUntil || waitFor is AsyncOperation op && !op.isDone || waitFor is WWW www && !www.isDone)
				return;
			waitFor = null;
			while (stack.Count > 0 && !stopped)
			{
				bool more;
				try
				{
					more = stack.Peek().MoveNext();
				}
				catch (Exception e)
				{
					Host.Report(e);
					stopped = true;
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object current = stack.Peek().Current;
				if (current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds wait)
					waitUntil = Time.time + wait.seconds;
				waitFor = current;
				return;
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
