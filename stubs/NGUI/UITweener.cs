// Stand-in for the NGUI toolkit's tween base: moves a value from start to end over game time.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method;
	public float duration = 1f;
	public AnimationCurve animationCurve;
	float mFactor;
	bool mForward = true;

	protected abstract void Sample(float t);

	public void Reset()
	{
		mFactor = mForward ? 0f : 1f;
		Apply();
	}

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	protected void Update()
	{
		float end = mForward ? 1f : 0f;
		mFactor = duration > 0f ? Math.Clamp(mFactor + (mForward ? Time.deltaTime : -Time.deltaTime) / duration, 0f, 1f) : end;
		Apply();
		if (mFactor == end)
			enabled = false;
	}

	void Apply()
	{
		float f = mFactor;
		// This stub never applies animationCurve, unlike NGUI, which passes the eased factor
		// through the curve when one is set.
		Sample(method == Method.EaseIn ? f * f : method == Method.EaseOut ? f * (2f - f) : method == Method.EaseInOut ? f * f * (3f - 2f * f) : f);
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mForward = true;
		comp.mFactor = 0f;
		comp.enabled = true;
		return comp;
	}

	protected void Finish()
	{
		if (duration <= 0f)
			Update();
	}
}
