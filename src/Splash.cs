/*
 * Waits waitTime seconds, then loads the scene at LoadingSceneNumber asynchronously while a slider
 * shows its progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{

    public int LoadingSceneNumber;
    public Slider sliderBar;
    public float waitTime = 1;

    void Start()
    {
        sliderBar.gameObject.SetActive(false);
        
        StartCoroutine(LoadNewScene(LoadingSceneNumber));
    }

    IEnumerator LoadNewScene(int sceneIndex)
    {
        yield return new WaitForSeconds(waitTime);
        sliderBar.gameObject.SetActive(true);

        AsyncOperation async = SceneManager.LoadSceneAsync(sceneIndex);

        while (!async.isDone)
        {

            // Load progress holds at 0.9 until scene activation, so dividing by 0.9 maps it onto 0
            // to 1; for example, 0.45 becomes 0.5.
            float progress = Mathf.Clamp01(async.progress / 0.9f);
            sliderBar.value = progress;
            yield return null;
        }
    }

}
