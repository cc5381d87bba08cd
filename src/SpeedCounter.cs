using UnityEngine;
/// <summary>
/// Shows the current run speed.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class SpeedCounter  : MonoBehaviour 
{
	/// <summary>
	/// The speed counter label.
	/// </summary>
	private UILabel speedCounterLabel;

	// Use this for initialization
	void Start () 
	{
		// get the Uilabel component.
		speedCounterLabel = GetComponent<UILabel>();
	}

	// Update is called once per frame
	void Update () 
    {
		// if the speed is at the maximum display that its maximised.
		if (GameData.PlayerRunSpeed == 1.15f)
						speedCounterLabel.text = "Speed: " + GameData.PlayerRunSpeed + "[FF0000] MAX SPEED!";
				else
						speedCounterLabel.text = "Speed: " + GameData.PlayerRunSpeed;
				}
		}
