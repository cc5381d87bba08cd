/*
 * Component holding a reset interval in minutes and a pause time that starts at -1.
 */
using UnityEngine;

public class AVForceRestartOnResume : MonoBehaviour {
	public float resetTimeInMin = 5f;
	float pauseTime = -1f;

	void OnApplicationPause(bool pauseStatus){
	}
}
