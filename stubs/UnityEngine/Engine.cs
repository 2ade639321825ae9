// Stand-in for Unity's engine services and built-in components that the scripts use: time, screen,
// log, levels, lights, particles, sound, GUI elements, gizmos and the inspector's attributes.
// The components only hold their state, and show it in ToString; nothing is drawn or heard.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 640;
		public static int height { get; private set; } = 480;

		/// <summary>
		/// The fullscreen argument is ignored here, while Unity switches fullscreen mode by it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogError(object message, Object context)
		{
			LogError(message + " (" + context.name + ")");
		}
	}

	public static class Application
	{
		public static int loadedLevel
		{
			get { return Player.loadedLevel; }
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Player.LoadLevel(name);
		}

		public static void LoadLevel(int index)
		{
			Player.LoadLevel(index);
		}

		public static void Quit()
		{
			Player.HasQuit = true;
		}
	}

	public class Light : Component
	{
		public Color color = Color.white;
		public float intensity = 1f;

		public override string ToString()
		{
			return "Light " + color + " intensity " + intensity.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// withChildren is ignored; in Unity, true also plays the child particle systems.
		/// </summary>
		public void Play(bool withChildren)
		{
			isPlaying = true;
		}

		public void Stop(bool withChildren)
		{
			isPlaying = false;
		}

		public override string ToString()
		{
			return "ParticleSystem " + (isPlaying ? "playing" : "stopped");
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public override string ToString()
		{
			return "AudioSource " + (isPlaying ? "playing" : "silent");
		}
	}

	public class GUIText : Component
	{
		public string text;
		public Vector2 pixelOffset;
		public int fontSize;

		public override string ToString()
		{
			return "GUIText \"" + text + "\" offset " + pixelOffset + " font " + fontSize;
		}
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Color color = Color.grey;

		public override string ToString()
		{
			return "GUITexture " + pixelInset + " " + color;
		}
	}

	/// <summary>
	/// Prints what it would draw in the editor's scene view.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
			Console.WriteLine("Gizmo sphere at " + center + " radius " + radius + " " + color);
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Console.WriteLine("Gizmo line " + from + " to " + to + " " + color);
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class Header : Attribute
	{
		public Header(string header)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here; Unity adds the required component when this one is added.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
