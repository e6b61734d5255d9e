using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the list of AudioInstance entries set in the inspector.
/// </summary>
public class AudioManager : MonoBehaviour {

		public List<AudioInstance> audioInstances;


		// Use this for initialization
		void Start () {

		}

		// Update is called once per frame
		void Update () {

		}
}
