using UnityEngine;


public class Rotate : MonoBehaviour {
	public bool useOwnAxis;
	public float speed = 20f;
	public Vector3 turnAxis = new Vector3(0f, 0f, 1f);
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!useOwnAxis) {
			transform.RotateAround(turnAxis, speed * Time.deltaTime);
		} else {
			transform.RotateAround(transform.forward,speed * Time.deltaTime);
		}
	}
}
