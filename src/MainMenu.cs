/*
 * Runs the main menu. Start hides the volume sliders that are switched off, and when AutoAdapt is
 * set, it hides the quality buttons and spawns an AdaptQuality object if none exists. Play loads
 * build index 2 asynchronously behind the loading panel and fill bar. More and Rate open links
 * held by AppController. The quality buttons store the choice through AppController and grey out
 * the chosen one, and the sliders write straight to exposed AudioMixer parameters.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine;

public class MainMenu : MonoBehaviour
{

		[Header("Loading Options")]
		public GameObject Loading;
		public Slider loadingFillBar;

		[Space(5)][Header("Dialogues")]
		public GameObject optionsPanel;

		[Space(5)][Header("Audio Properties")]
		public AudioMixer mainMixer;
		public bool useMainSlider;
		public bool useMusicSlider;
		public bool useSfxSlider;


		[Space(5)][Header("Volune Sliders")]
		public GameObject MasterVolSlider;
		public GameObject MusicVolSlider;
		public GameObject SfxVolSlider;


		[Space(5)][Header("Quality Buttons")]
		public GameObject LowQualityBtn;
		public GameObject MediumQualityBtn;
		public GameObject HighQualityBtn;

		public bool AutoAdapt;
		public GameObject AdaptQualityObj;

		// Use this for initialization
		void Start ()
		{
        AdsManager.ShowBC = false;
        // ResetButtons reads AppController.Instance, so an AppController must already exist when
        // the menu starts.
        ResetButtons ();

				if (!useMainSlider)
						MasterVolSlider.SetActive (false);

				if (!useMusicSlider)
						MusicVolSlider.SetActive (false);

				if (!useSfxSlider)
						SfxVolSlider.SetActive (false);


				if (AutoAdapt) {
						LowQualityBtn.SetActive (false);
						MediumQualityBtn.SetActive (false);
						HighQualityBtn.SetActive (false);


						if (FindObjectOfType<AdaptQuality> () == null)
								Instantiate (AdaptQualityObj, transform.position, Quaternion.identity);

				}

		}

		public void Play ()
		{
				StartCoroutine (LoadNewScene (2));
		}

		public void More ()
		{
				Application.OpenURL (AppController.Instance.MoreGames);
		}

		public void Rate ()
		{
				Application.OpenURL (AppController.Instance.RateUs);
		}

		public void ShowOptions ()
		{
				optionsPanel.SetActive (true);
		}

		/// <summary>
		/// Slider values go to the mixer unchanged, so their range must match the units of the
		/// exposed parameter.
		/// </summary>
		public void SetMusicLevel (float musicLvl)
		{
				mainMixer.SetFloat ("musicVol", musicLvl);
		}

		public void SetSfxLevel (float sfxLevel)
		{
				mainMixer.SetFloat ("sfxVol", sfxLevel);
		}

		public void SetMasterLevel (float masterLevel)
		{
				mainMixer.SetFloat ("masterVol", masterLevel);
		}

		IEnumerator LoadNewScene (int sceneIndex)
		{
				if (Loading)
						Loading.SetActive (true);

				yield return new WaitForSeconds (0.5f);
				AsyncOperation async = SceneManager.LoadSceneAsync (sceneIndex);
				while (!async.isDone) {
						// Async progress stops at 0.9 until the scene activates, so dividing by
						// 0.9 maps 0.45 to 0.5 and 0.9 to a full bar.
						float progress = Mathf.Clamp01 (async.progress / 0.9f);
						if (loadingFillBar)
								loadingFillBar.value = progress;

						yield return null;
				}

		}

		/// <summary>
		/// Saves the choice, applies it at once through LoadQuality, then refreshes the button
		/// colours from the stored value.
		/// </summary>
		public void SetQuality (int i)
		{
				AppController.Instance.Quality = i;
				AppController.Instance.LoadQuality ();
				ResetButtons ();
		}

		void ResetButtons ()
		{
				// Choice 1 greys Low, 2 greys Medium, and any other value, including the default
				// 3, greys High, matching LoadQuality.
				int level = AppController.Instance.Quality;

				LowQualityBtn.GetComponent<Image> ().color = Color.white;
				MediumQualityBtn.GetComponent<Image> ().color = Color.white;
				HighQualityBtn.GetComponent<Image> ().color = Color.white;

				if (level == 1)
						LowQualityBtn.GetComponent<Image> ().color = Color.gray;
				else if (level == 2)
						MediumQualityBtn.GetComponent<Image> ().color = Color.gray;
				else
						HighQualityBtn.GetComponent<Image> ().color = Color.gray;
		}

}
