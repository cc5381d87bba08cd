// Stand-in for the NGUI toolkit's sprite widget: holds its sprite name and colour, draws nothing.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = Color.white;

	public void MakePixelPerfect()
	{
	}
}
