using UnityEngine;

/// <summary>
/// Gives the renderer one of the first five materials at random.
/// </summary>
public class ChangeMaterial : MonoBehaviour {
    public Material[] materials;
	// Use this for initialization
	void Start () {
        // The upper bound is exclusive, so indices 0 to 4 are drawn; materials needs at least five
        // entries.
        int rand_num = Random.Range(0, 5);
        GetComponent<Renderer>().material = materials[rand_num];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
