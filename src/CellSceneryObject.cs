/*
 * Keeps SpawnChance within 0..100, in edit mode too, and marks the object's position.
 */
using UnityEngine;
[ExecuteInEditMode]
public class CellSceneryObject : MonoBehaviour
{
	public int SpawnChance;

	void Update()
	{
		SpawnChance = Mathf.Min(100, SpawnChance);
		SpawnChance = Mathf.Max(0, SpawnChance);
	}

	void OnDrawGizmos()
	{
		Gizmos.DrawWireSphere(this.transform.position, 0.1f); // shows scale
	}
}
