/*
 * Each time it is enabled, moves this Cinemachine virtual camera to refpos and refrotation, then
 * aims it at the car whose turn it is. A non-empty follow or look string switches on Follow or
 * LookAt; GameManager.Start must have filled cars first.
 */
using UnityEngine;
using Cinemachine;

public class CamGetPlayer : MonoBehaviour {
    public string follow;
    public string look;

    public GameObject gFollowPoint;
    public GameObject gLookatPoint;

    CinemachineVirtualCamera vCam;
    public Vector3 refpos;
    public Vector3 refrotation;
    public static GameObject[] cars;
    // Use this for initialization
    void OnEnable () {
        
        
        vCam = GetComponent<CinemachineVirtualCamera>();
        
        vCam.gameObject.transform.position = refpos;
        
        transform.rotation = Quaternion.Euler(refrotation.x, refrotation.y, refrotation.z);
        

        if (follow != string.Empty)
        {
            gFollowPoint = GameObject.FindGameObjectWithTag(follow);
            // car_no is the slot chosen by GameManager.Next_Turn, 0 to 4, not an index into
            // GameManager.Cars.
            vCam.Follow = cars[GameManager.car_no].gameObject.transform;
            
        }
        if (look != string.Empty)
        {
            gLookatPoint = GameObject.FindGameObjectWithTag(look);
            vCam.LookAt = cars[GameManager.car_no].gameObject.transform;
            
        }
    }
	
	// Update is called once per frame
	void FixedUpdate () {
		
	}
}
