/*
 * Places a set of pooled car meshes on one cell and slides each back and forth across it in a
 * loop: along x for north or south cells, along z for east or west cells. OnConstruct must run
 * first. It takes the meshes from PoolingManager, turns them to face the cell's axis, staggers
 * their timers and positions them once. Each OnUpdate call then advances and places every car, and
 * OnDestroy returns the meshes to the pool.
 */
using UnityEngine;

public class CarSceneryObject
{
	public GameObject Mesh;
	public float Timer;
	public float Rotation;
	public float Speed = 1f;

	public CarSceneryObject(GameObject mesh)
	{
		Mesh = mesh;
	}
}

public class CarSceneryObjectManager : MonoBehaviour
{
	public GameObject CarMeshPrefab;

	private stCell CurrentCell;
	private CarSceneryObject[] m_CarMeshes;

	public void OnConstruct(int numCars, stCell cell)
	{
		CurrentCell = cell;

		m_CarMeshes = new CarSceneryObject[numCars];

		for (int i = 0; i < numCars; ++i)
		{
			m_CarMeshes[i] = new CarSceneryObject(PoolingManager.Create(CarMeshPrefab));
			// At 0.3 timer units per second, one crossing takes about 3.3 seconds.
			m_CarMeshes[i].Speed = 0.3f;

			switch (cell.CellDirection)
			{
				case enCellDir.North:
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0, 270, 0);
					break;
				case enCellDir.South:
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0, 270, 0);
					break;
				case enCellDir.East:
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0, 180, 0);
					break;
				case enCellDir.West:
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0, 180, 0);
					break;
			}

			// Spreads the cars evenly over the loop: with 4 cars the timers are 0, 0.25, 0.5 and
			// 0.75.
			m_CarMeshes[i].Timer = i * (1.0f / numCars);
		}

		OnUpdate();
	}

	public void OnUpdate()
	{
		if (m_CarMeshes != null)
		{
			for (int i = 0; i < m_CarMeshes.Length; ++i)
			{
				CarSceneryObject car = m_CarMeshes[i];
				car.Timer += (car.Speed * Time.deltaTime);
				SetCarPosition(car);

				// Resets to 0 and drops the overshoot, so a car that reaches +3 reappears at -3.
				if (car.Timer >= 1)
				{
					m_CarMeshes[i].Timer = 0;
				}
			}
		}
	}

	public void OnDestroy()
	{
		if (m_CarMeshes != null)
		{
			for (int i = 0; i < m_CarMeshes.Length; ++i)
			{
				PoolingManager.Recycle(m_CarMeshes[i].Mesh);
				m_CarMeshes[i] = null;
			}

			m_CarMeshes = null;
		}
	}

	void SetCarPosition(CarSceneryObject car)
	{
		Vector3 pos = this.CurrentCell.CellPosition;

		// Maps Timer 0..1 onto -3..+3 around the cell position, so Timer 0.5 gives offset 0.
		float offset = ((car.Timer * 6f) - 3f);

		switch (CurrentCell.CellDirection)
		{
			case enCellDir.North:
				pos.x += offset;
				break;

			case enCellDir.South:
				pos.x += offset;
				break;

			case enCellDir.East:
				pos.z += offset;
				break;

			case enCellDir.West:
				pos.z += offset;
				break;
		}

		car.Mesh.transform.position = pos;
	}
}
