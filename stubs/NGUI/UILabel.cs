// Stand-in for the NGUI toolkit's label widget: holds its text and alpha, draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public float alpha = 1f;

	public Vector2 relativeSize
	{
		get { return new Vector2(text.Length, 1f); }
	}
}
