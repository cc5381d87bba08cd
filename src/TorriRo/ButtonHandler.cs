using UnityEngine;

namespace TorriRo {
	/*
	 * Public Class ButtonHandler
	 * This is the abstract class which handles the mouse down and up events passed from the button.
	 * Extend this class to use it.
	 */
	public abstract class ButtonHandler : MonoBehaviour {

		/*
		 * Public abstract MouseUp method.
		 */
		public abstract void MouseUp (string buttonName);


		/*
		 * Public virtual MouseDown method.
		 */
		public virtual void MouseDown (string buttonName) {
			
		}
	}
}
