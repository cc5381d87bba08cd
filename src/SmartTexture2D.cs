/*
 * A texture reference as the GUI controls hold it.
 */
using System;
using UnityEngine;

[Serializable]
public class SmartTexture2D
{
	public Texture2D Texture;
}
