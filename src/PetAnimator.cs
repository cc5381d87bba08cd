/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

public class PetAnimator : MonoBehaviour {
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
}
