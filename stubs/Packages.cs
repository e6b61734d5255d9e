// Stand-ins for the packages and assets the scripts use that cannot be had here: the Cinemachine
// camera package, the Realistic Car Controller asset (vehicle physics, its cameras and
// dashboard), and the ad services (Chartboost, AdMob, Unity Ads), which show no ad: each call
// prints which ad it would show.
using System;
using UnityEngine;

namespace Cinemachine
{
	public class CinemachineVirtualCamera : MonoBehaviour
	{
		public Transform Follow;
		public Transform LookAt;
		public int Priority = 10;
	}
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float maxspeed = 200;
	public bool canControl = true;

	/// <summary>Puts the car back on its wheels, keeping its heading.</summary>
	public void rCar ()
	{
		transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y, 0);
		Debug.Log (gameObject.name + " is back on its wheels");
	}
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_FixedCamera : MonoBehaviour
{
	public Transform currentCar;
}

public class RCC_DashboardInputs : MonoBehaviour
{
	public RCC_CarControllerV3 carController;
	public void GetVehicle (RCC_CarControllerV3 vehicle) => carController = vehicle;
}

public class AdsShower : MonoBehaviour
{
	public void ShowCB () => Debug.Log ("Ad: Chartboost interstitial");
	public void AdmobInter () => Debug.Log ("Ad: AdMob interstitial");
	public void ShowUnity () => Debug.Log ("Ad: Unity ad");
}

public static class AdsManager
{
	/// <summary>The banner: on in a level, off in the menus.</summary>
	public static bool ShowBC;
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
