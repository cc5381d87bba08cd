// Stand-in for the Unity engine: Object, the base of scene objects, components and assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;

		public static implicit operator bool(Object exists) => !IsNull(exists);
		public static bool operator ==(Object x, Object y) => IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y);
		public static bool operator !=(Object x, Object y) => !(x == y);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
				go.Kill();
			else if (obj is Component c)
				c.Kill();
			else
				obj.destroyed = true;
		}

		/// <summary>
		/// Both destroy calls act at once here, but Unity's Destroy waits until the current frame
		/// ends.
		/// </summary>
		public static void DestroyImmediate(Object obj) => Destroy(obj);

		public static Object Instantiate(Object original)
		{
			// Only GameObjects can be copied here, while Unity also clones components and assets.
			var go = (GameObject)original;
			var copy = go.Copy(null);
			copy.name = go.name + "(Clone)";
			copy.transform.localPosition = go.transform.position;
			copy.transform.localRotation = go.transform.rotation;
			copy.SetActive(go.activeSelf);
			return copy;
		}

		static IEnumerable<Component> Live() => GameObject.All.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components);

		public static T[] FindObjectsOfType<T>() where T : Object => Live().OfType<T>().ToArray();
		public static T FindObjectOfType<T>() where T : Object => Live().OfType<T>().FirstOrDefault();
		public static Object FindObjectOfType(Type type) => Live().FirstOrDefault(type.IsInstanceOfType);
	}
}
