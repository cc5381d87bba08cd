/*
 * Names its GameObject at Start; SetResponder and OpenBox10 have empty bodies.
 */
using UnityEngine;

public class SendToFlashScript : MonoBehaviour
{
	public object responder;
	
	private void Start()
	{
		gameObject.name = "SendToFlashScript";
	}
	
	private void SetResponder(object o)
	{
	}
	
	public void OpenBox10()
	{
	}
}
