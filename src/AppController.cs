/*
 * Keeps one settings object alive across scene loads and exposes player progress and settings as
 * properties backed by PlayerPrefs. Every getter rereads its key with a default, and every setter
 * writes and saves at once, so the backing int fields only hold the last value read. Awake
 * registers the first copy in the static Instance and copies DefaultCoins into DC, which the Coins
 * getter uses as its default. LoadQuality turns the stored Quality choice into one of three
 * quality indices set in the inspector.
 */
using UnityEngine.UI;
using UnityEngine;

public class AppController : MonoBehaviour
{
		/// <summary>
		/// Links are set per platform, but Awake copies only the Android pair into RateUs and
		/// MoreGames, which MainMenu opens.
		/// </summary>
		[Space(5)][Header("Social Links")][Space(5)]
		public string RateUsAndroid;
		public string RateUsIphone;
		public string MoreGamesAndroid;
		public string MoreGamesIphone;

		[HideInInspector]
		public string RateUs;
		[HideInInspector]
		public string MoreGames;

		/// <summary>
		/// Default balance returned by the Coins getter while no "Coins" key exists; Awake copies
		/// it from DefaultCoins.
		/// </summary>
		public static int DC;
		static GameObject instance;
		public int DefaultCoins = 500;
		int coins;
		int highScore;
		int selectedLevel;
		int selectedVehicle;
		int selectedCharacter;
		int selectedWeapon;
		int unlockedLevels;
		int unlockedVehicles;
		int unlockedCharacters;

		[Space(5)]
		[Header("Quality Settings")]
		public int LowIndex = 1;
		public int MedIndex = 3;
		public int HighIndex = 5;

		int quality;

		int masterVol;
		int musicVol;
		int sfxVol;

		public static AppController Instance;

		void Awake()
		{
				// The first AppController keeps its GameObject through DontDestroyOnLoad; a copy
				// that comes with a reloaded scene destroys its own GameObject.
				if (instance == null)
				{
						instance = this.gameObject;
						Instance = instance.GetComponent<AppController>();
						DontDestroyOnLoad(instance);
				}
				else
						Destroy(this.gameObject);

				DC = DefaultCoins;

				MoreGames = MoreGamesAndroid;
				RateUs = RateUsAndroid;

		}

		/// <summary>
		/// A fresh install reads DC here, for example 500 when DefaultCoins keeps its default,
		/// until the first assignment stores a value.
		/// </summary>
		public int Coins
		{

				get
				{
						coins = PlayerPrefs.GetInt("Coins", DC);
						return coins;
				}
				set
				{
						PlayerPrefs.SetInt("Coins", value);
						PlayerPrefs.Save();
				}

		}

		public int HighScore
		{

				get
				{
						highScore = PlayerPrefs.GetInt("HighScore", 0);
						return highScore;
				}
				set
				{
						PlayerPrefs.SetInt("HighScore", value);
						PlayerPrefs.Save();
				}

		}

		public int SelectedVehicle
		{
				get
				{
						selectedVehicle = PlayerPrefs.GetInt("SelectedVehicle", 1);
						return selectedVehicle;
				}
				set
				{
						PlayerPrefs.SetInt("SelectedVehicle", value);
						PlayerPrefs.Save();
				}

		}

		public int SelectedCharacter
		{
				get
				{
						selectedCharacter = PlayerPrefs.GetInt("SelectedCharacter", 1);
						return selectedCharacter;
				}
				set
				{
						PlayerPrefs.SetInt("SelectedCharacter", value);
						PlayerPrefs.Save();
				}

		}

		public int SelectedWeapon
		{
				get
				{
						selectedWeapon = PlayerPrefs.GetInt("SelectedWeapon", 1);
						return selectedWeapon;
				}
				set
				{
						PlayerPrefs.SetInt("SelectedWeapon", value);
						PlayerPrefs.Save();
				}

		}

		public int SelectedLevel
		{
				get
				{
						selectedLevel = PlayerPrefs.GetInt("SelectedLevel", 1);
						return selectedLevel;
				}
				set
				{
						PlayerPrefs.SetInt("SelectedLevel", value);
						PlayerPrefs.Save();
				}

		}

		public int UnlockedLevels
		{
				get
				{
						unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 1);
						return unlockedLevels;
				}
				set
				{
						PlayerPrefs.SetInt("UnlockedLevels", value);
						PlayerPrefs.Save();
				}

		}

		/// <summary>
		/// Stored choice 1 means low, 2 medium and any other value high, so the default 3 leads to
		/// HighIndex in LoadQuality.
		/// </summary>
		public int Quality
		{
				get
				{
						quality = PlayerPrefs.GetInt("Quality", 3);
						return quality;
				}
				set
				{
						PlayerPrefs.SetInt("Quality", value);
						PlayerPrefs.Save();
				}

		}

		/// <summary>
		/// Reads the key directly instead of going through Quality, and takes the indices from
		/// Instance rather than from this object. Low uses SetQualityLevel's default
		/// applyExpensiveChanges, medium passes false and high passes true.
		/// </summary>
		public void LoadQuality()
		{

				quality = PlayerPrefs.GetInt("Quality", 3);

				if (quality == 1)
						QualitySettings.SetQualityLevel(Instance.LowIndex);
				else if (quality == 2)
						QualitySettings.SetQualityLevel(Instance.MedIndex, false);
				else
						QualitySettings.SetQualityLevel(Instance.HighIndex, true);

		}

		////////////  AUDIO SETTINGS // /////////////////

		public int MasterVol
		{
				// Volume values default to 0 while unset and are stored as whole numbers.
				get
				{
						masterVol = PlayerPrefs.GetInt("MasterVol", 0);
						return masterVol;
				}
				set
				{
						PlayerPrefs.SetInt("MasterVol", value);
						PlayerPrefs.Save();
				}

		}

		public int MusicVol
		{
				get
				{
						musicVol = PlayerPrefs.GetInt("MusicVol", 0);
						return musicVol;
				}
				set
				{
						PlayerPrefs.SetInt("MusicVol", value);
						PlayerPrefs.Save();
				}

		}

		public int SfxVol
		{
				get
				{
						sfxVol = PlayerPrefs.GetInt("SfxVol", 0);
						return sfxVol;
				}
				set
				{
						PlayerPrefs.SetInt("SfxVol", value);
						PlayerPrefs.Save();
				}

		}

}
