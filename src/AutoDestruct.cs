/*
 * Destroys its GameObject once the summed frame time reaches timeToDeath seconds; Reset restarts
 * the count.
 */
using UnityEngine;

public class AutoDestruct : MonoBehaviour {
	
	public float timeToDeath = 1f;
	private float currentTime;
	
	void Start () {
	
	}
	
	void Update () {
		
		currentTime += Time.deltaTime;
		
		if (currentTime >= timeToDeath){
			Destroy(gameObject);
		}
		
	}
	
	public void Reset(){
		currentTime = 0;
	}
}
