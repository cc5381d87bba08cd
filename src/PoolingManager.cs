/*
 * Reuses recycled copies of prefabs instead of instantiating new ones.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// m_Prefabs maps each instance this class instantiated to its prefab, and m_Recycled holds the
/// inactive instances of each prefab, popped last-in first-out.
/// </summary>
public static class PoolingManager
{
	static Dictionary<GameObject, Stack<GameObject>> m_Recycled = new Dictionary<GameObject, Stack<GameObject>>();
	static Dictionary<GameObject, GameObject> m_Prefabs = new Dictionary<GameObject, GameObject>();

	public static GameObject Create(GameObject prefab)
	{
		Stack<GameObject> stack;
		GameObject obj;
		if (m_Recycled.TryGetValue(prefab, out stack) && stack.Count > 0)
		{
			obj = stack.Pop();
			// A reused object is only reactivated, not reset, so it keeps the position and state
			// it had when recycled.
			obj.SetActive(true);
		}
		else
		{
			obj = Object.Instantiate(prefab) as GameObject;
			m_Prefabs[obj] = prefab;
		}
		return obj;
	}

	public static void Recycle(GameObject obj)
	{
		obj.SetActive(false);
		// Recycle needs an object that came from Create; any other object is not a key here, so
		// the lookup throws KeyNotFoundException.
		GameObject prefab = m_Prefabs[obj];
		if (!m_Recycled.ContainsKey(prefab))
			m_Recycled[prefab] = new Stack<GameObject>();
		m_Recycled[prefab].Push(obj);
	}
}
