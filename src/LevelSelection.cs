/*
 * Drives the level select screen. Start opens buttons up to the saved "levelunlock" count. A level
 * button press stores the choice in lvl, in GameManager's statics and in the "temp" key, then
 * shows the next button after 0.8 s. next shows an ad according to the "adlvl" counter and loads
 * GamePlay through the loading screen.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelSelection : MonoBehaviour {
    public static int lvl;
     public GameObject[] lock_array;
    public GameObject[] btns;
    public Button next_btn;
    public Image Loading;
    public AudioSource btn_click;
    AdsShower ad;
    // Use this for initialization
    void Start () {
        AdsManager.ShowBC = false;
        Time.timeScale = 1;
        if (!PlayerPrefs.HasKey("adlvl"))
        {
            PlayerPrefs.SetInt("adlvl", 0);///ad count
            PlayerPrefs.Save();
        }
        ad = FindObjectOfType<AdsShower>();
        
        // With levelunlock 3, locks 0 to 2 are hidden and buttons 0 to 3 stay clickable, because
        // only indices above 3 are disabled.
        for (int i = 0; i <PlayerPrefs .GetInt ("levelunlock"); i++) {

            lock_array [i].gameObject.SetActive (false);
		}
        for (int i = 0; i < btns.Length; i++)
        {
            if (i > PlayerPrefs.GetInt("levelunlock"))
            {
                btns[i].gameObject.GetComponent<Button>().interactable =false ;
            }

        }
        next_btn.gameObject.SetActive(false);
    }



    // Update is called once per frame
    void Update()
    {
       
    }
    public void level(int number) {
        Debug.Log("lvl");
        btn_click.Play();
        lvl = number;
        GameManager.temp = number;

        PlayerPrefs.SetInt("temp", number);
        GameManager.lvl_no = number;
        
        // number indexes btns directly, so it must be a valid button index.
        btns[number].GetComponent<Animator>().SetTrigger("lvl");
        StartCoroutine(wait());

    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.8f);
        next_btn.gameObject.SetActive(true);
    }
    public void next()
    {
        btn_click.Play();
        // The first press only sets adlvl to 1, the second shows ShowCB and sets 2, and every
        // later press shows AdmobInter.
        if (PlayerPrefs.GetInt("adlvl") == 0)
        {
            PlayerPrefs.SetInt("adlvl", 1);

        }else if (PlayerPrefs.GetInt("adlvl") == 1)
        {
            ad.ShowCB();
            PlayerPrefs.SetInt("adlvl", 2);

        }else
        {
            ad.AdmobInter();

        }

        LoadingBarScript.LoadingSceneName = "GamePlay";
        Loading.gameObject.SetActive(true);
     }
    public void back()
    {
        btn_click.Play();
        ad.ShowUnity();
        SceneManager.LoadScene("MainMenu");
    }
}
