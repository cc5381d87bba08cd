// Stand-in for the NGUI toolkit's texture widget: holds its material, draws nothing.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Material material;
}
