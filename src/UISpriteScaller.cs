/*
 * Sets this object's own scale on Start, then scales a background transform to cover the whole
 * screen while keeping its aspect ratio.
 */
using UnityEngine;

public class UISpriteScaller : MonoBehaviour {

	public Transform backgroundTexture;
	public bool shouldScale = true;

    Vector3 desiredScale { get { return shouldScale ? new Vector3(1.35f, 1.45f, 1.35f) : transform.localScale; } }

	void Start () {
		transform.localScale = desiredScale;
		ScaleImage();
	}

	public void ScaleImage() {
        DrawingSettings.DetectDimensions();

        float x = backgroundTexture.transform.localScale.x;
		float y = backgroundTexture.transform.localScale.y;
		// Fits width first, then height if still short: x 2 and y 1 on a 1024×768 screen give
		// 1024×512, then 1536×768.
		float ratio = Screen.width / x;
		
		backgroundTexture.transform.localScale = new Vector3(x*ratio, y*ratio, 1);

		x = backgroundTexture.transform.localScale.x;
		y = backgroundTexture.transform.localScale.y;

		if (y < Screen.height) {
			ratio = Screen.height / y;
			backgroundTexture.transform.localScale = new Vector3(x*ratio, y*ratio, 1);
		}
	}
 
	void Update () {
	}
}
