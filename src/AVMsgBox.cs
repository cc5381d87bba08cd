/*
 * A message box with "Yes"/"No" or "OK" buttons, drawn with the immediate-mode GUI; one at a time,
 * a box shown while another is open waits its turn.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AVMsgBox
{
	/// <summary>
	/// The box now drawn; null when no box is open.
	/// </summary>
	static Dialog m_Dialog;
	/// <summary>
	/// Boxes created while another is open, kept inactive and shown in the order they were asked
	/// for.
	/// </summary>
	static readonly Queue<Dialog> m_Waiting = new Queue<Dialog>();

	public static void Show(string title, string message)
	{
		Show(title, message, AVMsgBoxType.OK, null);
	}

	public static void Show(string title, string message, AVMsgBoxType type, AVMsgBoxHandler handler)
	{
		Dialog dialog = new GameObject("AVMsgBox").AddComponent<Dialog>();
		dialog.Title = title;
		dialog.Message = message;
		dialog.Type = type;
		dialog.Handler = handler;
		if (m_Dialog != null)
		{
			// Deactivating the waiting box stops its OnGUI, so only one box draws at a time.
			dialog.gameObject.SetActive(false);
			m_Waiting.Enqueue(dialog);
		}
		else
		{
			m_Dialog = dialog;
		}
	}

	public static bool IsShowingDialog()
	{
		return m_Dialog != null;
	}

	class Dialog : MonoBehaviour
	{
		public string Title;
		public string Message;
		public AVMsgBoxType Type;
		public AVMsgBoxHandler Handler;

		void OnGUI()
		{
			// Everything is laid out around the screen's middle: on a 320x480 screen y is 240, so
			// the title sits at 140 and the buttons at 280.
			float x = Screen.width / 2f, y = Screen.height / 2f;
			GUI.Label(new Rect(0f, y - 100f, Screen.width, 30f), Title);
			GUI.Label(new Rect(0f, y - 60f, Screen.width, 80f), Message);
			if (Type == AVMsgBoxType.YES_NO)
			{
				// else-if means a single OnGUI pass can report only one answer.
				if (GUI.Button(new Rect(x - 110f, y + 40f, 100f, 40f), "Yes"))
				{
					Close(AVMsgBoxResponse.YES);
				}
				else if (GUI.Button(new Rect(x + 10f, y + 40f, 100f, 40f), "No"))
				{
					Close(AVMsgBoxResponse.NO);
				}
			}
			else if (GUI.Button(new Rect(x - 50f, y + 40f, 100f, 40f), "OK"))
			{
				Close(AVMsgBoxResponse.OK);
			}
		}

		/// <summary>
		/// The next waiting box is activated before the handler runs, so a Show called from inside
		/// the handler queues behind it; Handler can still be read after Destroy because the engine
		/// destroys the object only at the end of the frame.
		/// </summary>
		void Close(AVMsgBoxResponse response)
		{
			Destroy(gameObject);
			m_Dialog = null;
			while (m_Dialog == null && m_Waiting.Count > 0)
			{
				m_Dialog = m_Waiting.Dequeue();
			}
			if (m_Dialog != null)
			{
				m_Dialog.gameObject.SetActive(true);
			}
			if (Handler != null)
			{
				Handler(response);
			}
		}
	}
}
