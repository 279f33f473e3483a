// Stand-in for the Unity engine, not Unity: time, input, logging, scene loading, and the
// render, audio and UI parts, which only keep what they are given so that a run can be read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// deltaTime is a fixed 1/24 second in this stub, while in Unity it changes from frame to
	/// frame.
	/// </summary>
	public static class Time
	{
		public static float time, deltaTime = 1f / 24;
	}

	public enum KeyCode { Space, S, J, LeftShift }

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
		public bool flipX;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Texture : Object { }

	public class RenderTexture : Texture
	{
		public int width, height, depth;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class Shader : Object
	{
		static Dictionary<string, Texture> globals = new Dictionary<string, Texture>();
		public static void SetGlobalTexture(string name, Texture value) => globals[name] = value;
		public static Texture GetGlobalTexture(string name) => globals.TryGetValue(name, out Texture t) ? t : null;
	}

	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public void SetColor(string name, Color value) => values[name] = value;
		public void SetFloat(string name, float value) => values[name] = value;
		public Color GetColor(string name) => (Color)values[name];
		public float GetFloat(string name) => (float)values[name];
	}

	public static class Graphics
	{
		public static Material blitMaterial;
		/// <summary>
		/// Only records the material and draws nothing, whereas Unity renders the source into the
		/// destination through the material's shader.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest, Material mat) => blitMaterial = mat;
	}
}

namespace UnityEngine.UI
{
	public class Scrollbar : Component
	{
		public float size;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Only stores the scene name in Host.loading, whereas Unity loads the named scene.
		/// </summary>
		public static void LoadScene(string sceneName) => Host.loading = sceneName;
	}
}
