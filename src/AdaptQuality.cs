using UnityEngine;

/// <summary>
/// Chooses the quality in the player's place: kept across scene loads, it measures the frame rate
/// over Period seconds of unscaled time and steps the stored quality down below LowFps and up above
/// HighFps, then applies it.
/// </summary>
public class AdaptQuality : MonoBehaviour
{
		[Header("Frame Rate Marks")]
		public float LowFps = 25;
		public float HighFps = 50;
		public float Period = 2;

		int frames;
		float elapsed;

		void Awake ()
		{
				DontDestroyOnLoad (this.gameObject);
		}

		void Update ()
		{
				frames++;
				elapsed += Time.unscaledDeltaTime;
				if (elapsed < Period)
						return;

				float fps = frames / elapsed;
				frames = 0;
				elapsed = 0;

				// Quality is 1 (Low) to 3 (High), as MainMenu.SetQuality stores it.
				int quality = AppController.Instance.Quality;
				if (fps < LowFps && quality > 1)
						AppController.Instance.Quality = quality - 1;
				else if (fps > HighFps && quality < 3)
						AppController.Instance.Quality = quality + 1;
				else
						return;

				AppController.Instance.LoadQuality ();
		}
}
