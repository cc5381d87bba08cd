/*
 * Turns the object toward the main camera every frame, for flat billboard sprites.
 */
using UnityEngine;

namespace TorriRo
{
	public class BillboardPlane : MonoBehaviour {
		
		public Transform CameraTransform;
		
		public Transform m_Transform;
		
		//is the sprite rotated? used when rotated a billboard tree for performance.
		public bool rotated = true;
		
		void Start () {
			CameraTransform = Camera.main.transform;
			m_Transform = gameObject.transform;
		}
		
		void Update () {
			// Aims at the camera, then adds a fixed 90 degree turn about local X, or about local Z
			// when rotated is false.
			m_Transform.LookAt(CameraTransform.position);
			if (rotated){
				m_Transform.Rotate(90,0,0);
			}else{
				m_Transform.Rotate(0,0,90);
			}
	 	}
	}

}
