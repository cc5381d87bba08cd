/*
 * Scales an NGUI label down so its width fits a given size, never above a maximum scale.
 */
using UnityEngine;

public class UISpriteExtentsion{
	public static void SetLabelMaxSize(UILabel lbl, float size){
		SetLabelMaxSize(lbl, size, Vector3.one);
	}

	public static void SetLabelMaxSize(UILabel lbl, float size, Vector3 maxScale){
		lbl.transform.localScale = maxScale;

		float curWorldWidth = lbl.relativeSize.x * maxScale.x;
		// Example: relativeSize.x 4 with maxScale.x 50 gives a width of 200; a size of 100 gives
		// scale 0.5, so localScale becomes (25, half of maxScale.y, 1).
		if(curWorldWidth > size){
			float scale = size/curWorldWidth;
			lbl.transform.localScale = new Vector3(scale*maxScale.x, scale*maxScale.y, 1);
		}
	}
}
