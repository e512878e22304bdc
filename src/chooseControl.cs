/*
 * Stores the chosen control scheme as "Controller" (0 steer, 1 buttons, 2 accelerometer, 3
 * joystick) and opens the mode screen; back shows an ad and returns to car selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class chooseControl : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	public void clickSound(){
		
		int soundInt=PlayerPrefs.GetInt("sound2");
		if(soundInt!=1){
			GameObject SoundObj=GameObject.Find("forSound");
			BGSound sound=SoundObj.GetComponent<BGSound>();
			sound.BTEffect();			
		}
	}
	
	public void backClick(){
		
		clickSound();
		// The ad is shown only when a "forAdd" object exists in the scene.
		GameObject ad = GameObject.Find ("forAdd");
		if(ad){
			GoogleMobileAdsDemoScript adShow = ad.GetComponent<GoogleMobileAdsDemoScript>();
			adShow.showI();
		}
		Application.LoadLevel("chooseCar");

		
	}

	public  void steerClick(){
		PlayerPrefs.SetInt("Controller",0);
		clickSound();
		Application.LoadLevel("chooseMode");
	}

	public void buttonClick(){
		clickSound();
		PlayerPrefs.SetInt("Controller",1);
		Application.LoadLevel("chooseMode");
		}

		public  void accelClick(){
		clickSound();
		PlayerPrefs.SetInt("Controller",2);
		Application.LoadLevel("chooseMode");
		}

			public  void joystickClick(){
		clickSound();
		PlayerPrefs.SetInt("Controller",3);
		Application.LoadLevel("chooseMode");
		}

}
