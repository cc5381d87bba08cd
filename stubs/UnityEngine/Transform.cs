// Stand-in for the Unity engine: Transform, position, rotation and scale in a parent tree.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_Parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => m_Parent;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide(s, value.lossyScale);
				if (gameObject.activeInHierarchy)
					GameObject.Awaken(gameObject);
				else
					Coroutine.StopInactive();
			}
		}

		internal void SetParent(Transform p)
		{
			m_Parent?.children.Remove(this);
			m_Parent = p;
			p?.children.Add(this);
		}

		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		public Vector3 position
		{
			get => m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * Vector3.Scale(m_Parent.lossyScale, localPosition);
			set => localPosition = m_Parent == null ? value : Divide(Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position), m_Parent.lossyScale);
		}

		public Quaternion rotation
		{
			get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
			set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}

		public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 up => rotation * new Vector3(0, 1, 0);
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Only direct children are matched here, by their whole name, but Unity's Find also
		/// accepts a slash-separated path to a deeper child.
		/// </summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void Rotate(Vector3 axis, float angle) => localRotation *= Quaternion.AngleAxis(angle, axis);
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
		public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.AngleAxis(angle, axis) * rotation;

		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
