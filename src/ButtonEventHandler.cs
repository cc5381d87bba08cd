/*
 * Raises onTouchUpInside when NGUI sends OnClick to its tapped object.
 */
using System;
using UnityEngine;

public class ButtonEventHandler : MonoBehaviour
{
	public event BtnEventHandle onTouchUpInside;

	void OnClick()
	{
		if (onTouchUpInside != null)
		{
			onTouchUpInside(this, EventArgs.Empty);
		}
	}
}
