// Stand-in for the NGUI toolkit's UI root: holds the virtual screen height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 1024;
}
