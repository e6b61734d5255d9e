/*
 * Runs a five-car jump challenge. Start places five distinct random cars on the start positions
 * and shows the target text. Each Next_Turn call, for example from ok, hands control to a car not
 * yet used and raises its top speed and lowers its mass by level. After the fifth turn, the static
 * target_count decides between the game-over panel and completelvl, which saves stars and moves
 * the level on. The statics lvl_no, temp and car_no, LevelSelection.lvl and the "levelunlock",
 * "temp" and "lvlstar" keys carry level state between scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject[] Cars;
    public GameObject[] stars;
    public GameObject[] positions;
    public GameObject[] lastlvlstars;
    public int[] points;
    public GameObject rcc_cam;
    public GameObject temp_cam_pos;
    public GameObject hieght_trigger;
    int rand_num, turn_count, score;
    public static int lvl_no;
    public static int temp;
    public static int car_no;
    public Text starttext;
    public AudioSource button_click;
    public RCC_DashboardInputs rcc_canv;
    public RCC_FixedCamera fix_cam;
    private List<int> played_slots = new List<int>();
    private List<int> temp_num1 = new List<int>();
    private List<int> picked_cars = new List<int>();
    AdsShower ad;
    public GameObject cm;

    public GameObject Loading;

    public GameObject cam;
    public GameObject box_lvlCom;
    public GameObject box_pause;
    public GameObject box_gameover;
    public GameObject lastlvl_box;
    public GameObject startbox;

    // Use this for initialization

    void Start()
    {
        AdsManager.ShowBC = true;
        ad = FindObjectOfType<AdsShower>();

        // target_count is static, so without this reset the previous round's count would carry
        // into the new scene.
        turn_count = 0;
        target_count = 0;
        // Picks 5 distinct indices out of 10 cars and places them at positions 0 to 4; Cars needs
        // 10 entries and positions 5.
        // CamGetPlayer.cars holds them by slot, so cars[car_no] is the car whose turn it is.
        CamGetPlayer.cars = new GameObject[5];
        for (int j = 0; j < 5; j++)
        {
            int temp_rand1 = -1;
            while (temp_rand1 == -1)
            {
                // Random.Range with ints excludes the upper bound, so each draw is 0 to 9.
                temp_rand1 = Random.Range(0, 10);

                if (!picked_cars.Contains(temp_rand1))
                {
                    picked_cars.Add(temp_rand1);
                }
                else
                {
                    temp_rand1 = -1;
                }
            }
            Cars[temp_rand1].gameObject.SetActive(true);
            Cars[temp_rand1].transform.position = positions[j].transform.position;
            CamGetPlayer.cars[j] = Cars[temp_rand1];
        }
        spawn();
    }

    // Update is called once per frame
    void Update()
    {
        // While the key is held, a new coroutine starts every frame, and each one clears
        // isKinematic on the current car 2.5 s later.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            StartCoroutine(kin_wait());
        }

    }
    void spawn()
    {
        // Playing at or beyond the unlock count reads the level from LevelSelection.lvl; a lower
        // level reads the "temp" key written by LevelSelection.level. Either way the target is
        // points[level] * 5 ft, so points[2] = 8 shows 40 ft.
        if (LevelSelection.lvl >= PlayerPrefs.GetInt("levelunlock"))
        {

            startbox.SetActive(true);
            starttext.text = "Jump Upto " + points[LevelSelection.lvl] * 5 + " ft With Minimum 3 Vehicles to Complete The Challenge";
            Debug.Log(LevelSelection.lvl);
            lvl_no = LevelSelection.lvl;

        }
        else
        {
            Debug.Log("temp" + PlayerPrefs.GetInt("temp"));
            startbox.SetActive(true);
            starttext.text = "Jump Upto " + points[PlayerPrefs.GetInt("temp")] * 5 + " ft With Minimum 3 Vehicles to Complete The Challenge";
            lvl_no = PlayerPrefs.GetInt("temp");

        }
    }

    /// <summary>
    /// Calls 1 to 5 each take an unused slot 0 to 4 recorded in played_slots, and the sixth call
    /// ends the round. played_slots is never cleared here, so a call after that would not pick a
    /// slot again.
    /// </summary>
    public void Next_Turn()
    {
        turn_count++;
        Debug.Log("count" + turn_count);
        int temp_rand = -1;

        if (turn_count <= 5)
        {

            while (temp_rand == -1)
            {
                temp_rand = Random.Range(0, 5);

                if (!played_slots.Contains(temp_rand))
                {

                    played_slots.Add(temp_rand);
                }
                else
                {
                    temp_rand = -1;
                }
            }
            rand_num = temp_rand;
            car_no = temp_rand;
            // From the second turn on, the Cinemachine camera is turned toward the new car through
            // ok1 and cam is switched on; the first turn skips this.
            if (turn_count > 1)
            {
                ok1();
                cam.SetActive(true);
            }

            Debug.Log(rand_num);

            // rand_num indexes picked_cars, not Cars directly, which maps a slot to the real car
            // index.
            Cars[picked_cars[rand_num]].gameObject.GetComponent<Player>().enabled = true;




            // The RCC camera jumps to the fixed temp_cam_pos pose before it takes the new car as
            // playerCar.
            rcc_cam.transform.position = temp_cam_pos.gameObject.transform.position;
            rcc_cam.transform.rotation = temp_cam_pos.gameObject.transform.rotation;
            rcc_cam.gameObject.GetComponent<RCC_Camera>().playerCar = Cars[picked_cars[rand_num]].transform;
            fix_cam.currentCar = Cars[picked_cars[rand_num]].transform;
            // Tuning scales with the level: at lvl_no 2, maxspeed rises by 30 and mass drops by
            // 45. Slots are not replayed within a round, so each car is tuned once per scene.
            Cars[picked_cars[rand_num]].gameObject.GetComponent<RCC_CarControllerV3>().maxspeed += 10 * (lvl_no + 1);

            Cars[picked_cars[rand_num]].gameObject.GetComponent<Rigidbody>().mass -= 15 * (lvl_no + 1);

            Cars[picked_cars[rand_num]].gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
            rcc_canv.GetVehicle(Cars[picked_cars[rand_num]].gameObject.GetComponent<RCC_CarControllerV3>());
            hieght_trigger.SetActive(true);

        }
        else
        {
            // Three or more targets reached across the five cars counts as a win; fewer shows the
            // game-over panel.
            if (target_count >= 3)
            {
				// The stored stars change only when the stars won (target_count - 2) exceed the saved value.
				if(target_count-2>PlayerPrefs.GetInt ("lvlstar"+lvl_no)){
					// 5 targets give 3 stars, 4 give 2 and 3 give 1. With target_count 4 and 1
					// star saved, 2 is stored; with 2 already saved, nothing changes.
					if(target_count==5){
						Debug.Log ("5");
						PlayerPrefs.SetInt ("lvlstar"+lvl_no,3);
					}else if(target_count==4){
						PlayerPrefs.SetInt ("lvlstar"+lvl_no,2);
						Debug.Log ("4");
					}else{
						PlayerPrefs.SetInt ("lvlstar"+lvl_no,1);
						Debug.Log ("3");
					}
				}
                completelvl();
            }
            else
            {
                box_gameover.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Acts on the current turn's car; before the first Next_Turn, rand_num is 0, which means
    /// picked_cars[0].
    /// </summary>
    public void rcar()
    {
        Cars[picked_cars[rand_num]].gameObject.GetComponent<RCC_CarControllerV3>().rCar();
    }
    public void kinematic()
    {
        StartCoroutine(kin_wait());
    }

    /// <summary>
    /// Runs 2.5 s after the call; ok makes all five cars kinematic, so this frees only the active
    /// car for physics.
    /// </summary>
    IEnumerator kin_wait()
    {
        yield return new WaitForSeconds(2.5f);
        Cars[picked_cars[rand_num]].gameObject.GetComponent<Rigidbody>().isKinematic = false;

    }

    public static int target_count = 0;
    /// <summary>
    /// Lights stars by the saved rating of lvl_no: 3 lights every star, 2 all but the last, and any
    /// other value only stars[0].
    /// </summary>
    public void completelvl()
    {
        if (PlayerPrefs.GetInt("lvlstar"+lvl_no) == 3)
        {
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].gameObject.SetActive(true);
            }

        }
        else if (PlayerPrefs.GetInt("lvlstar"+lvl_no) == 2)
        {
            for (int i = 0; i < stars.Length - 1; i++)
            {
                stars[i].gameObject.SetActive(true);
            }
        }
        else
        {
            stars[0].gameObject.SetActive(true);
        }
        // On the newest unlocked level, levelunlock goes up by one for levels up to 9 and
        // LevelSelection.lvl follows it, so levelunlock 4 at lvl 4 becomes 5. Replays of lower
        // levels instead step the "temp" key and LevelSelection.lvl up by one, reaching at most
        // 10.
        if (LevelSelection.lvl >= PlayerPrefs.GetInt("levelunlock") && 10 >= PlayerPrefs.GetInt("levelunlock"))
        {
            if (LevelSelection.lvl <= 9)
            {
                LevelSelection.lvl = PlayerPrefs.GetInt("levelunlock") + 1;
                PlayerPrefs.SetInt("levelunlock", LevelSelection.lvl);
                PlayerPrefs.Save();

            }

        }
        else if (PlayerPrefs.GetInt("temp") <= 9)
        {
            temp = PlayerPrefs.GetInt("temp") + 1;
            PlayerPrefs.SetInt("temp", temp);
            LevelSelection.lvl = temp;

        }
        // Reaching level 10 either way shows the last-level panel instead of the level-complete
        // box, sets LevelSelection.lvl and levelunlock to the saved levelunlock minus one, and
        // lights the stars again.
        if (LevelSelection.lvl == 10 || temp == 10)
        {

            lastlvl_box.gameObject.SetActive(true);
            LevelSelection.lvl = PlayerPrefs.GetInt("levelunlock") - 1;
            PlayerPrefs.SetInt("levelunlock", LevelSelection.lvl);
            if (PlayerPrefs.GetInt("lvlstar"+lvl_no) == 3)
            {
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].gameObject.SetActive(true);
                }

            }
            else if (PlayerPrefs.GetInt("lvlstar"+lvl_no) == 2)
            {
                for (int i = 0; i < stars.Length - 1; i++)
                {
                    stars[i].gameObject.SetActive(true);
                }
            }
            else
            {
                stars[0].gameObject.SetActive(true);
            }
        }
        else
        {
            box_lvlCom.gameObject.SetActive(true);

        }
    }

    public void NextLevel()
    {
        button_click.Play();
        // Time scale goes back to 1 because pause sets it to 0 and the loading dots wait in scaled
        // time.
        Time.timeScale = 1.0f;
        // Random.Range(0, 3) returns 1 one time in three, which shows ShowCB; otherwise AdmobInter
        // runs.
        int ad_rand = Random.Range(0, 3);
        if (ad_rand == 1)
        {
            ad.ShowCB();
        }
        else
        {
            ad.AdmobInter();
        }
        // LoadingBarScript reads this static name when its first Update runs, so it is set before
        // Loading is activated.
        LoadingBarScript.LoadingSceneName = "GamePlay";
        Loading.gameObject.SetActive(true);
    }

    public void pause()
    {
        button_click.Play();
        box_pause.gameObject.SetActive(true);
        // Pause drops the object tagged "bgm" to 0.2 volume; resume and home set it back to 1.
        if (GameObject.FindGameObjectWithTag("bgm"))
        {
            GameObject.FindGameObjectWithTag("bgm").GetComponent<AudioSource>().volume = 0.2f;

        }

        Time.timeScale = 0;
    }

    public void home()
    {
        button_click.Play();
        Time.timeScale = 1.0f;
        ad.ShowUnity();
        if (GameObject.FindGameObjectWithTag("bgm"))
        {
            GameObject.FindGameObjectWithTag("bgm").GetComponent<AudioSource>().volume = 1f;

        }
        LoadingBarScript.LoadingSceneName = "MainMenu";
        Loading.gameObject.SetActive(true);
    }
    public void resume()
    {
        button_click.Play();
        if (GameObject.FindGameObjectWithTag("bgm"))
        {
            GameObject.FindGameObjectWithTag("bgm").GetComponent<AudioSource>().volume = 1f;

        }
        Time.timeScale = 1.0f;
        box_pause.gameObject.SetActive(false);
    }
    public void restart()
    {
        button_click.Play();
        Time.timeScale = 1.0f;
        box_gameover.gameObject.SetActive(false);
        box_pause.gameObject.SetActive(false);
        ad.AdmobInter();
        LoadingBarScript.LoadingSceneName = "GamePlay";
        Loading.gameObject.SetActive(true);
    }

    /// <summary>
    /// Moves the level state back one step so GamePlay reloads the level just finished, since
    /// completelvl already moved it on. If the newest level was 4, completelvl set lvl to 5, and
    /// here lvl 5 becomes 4 and is saved as "temp". For replays, temp steps back unless it is
    /// already 0.
    /// </summary>
    public void restart_lvlcomp()
    {
        button_click.Play();
        Time.timeScale = 1.0f;
        if (LevelSelection.lvl >= PlayerPrefs.GetInt("levelunlock"))
        {
            LevelSelection.lvl--;
            temp = LevelSelection.lvl;
            PlayerPrefs.SetInt("temp", temp);
            lvl_no = temp;


        }
        else
        {
            if (temp == 0)
            {
                PlayerPrefs.SetInt("temp", temp);
                lvl_no = PlayerPrefs.GetInt("temp");


            }
            else
            {

                temp--;

                PlayerPrefs.SetInt("temp", temp);
                LevelSelection.lvl = temp;
                lvl_no = temp;
            }
        }
        int ad_rand = Random.Range(0, 3);
        if (ad_rand == 1)
        {
            ad.ShowCB();
        }
        else
        {
            ad.AdmobInter();
        }
        LoadingBarScript.LoadingSceneName = "GamePlay";
        Loading.gameObject.SetActive(true);
        box_lvlCom.gameObject.SetActive(false);
    }

    /// <summary>
    /// Next_Turn runs first so that rand_num names the new car before the Cinemachine camera is
    /// aimed at it. Its priority rises by one on each call. All five cars then become kinematic
    /// until kin_wait frees the active one, and cam_wait drops Follow after 1 s so the camera stays
    /// put but keeps looking.
    /// </summary>
    public void ok()
    {
        Next_Turn();
        rcc_cam.SetActive(false);

        cm.gameObject.GetComponent<Cinemachine.CinemachineVirtualCamera>().Priority++;
        cm.gameObject.GetComponent<Cinemachine.CinemachineVirtualCamera>().LookAt = Cars[picked_cars[rand_num]].transform;
        cm.gameObject.GetComponent<Cinemachine.CinemachineVirtualCamera>().Follow = Cars[picked_cars[rand_num]].transform;
        StartCoroutine(cam_wait());
        for (int i = 0; i < 5; i++)
        {
            Cars[picked_cars[i]].gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }

    }
    IEnumerator cam_wait()
    {
        yield return new WaitForSeconds(1);
        cm.gameObject.GetComponent<Cinemachine.CinemachineVirtualCamera>().Follow = null;
    }
    /// <summary>
    /// Same camera handover as ok but without Follow; Next_Turn calls it from the second turn,
    /// after rand_num is updated.
    /// </summary>
    public void ok1()
    {
        rcc_cam.SetActive(false);
        cm.gameObject.GetComponent<Cinemachine.CinemachineVirtualCamera>().Priority++;
        cm.gameObject.GetComponent<Cinemachine.CinemachineVirtualCamera>().LookAt = Cars[picked_cars[rand_num]].transform;
    }
}
