using UnityEngine;

/// <summary>
/// Keeps one music object alive across scenes; GameManager finds it by the "bgm" tag to change its
/// volume.
/// </summary>
public class BGM : MonoBehaviour {
     public static GameObject instance;
	// Use this for initialization
	void Start () {
        // A copy loaded with a later scene destroys itself, so the music is not doubled.
        if (instance == null)
        {
            instance = this.gameObject;
            DontDestroyOnLoad(instance);
        }
        else
            Destroy(this.gameObject);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
