/*
 * Web requests with a timeout. Constructing AVWWW adds an AVWWWBehaviour to a new GameObject, and
 * that behaviour runs a coroutine issuing a WWW request (a form post or a plain GET). A second
 * coroutine waits TimeoutDelay seconds and, if the request is still unfinished, flags it and
 * disposes it. The completion handler then gets a success flag together with the response text or
 * the WWW object.
 */
using UnityEngine;
using System;
using System.Collections;

public class AVWWW
{
	public AVWWW(string url, WWWForm form, Action<bool, string> completionHandler)
	{
		AVWWWBehaviour wwwBehaviour = new GameObject().AddComponent<AVWWWBehaviour>();
		wwwBehaviour.StartRequest(url, form, completionHandler);
	}
	
	public AVWWW(string url, Action<bool, WWW> completionHandler)
	{
		AVWWWBehaviour wwwBehaviour = new GameObject().AddComponent<AVWWWBehaviour>();
		wwwBehaviour.StartRequest(url, completionHandler);
	}
}

public class AVWWWBehaviour : MonoBehaviour
{
	/// <summary>
	/// Seconds, shared by every request and read when each timeout starts, so a change only affects
	/// later requests.
	/// </summary>
	public static float TimeoutDelay = 8f;
	
	public void StartRequest(string url, WWWForm form, Action<bool, string> completionHandler)
	{
		StartCoroutine(MakeRequest(url, form, completionHandler));
	}
	
	public void StartRequest(string url, Action<bool, WWW> completionHandler)
	{
		StartCoroutine(MakeRequest(url, completionHandler));
	}
	
	public IEnumerator MakeRequest(string url, WWWForm form, Action<bool, string> completionHandler)
	{
		WWW request = new WWW(url, form);
		
		bool hasDisposed = false;
		StartCoroutine(CustomWWWTimeout(request, () => 
			{
				hasDisposed = true;
			}));
		
		yield return request;
		
		// The timeout flag is checked first, so a disposed request reports "Connection timed out"
		// and not its error text.
		if (hasDisposed)
			completionHandler.Invoke(false, "Connection timed out");
		else if (string.IsNullOrEmpty(request.error))
			completionHandler.Invoke(true, request.text);
		else
			completionHandler.Invoke(false, request.error);
		Destroy(gameObject);
	}
	
	public IEnumerator MakeRequest(string url, Action<bool, WWW> completionHandler)
	{
		WWW request = new WWW(url);
		bool hasDisposed = false;
		StartCoroutine(CustomWWWTimeout(request, () => 
			{
				hasDisposed = true;
			}));
		
		yield return request;
		
		// All three branches pass the same WWW; only the bool separates success from a timeout or
		// an error.
		if (hasDisposed)
			completionHandler.Invoke(false, request);
		else if (string.IsNullOrEmpty(request.error))
			completionHandler.Invoke(true, request);
		else
			completionHandler.Invoke(false, request);
		Destroy(gameObject);
	}
	
	private IEnumerator CustomWWWTimeout(WWW req, Action OnDispose)
	{
		yield return new WaitForSeconds(TimeoutDelay);
		// A request that finishes within the delay is left alone and never flagged.
		if (!req.isDone)
		{
			if (OnDispose != null)
				OnDispose.Invoke();
			req.Dispose();
		}
	}
}
