// Stand-in for UnityEngine's built-in components and services (camera, animation, audio, GUI, input, time,
// screen, preferences, application): only what the game's scripts and the example host call. No art or sound
// ships: textures and clips are named blank placeholders, and nothing is drawn or heard; the host reads what
// would be.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override Component Clone()
		{
			var copy = (Renderer)base.Clone();
			copy.material = new Material { mainTextureOffset = material.mainTextureOffset };
			return copy;
		}
	}

	public class Camera : Behaviour
	{
		// The first active camera in the scene.
		public static Camera main => Engine.components.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy);
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public string clip = "";
		public void Play() => isPlaying = true;
		public void Play(string name) { clip = name; isPlaying = true; }
		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1;
		public bool isPlaying;

		// The clip is blank, so only a looping source goes on playing.
		public void Play()
		{
			Engine.played.Add(clip?.name);
			isPlaying = loop;
		}
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		// In screen pixels from the bottom left.
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		public static Color color = Color.white;
		// Recorded for the host, with the colour's alpha.
		public static void DrawTexture(Rect position, Texture image) => Engine.drawn.Add((image?.name, color.a));
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host each frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1 / 60f;
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public static void SetFloat(string key, float value) => floats[key] = value;
		public static float GetFloat(string key) => floats.TryGetValue(key, out float v) ? v : 0;
	}

	public static class Application
	{
		// Recorded for the host, which ends the game.
		public static void Quit() => Engine.quit = true;
	}
}
