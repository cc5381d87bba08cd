// Not a Unity API: the host's side of the engine stand-in (frames, input, recorded output).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		static readonly List<Touch> s_NextTouches = new List<Touch>();
		static readonly List<KeyCode> s_NextKeys = new List<KeyCode>();
		static readonly List<string> s_NextClicks = new List<string>();
		internal static readonly List<string> s_Clicks = new List<string>();

		public static Vector3 MousePosition { get; set; }
		public static List<string> GuiTexts { get; } = new List<string>();
		public static List<string> OpenedUrls { get; } = new List<string>();
		public static bool QuitRequested { get; internal set; }

		public static void Touch(params Touch[] touches) => s_NextTouches.AddRange(touches);
		public static void PressKey(KeyCode key) => s_NextKeys.Add(key);
		public static void Click(string caption) => s_NextClicks.Add(caption);

		static MonoBehaviour[] Live() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();

		static void Send(string message)
		{
			foreach (var b in Live())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					b.Send(message);
		}

		public static void Frame(float deltaTime)
		{
			Input.s_Touches = s_NextTouches.ToArray();
			Input.s_Keys.UnionWith(s_NextKeys);
			s_Clicks.AddRange(s_NextClicks);
			s_NextTouches.Clear();
			s_NextKeys.Clear();
			s_NextClicks.Clear();
			Time.frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.s_Time += Time.deltaTime;
			for (MonoBehaviour[] due; (due = Live().Where(b => !b.started).ToArray()).Length > 0;)
				foreach (var b in due)
					if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
						b.DoStart();
			Send("Update");
			Send("LateUpdate");
			// Coroutines resume after LateUpdate here, but Unity resumes a coroutine that waits
			// one frame after Update and before LateUpdate.
			Coroutine.ResumeAll();
			GuiTexts.Clear();
			// OnGUI runs once per frame here, but Unity calls it once per GUI event, several times
			// a frame.
			Send("OnGUI");
			Input.s_Touches = new Touch[0];
			Input.s_Keys.Clear();
			s_Clicks.Clear();
		}

		// Counts the host's own seconds, so a time scale of 0 cannot stall it.
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			for (double t = 0; t < seconds - 1e-4; t += deltaTime)
				Frame(deltaTime);
		}

		public static void Pause(bool paused)
		{
			foreach (var b in Live())
				b.Send("OnApplicationPause", paused);
		}

		public static void Reset()
		{
			foreach (var g in GameObject.All.ToArray())
				Object.Destroy(g);
			Coroutine.All.Clear();
			Time.s_Time = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			s_NextTouches.Clear();
			s_NextKeys.Clear();
			s_NextClicks.Clear();
			s_Clicks.Clear();
			Input.s_Touches = new Touch[0];
			Input.s_Keys.Clear();
			MousePosition = Vector3.zero;
			GuiTexts.Clear();
			OpenedUrls.Clear();
			QuitRequested = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.SetResolution(640, 960, true);
			Screen.dpi = 326;
			PlayerPrefs.Reset();
		}
	}
}
