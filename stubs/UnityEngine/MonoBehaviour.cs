// Stand-in for the Unity engine: MonoBehaviour, the base of scripts; messages are found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (gameObject.activeInHierarchy)
				return new Coroutine(this, routine);
			Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
			return null;
		}

		public void StopCoroutine(Coroutine routine) => routine.Stop();

		internal void DoAwake()
		{
			awoken = true;
			Send("Awake");
		}

		internal void DoStart()
		{
			started = true;
			Send("Start");
		}

		internal bool Send(string message, object value = null)
		{
			var type = GetType();
			if (!s_Messages.TryGetValue((type, message), out var m))
			{
				for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length < 2);
				s_Messages[(type, message)] = m;
			}
			if (m == null)
				return false;
			var args = m.GetParameters().Length == 0 ? null : new[] { value };
			// Any message here that returns an IEnumerator starts a coroutine, Awake and Update
			// included, while Unity runs only some messages, such as Start, this way.
			if (m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				StartCoroutine(routine);
			return true;
		}

		internal override void Kill()
		{
			if (awoken)
				Send("OnDestroy");
			base.Kill();
			Coroutine.StopInactive();
		}
	}
}
