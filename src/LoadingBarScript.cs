/*
 * Loads the scene named in the static LoadingSceneName asynchronously as soon as its first Update
 * runs. While loading, it shows three text dots one by one, 0.2 s apart, then clears them and
 * starts again. The name must be set before this object becomes active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadingBarScript : MonoBehaviour
{
    bool loadScene = false;
    // Choose your level scene
    public static string LoadingSceneName;
    public Text loading_dot1;
    public Text loading_dot2;
    public Text loading_dot3;
    bool startDots=true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (loadScene == false)
        {
           
            // Setting the flag before starting the coroutine makes the load start only once per
            // component.
            loadScene = true;
            StartCoroutine(LoadNewScene(LoadingSceneName));
        }
	}
   
    IEnumerator LoadNewScene(string sceneName)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName); // start level scene
       
        while (!async.isDone)
        {
            if (startDots)
            {
                // startDots allows only one dot loop; dot keeps the loop going by restarting
                // itself by name.
                StartCoroutine("dot");
                startDots = false;
            }
           
            float progress = Mathf.Clamp01(async.progress / 0.9f); // progress the loading UI advance
            yield return null;
        } 
    }
    IEnumerator dot()
    {
        loading_dot1.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        loading_dot2.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        loading_dot3.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        loading_dot1.gameObject.SetActive(false);
        
        loading_dot2.gameObject.SetActive(false);
        
        loading_dot3.gameObject.SetActive(false);
        StartCoroutine("dot");
    }
}
