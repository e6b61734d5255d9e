// Stand-in for the Unity engine's modules that the scripts use: UI components (UnityEngine.UI),
// the audio mixer (UnityEngine.Audio) and scene loading (UnityEngine.SceneManagement). Host.cs
// does the loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		public float value;

		/// <summary>What the scene wires to a drag of the slider.</summary>
		public Action<float> onValueChanged;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.Audio
{
	/// <summary>A set of exposed float parameters; setting one prints it.</summary>
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> exposed = new Dictionary<string, float> ();

		public AudioMixer (params string[] exposedNames)
		{
			foreach (var n in exposedNames)
				exposed[n] = 0;
		}

		/// <summary>False for a name the mixer does not expose.</summary>
		public bool SetFloat (string name, float value)
		{
			if (!exposed.ContainsKey (name))
				return false;
			exposed[name] = value;
			Console.WriteLine ($"Mixer {name}: {value}");
			return true;
		}

		public bool GetFloat (string name, out float value) => exposed.TryGetValue (name, out value);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>A scene loads at the end of the frame; an asynchronous load takes a few frames.</summary>
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) => Host.Queue (sceneName).progress = 0.9f;
		public static AsyncOperation LoadSceneAsync (string sceneName) => Host.Queue (sceneName);
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) => Host.Queue (sceneBuildIndex);
	}
}
