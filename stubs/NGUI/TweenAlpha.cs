// Stand-in for the NGUI toolkit's alpha tween: fades the object's label or sprite over game time.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	/// <summary>
	/// Fades only a UILabel or UISprite here; NGUI's TweenAlpha fades any widget or panel.
	/// </summary>
	float alpha
	{
		get
		{
			UILabel label = GetComponent<UILabel>();
			UISprite sprite = GetComponent<UISprite>();
			return label != null ? label.alpha : sprite != null ? sprite.color.a : 1f;
		}
		set
		{
			UILabel label = GetComponent<UILabel>();
			UISprite sprite = GetComponent<UISprite>();
			if (label != null)
				label.alpha = value;
			if (sprite != null)
			{
				Color c = sprite.color;
				c.a = value;
				sprite.color = c;
			}
		}
	}

	protected override void Sample(float t)
	{
		alpha = from + (to - from) * t;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		comp.Finish();
		return comp;
	}
}
