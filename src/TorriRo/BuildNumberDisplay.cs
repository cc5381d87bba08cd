/*
 * Draws a build label in the top-left corner when ShowBuildNumber is set. At Start it reads the
 * label and a user name from the first two lines of a text file in the working directory, if that
 * file exists. It also scales the font to the screen height.
 */
using UnityEngine;
using System.IO;
using TorriRo.Extensions;

namespace TorriRo
{
	public class BuildNumberDisplay : MonoBehaviour {
		
		[SerializeField]
		public string BuildDisplayString = string.Empty;
		public bool ShowBuildNumber;
		public bool ShowUserSuffix;
		GUIStyle guiStyle;
		
		void Start () {
			guiStyle = new GUIStyle();
			guiStyle.normal.textColor = Color.white;
			// The font is 10 on a 480-pixel-high screen and scales in proportion, so 960 pixels
			// gives 20.
			guiStyle.fontSize = (int)(10f * (Screen.height / 480f));
			
			string filePath = "AVBuildNumber.txt";
			if (File.Exists(filePath)) {
				StreamReader reader = File.OpenText(filePath);
				if (reader != null) {
					SetBuildDisplayString(reader.ReadLine(), reader.ReadLine());
					reader.Close();
				}
			}
		}
		
		public void SetBuildDisplayString(string displayString, string username = "") {
			BuildDisplayString = displayString;
			// The user name is appended only when ShowUserSuffix is set.
			if (ShowUserSuffix)
				BuildDisplayString += " " + username;
		}
		
		void OnGUI()
		{
			if (ShowBuildNumber)
				GUI.Label(new Rect(10,10,200,20),BuildDisplayString, guiStyle);
		}
		
	}
}
