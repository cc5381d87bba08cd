/*
 * Grows the object from scale 0 to 3440 over scaleUpTime seconds. It then fades fadeSprite's alpha
 * from 1 to 0 over fadeDown seconds and deactivates the object.
 */
using UnityEngine;

public class ScaleUp : MonoBehaviour {
	
	public UISprite fadeSprite ;
	public float scaleUpTime = 1.0f;
	
	void Start () {
		ActivateScale();
	}
	
	/// <summary>
	/// Calling this again restarts the sequence by resetting the timer, the scale and the alpha.
	/// </summary>
	public void ActivateScale() {
		lastTime = Time.time;
		isScaling = true;
		transform.localScale = new Vector3(0,0,0);
		fadeSprite.color = new Color(1.0f,1.0f,1.0f,1.0f);
	}
	private bool isScaling = true;
	public float fadeDown = 3.0f;
	double lastTime = 0;
	
	// Update is called once per frame
	void Update () {
		
		if (isScaling) {
			if (Time.time - lastTime > scaleUpTime)
			{
				lastTime = Time.time;
				isScaling = false;
				transform.localScale = new Vector3(3440,3440,3440);
			}else{
				// Example: with scaleUpTime 1 and 0.25 s elapsed, the scale is 0.25 × 3440 = 860.
				var scaler = Mathf.Lerp(0,1,(float)(Time.time - lastTime) / scaleUpTime) * 3440;
				transform.localScale = new Vector3(scaler,scaler,scaler);
			}
		}else{
		
			if (Time.time - lastTime > fadeDown)
			{
				lastTime = Time.time;
				gameObject.SetActive(false);
			}else{
				var alpha = Mathf.Lerp(1,0,(float)(Time.time - lastTime) / fadeDown);
				fadeSprite.color = new Color(1.0f,1.0f,1.0f,alpha);
			}

		}
	}
}
