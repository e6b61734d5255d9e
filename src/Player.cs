/*
 * Tracks a vehicle's jump from a point trigger. Update measures the vertical distance from that
 * point, shows the climb in feet, and on the way down picks virtual cameras by distance band.
 * Ground contact ends the jump, spawns a particle, returns to the RCC camera and later asks the
 * GameManager for the next turn. Other triggers switch cameras or start slow motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;

public class Player : MonoBehaviour
{
    public GameObject point;
    public GameObject hieght_trigger;
    public GameObject rcc_cam;
    public GameObject cam;
    public GameObject particle;
    public GameObject rcc_canv;
    /// <summary>
    /// Per-level thresholds indexed by GameManager.lvl_no and compared with the peak distance in
    /// raw units, not in the feet shown.
    /// </summary>
    public int[] target_hieght;
    bool point_flag = false;
    bool cam_reset_150 = true;
    bool cam_reset_100 = true;
    bool cam_reset_50 = true;
    /// <summary>
    /// Peak distance of the current jump, because it is only updated while dis is not shrinking.
    /// </summary>
    float prev_dis;
    float dis;
    /// <summary>
    /// Entry 0 follows the climb, and entries 1 to 3 serve the 50-100, 100-150 and 150-200 bands on
    /// the way down, so four entries are needed.
    /// </summary>
    public GameObject[] vcam_arr;
    public Text ftshower;
    float x;
    float z;

    public float waittime;
    public float timeslow;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(point_flag == true)
        {
            // Zeroing x and z leaves only the vertical gap between the point and the player.
            dis = Vector3.Distance(new Vector3(0, point.transform.position.y, 0), new Vector3(0, transform.position.y, 0));
            // A distance equal to or larger than the stored peak counts as still climbing.
            if(prev_dis <= dis)
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                vcam_arr[0].gameObject.SetActive(true);
                CinemachineVirtualCamera[] children_compos = vcam_arr[0].gameObject.transform.GetComponentsInChildren<CinemachineVirtualCamera>();
                
                for (int i = 0; i < children_compos.Length; i++)
                {
                    children_compos[i].LookAt = this.transform;
                }

                prev_dis = dis;
                ftshower.gameObject.SetActive(true);
                // Truncates before multiplying by five, so a peak of 12.7 shows "60 ft".
                int height = (int)prev_dis;
                ftshower.text = (height * 5) + " ft";
            }
            else
            {
                rcc_canv.gameObject.GetComponent<RCC_DashboardInputs>().carController = null;
               
                // Falling back within 50 units ends tracking, and the jump adds to target_count
                // only if its peak met this level's threshold.
                if (dis < 50f)
                {
                    cam.SetActive(false);
                    rcc_cam.SetActive(true);
                    Time.timeScale = 1.5f;
                    for(int i=0; i<vcam_arr.Length; i++ )
                    {
                        vcam_arr[i].SetActive(false);
                    }
                    if(prev_dis >= target_hieght[GameManager.lvl_no])
                    {
                        GameManager.target_count++;
                    }
                    point_flag = false;
                   
                }
                else if(dis >= 50f && dis < 100f)
                {
                    // The cam_reset flags make each band's camera restart and time-scale reset run
                    // once per turn; they are set back to true on ground contact.
                    if(cam_reset_50 == true)
                    {
                        Time.timeScale = 1f;
                        cam.SetActive(false);
                        cam.SetActive(true);
                        cam_reset_50 = false;
                    }
                        // Runs every frame in this band and keeps cam at the band camera's
                        // position. At 200 units or more no band matches, and the cameras are left
                        // as they are.
                        vcam_arr[1].gameObject.SetActive(true);
                        cam.transform.position = vcam_arr[1].transform.position;
                        vcam_arr[1].gameObject.GetComponent<CinemachineVirtualCamera>().LookAt = this.transform;
                    
                    
                }
                else if (dis >= 100f && dis < 150f)
                {
                    if (cam_reset_100 == true)
                    {
                        Time.timeScale = 1f;
                        cam.SetActive(false);
                        cam.SetActive(true);
                        cam_reset_100 = false;
                    }
                    vcam_arr[2].gameObject.SetActive(true);
                    cam.transform.position = vcam_arr[2].transform.position;
                    vcam_arr[2].gameObject.GetComponent<CinemachineVirtualCamera>().LookAt = this.transform;
                    
                    
                }
                else if (dis >= 150f && dis < 200f)
                {
                    if (cam_reset_150 == true)
                    {
                        Time.timeScale = 1f;
                        cam.SetActive(false);
                        cam.SetActive(true);
                        cam_reset_150 = false;
                    }
                    vcam_arr[3].gameObject.SetActive(true);
                    cam.transform.position = vcam_arr[3].transform.position;
                    vcam_arr[3].gameObject.GetComponent<CinemachineVirtualCamera>().LookAt = this.transform;
                    
                }

                Debug.Log("dis" + prev_dis * 5);
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "point")
        {
            x = this.transform.position.x;
            z = this.transform.position.z;
            hieght_trigger.SetActive(false);
            /*For Getting Highest Point */
            point_flag = true;
            rcc_cam.SetActive(false);
            cam.SetActive(true);
        }

        if(col.gameObject.tag == "ground")
        {
            ftshower.gameObject.SetActive(false);
            rcc_canv.gameObject.GetComponent<RCC_DashboardInputs>().carController = null;
            particle.SetActive(true);
            // Puts the particle below the landing spot at a fixed height of -65 and makes the RCC
            // camera follow it instead of the car.
            particle.transform.position = new Vector3(transform.position.x, -65, transform.position.z);
            rcc_cam.gameObject.GetComponent<RCC_Camera>().playerCar = particle.transform;
            point_flag = false;
            // Undoes any speed-up or slow motion set during the jump.
            Time.timeScale = 1.0f;
            cam.SetActive(false);
            rcc_cam.SetActive(true);
            StartCoroutine(wait());
            // Re-arms the once-per-band camera restarts for the next jump.
            cam_reset_150 = true;
            cam_reset_100 = true;
            cam_reset_50 = true;
        }

        if(col.gameObject.tag == "cam_change")
        {
            cam.SetActive(false);
            rcc_cam.SetActive(true);
        }

        if(col.gameObject.tag == "time")
        {
            StartCoroutine(wait_time());
        }
    }

    /// <summary>
    /// Drops timeScale to timeslow, waits, then raises it in steps of 0.1 while it is below 0.5.
    /// WaitForSeconds counts scaled time, so slow motion stretches the real waits. For example,
    /// from a timeScale of 1 with timeslow 0.2 and waittime 2, t is 0.8 and the first wait is 1
    /// scaled second. Steps of about 0.2, 0.3 and 0.4 then last 1.25 scaled seconds each. The scale
    /// stays at the last step below 0.5, and with timeslow at 0.5 or more there are no steps.
    /// </summary>
    IEnumerator wait_time()
    {
        float t = Time.timeScale - timeslow;
        Time.timeScale = timeslow;
        yield return new WaitForSeconds(waittime / 2f);
        yield return new WaitForSeconds(0.1f);
        for (float i = Time.timeScale; i < 0.5f; i += 0.1f)
        {
            Time.timeScale = i;
            yield return new WaitForSeconds((waittime / 2f) / t);

        }

        yield break;
    }

    /// <summary>
    /// Waits five scaled seconds, then hides the particle, calls Next_Turn on the GameManager of
    /// the object tagged gm and deactivates this player.
    /// </summary>
    IEnumerator wait()
    {
        Debug.Log("call");
        yield return new WaitForSeconds(5f);
        particle.SetActive(false);
        GameObject gm = GameObject.FindGameObjectWithTag("gm");
        gm.gameObject.GetComponent<GameManager>().Next_Turn();
        this.gameObject.SetActive(false);
    }

}
