/*
 * Groups an audio clip, an audio source and a name.
 */
using UnityEngine.Audio;
using UnityEngine;

public class AudioInstance {

		public enum AudioType { Music, Sound };

		public AudioClip MusicClip;
		public AudioSource Source;
		public string Name;
}
