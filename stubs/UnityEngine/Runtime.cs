// Stand-in for the Unity engine: Time, Screen, Input, Touch and Application, driven by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time;

		public static float time => (float)s_Time;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// width, height and dpi, like Application.platform, can be set here, but in Unity they are
		/// read-only.
		/// </summary>
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 960;
		public static float dpi { get; set; } = 326;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The fullscreen flag is ignored here and the sizes change at once, but Unity applies
			// a new resolution when the current frame is finished.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input
	{
		internal static Touch[] s_Touches = new Touch[0];
		internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

		public static Touch[] touches => (Touch[])s_Touches.Clone();
		public static int touchCount => s_Touches.Length;
		public static Vector3 mousePosition => Player.MousePosition;

		public static Touch GetTouch(int index) => s_Touches[index];
		public static bool GetKeyDown(KeyCode key) => s_Keys.Contains(key);
	}

	public struct Touch
	{
		public Touch(int fingerId, TouchPhase phase, Vector2 position, Vector2 deltaPosition, float deltaTime, int tapCount)
		{
			this.fingerId = fingerId;
			this.phase = phase;
			this.position = position;
			this.deltaPosition = deltaPosition;
			this.deltaTime = deltaTime;
			this.tapCount = tapCount;
		}

		public int fingerId { get; }
		public TouchPhase phase { get; }
		public Vector2 position { get; }
		public Vector2 deltaPosition { get; }
		public float deltaTime { get; }
		public int tapCount { get; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName;

		public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable()
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static void OpenURL(string url)
		{
			Player.OpenedUrls.Add(url);
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit() => Player.QuitRequested = true;
	}
}
