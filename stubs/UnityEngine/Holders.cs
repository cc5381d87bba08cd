// Stand-in for the Unity engine: cameras, text, materials, textures, audio, renderers, animation and gizmos, plain holders of what is set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first enabled camera; Unity also requires the MainCamera tag.
		/// </summary>
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);
		public TransparencySortMode transparencySortMode { get; set; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always a new shader, even for an unknown name; Unity returns null then.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Shader shader { get; }
		public Texture mainTexture { get; set; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; }
		public int height { get; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public class Renderer : Component
	{
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		string m_Playing;

		public void AddClip(AnimationClip clip, string newName) => m_States[newName] = new AnimationState { clip = clip };
		public AnimationClip GetClip(string name) => this[name]?.clip;
		/// <summary>
		/// Stays true until another clip plays; Unity's turns false when the clip ends.
		/// </summary>
		public bool IsPlaying(string name) => m_Playing == name;
		public AnimationState this[string name] => m_States.GetValueOrDefault(name);

		public bool Play(string animation, PlayMode mode)
		{
			if (this[animation] == null)
				return false;
			m_Playing = animation;
			return true;
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;

		public float speed { get; set; } = 1;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationCurve
	{
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
