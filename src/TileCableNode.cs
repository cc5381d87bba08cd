/*
 * Draws a wire sphere at each cable node, scaled by its world x scale. It is grey normally and
 * yellow when selected.
 */
using System;
using UnityEngine;

[Serializable]
public class TileCableNode : MonoBehaviour
{
	const float GizmoSize = 0.1f;

	public bool EndSegment = false;

	/// <summary>
	/// Static, so a single value is shared by every node.
	/// </summary>
	public static TileCableNode PreviousNode = null;

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.grey;
		Gizmos.DrawWireSphere(transform.position, transform.lossyScale.x * GizmoSize);
	}

	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.position, transform.lossyScale.x * GizmoSize);
	}
}
