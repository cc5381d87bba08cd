// Stand-in for the NGUI toolkit's image button: holds its three sprite names.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}
