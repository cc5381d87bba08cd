// Stand-in for the Unity engine: GameObject, a named object holding components and a Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> All = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool template;
		bool m_Active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			All.Add(this);
			transform = (Transform)Add(typeof(Transform));
		}

		public Transform transform { get; }
		public bool activeSelf => m_Active;
		public bool activeInHierarchy => m_Active && !template && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Animation animation => GetComponent<Animation>();

		public void SetActive(bool value)
		{
			if (m_Active == value)
				return;
			m_Active = value;
			if (value)
				Awaken(this);
			else
				Coroutine.StopInactive();
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken && !b.destroyed && go.activeInHierarchy)
					b.DoAwake();
			foreach (var t in go.transform.children.ToArray())
				Awaken(t.gameObject);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			var c = Add(componentType);
			if (c is MonoBehaviour b && activeInHierarchy)
				b.DoAwake();
			return c;
		}

		Component Add(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var list = new List<T>();
			Collect(list);
			return list.ToArray();
		}

		void Collect<T>(List<T> list)
		{
			if (!activeInHierarchy)
				return;
			list.AddRange(components.OfType<T>());
			foreach (var t in transform.children)
				t.gameObject.Collect(list);
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				received |= b.Send(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the whole name only; Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name);
			copy.m_Active = parent != null && m_Active;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			// Each component is added fresh with default field values, not cloned, whereas Unity's
			// Instantiate copies serialized fields.
			foreach (var c in components)
				if (!(c is Transform))
					copy.AddComponent(c.GetType());
			foreach (var t in transform.children)
				t.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Kill()
		{
			destroyed = true;
			foreach (var t in transform.children.ToArray())
				t.gameObject.Kill();
			foreach (var c in components.ToArray())
				c.Kill();
			transform.SetParent(null);
			All.Remove(this);
			Coroutine.StopInactive();
		}
	}
}
