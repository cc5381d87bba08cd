/*
 * At Start, sets the attached camera to sort transparent objects orthographically.
 */
using UnityEngine;

namespace TorriRo
{

	[RequireComponent(typeof(Camera))]
	public class CameraOrthoTransparencySort : MonoBehaviour
	{
		void Start ()
		{
			camera.transparencySortMode = TransparencySortMode.Orthographic;
		}
	}

}
