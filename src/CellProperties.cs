/*
 * Component storing a track cell's data together with its type and theme.
 */
using UnityEngine;

public class CellProperties : MonoBehaviour
{
	public stCell	Cell;
	public enCellType Type;
	public enCellTheme Theme;
}
