/*
 * Base behaviour that runs OnInit once, from Awake with Start as a guarded repeat, and calls
 * OnUpdate each frame only after that.
 */
using UnityEngine;

public class AVBehaviour : MonoBehaviour {

	protected bool _HasInit = false;
	
	void Awake () {
		StartInit();
	}
	
	void Start () {
		StartInit();
	}
	
	void Update () {
		if (_HasInit)
			OnUpdate();
	}
	
	void StartInit()
	{
		if (!_HasInit)
		{
			OnInit();
			_HasInit = true;
		}
	}
	protected virtual void OnInit(){}
	protected virtual void OnUpdate(){}
}
