/*
 * Hides both banners on a forAdd object if one exists, then loads chooseCar for saved PlayScene 1
 * or the roller coaster scene for 2; other values load nothing.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject adGameObject = GameObject.Find ("forAdd");
		if (adGameObject) {
			GoogleMobileAdsDemoScript demoScriptInstance = adGameObject.GetComponent<GoogleMobileAdsDemoScript> ();
			demoScriptInstance.HideBannerAds ();
			demoScriptInstance.HideBannerTop ();
		}

		int scenenumber = PlayerPrefs.GetInt ("PlayScene");
		if (scenenumber == 1) {
			Application.LoadLevel ("chooseCar");
		} else if (scenenumber == 2) {
			Application.LoadLevel ("roller coaster_snow");
		}

	
	}

}
