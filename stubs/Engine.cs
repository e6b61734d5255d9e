// Stand-in for the Unity engine (UnityEngine), part 3: its value types, static services and the
// plain components the scripts use. What happens beyond the screen (a quality level set, an
// address opened) is printed; PlayerPrefs lives in a plain text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) =>
			(float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1, 1);
		public static Color gray => new Color (0.5f, 0.5f, 0.5f, 1);
		public override string ToString () => $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Mathf
	{
		public static float Max (float a, float b) => Math.Max (a, b);
		public static float Pow (float f, float p) => (float)Math.Pow (f, p);
		public static float Clamp01 (float value) => Math.Clamp (value, 0f, 1f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static void InitState (int seed) => random = new System.Random (seed);

		/// <summary>The upper bound is left out.</summary>
		public static int Range (int minInclusive, int maxExclusive) => random.Next (minInclusive, maxExclusive);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public enum KeyCode { UpArrow }

	public static class Input
	{
		public static bool GetKey (KeyCode key) => Host.keys.Contains (key);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL (string url) => Console.WriteLine ("Open URL: " + url);
	}

	public static class QualitySettings
	{
		static int level;
		public static int GetQualityLevel () => level;

		/// <summary>
		/// applyExpensiveChanges is ignored here; in Unity it decides whether expensive changes
		/// such as anti-aliasing are applied.
		/// </summary>
		public static void SetQualityLevel (int index, bool applyExpensiveChanges = true)
		{
			level = index;
			Console.WriteLine ("Quality level: " + index);
		}
	}

	/// <summary>
	/// The keys live in one plain text file, a "key=value" line each, at the path that the
	/// environment variable PLAYERPREFS_FILE names (playerprefs.txt in the working folder without it).
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;
		static string Path => Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, int> Values => values ??= File.Exists (Path)
			? File.ReadAllLines (Path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out int v) ? v : defaultValue;
		public static void SetInt (string key, int value) => Values[key] = value;
		public static bool HasKey (string key) => Values.ContainsKey (key);
		public static void Save () => File.WriteAllLines (Path, Values.Select (p => p.Key + "=" + p.Value));
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class HideInInspector : Attribute { }

	public class SerializeField : Attribute { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>
		/// Plays nothing in this stub, unlike Unity's AudioSource.Play, which starts its clip.
		/// </summary>
		public void Play () { }
	}

	public class Material : Object
	{
		public Material (string name) => this.name = name;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	[Flags]
	public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionZ = 8, FreezeRotationY = 32, FreezeRotationZ = 64 }

	/// <summary>
	/// No physics runs in this stub: isKinematic, mass and constraints are only stored, whereas
	/// Unity's physics moves a non-kinematic body.
	/// </summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }

	public class Animator : Behaviour
	{
		/// <summary>
		/// Prints the trigger's name instead of setting an Animator parameter as Unity does.
		/// </summary>
		public void SetTrigger (string name) => Console.WriteLine (gameObject.name + " animates: " + name);
	}
}
