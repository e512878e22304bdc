/*
 * Runs one driving session: on Start it resets the HUD canvases, finds the car chosen in
 * PlayerPrefs and sets the countdown for the stored mode and level. Each Update then lowers the
 * countdown until it runs out or a level-complete flag is raised. Time-out opens the time-up
 * canvas, where an ad can restore full or half time. Level completion scores stars from the time
 * left and unlocks the next level. The pause, restart, next, booster and reset buttons each re-run
 * parts of that setup in a fixed order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour {

	public Canvas timeUpC;
	public Canvas pauseC;
	public Canvas internetC;
	public Canvas mainC;
	public Canvas gameOverC;

	/// <summary>
	/// Counts career time-outs since the last reset; the first shows the time-up canvas and later
	/// ones show game over.
	/// </summary>
	private int timeCount;

	/// <summary>
	/// Seconds left on the running countdown; TimeFreeMode1 keeps the starting value so time
	/// rewards can be worked out from it.
	/// </summary>
	public float TimeFreeMode;
	public float TimeFreeMode1;
	public float getRewordTime ;
	public float minute;
	public float second;

	/// <summary>
	/// Gates the countdown in Update: cleared when time runs out, set again by a reset or a time
	/// reward.
	/// </summary>
	public bool oneTimeCall;

	/// <summary>
	/// Raised to request the level-complete sequence, which Update runs once and then clears.
	/// </summary>
	public bool oneTimeOnlyLevelUp;

	public Text timeText;

	private int currentMode,currentLevel;

	private GameObject go;
	private CarDriver CD;
	private CollisionCheck CC;

	/// <summary>
	/// Records which reward the next ad was requested for: 1 full time, 2 booster, 3 half time.
	/// </summary>
	public int forWhichAdd;

	/// <summary>
	/// Boosts left; it starts at 2 in Start, but restartClickLevel sets it to 3.
	/// </summary>
	public int boosterTemp;
	public Text boosterText;

	public RawImage star1R;
	public RawImage star2R;
	public RawImage star3R;
	public Texture orStar;
	public Texture blankStar;

	public Canvas levelCompleteCanvas;

	public Button Add50;
	public Button Add100;

	public RCC_CarControllerV3 RCCV3;

	public Button BoosterImg;

	/// <summary>
	/// While true, Update forces boost and full throttle on the car every frame.
	/// </summary>
	bool Booster;

	public void clickSound(){
				
		
		// A stored value of 1 turns button sounds off; any other value, including the 0 of an
		// unset key, plays them.
		int soundInt=PlayerPrefs.GetInt("sound2");
		if(soundInt!=1){
			GameObject SoundObj=GameObject.Find("forSound");
			BGSound sound=SoundObj.GetComponent<BGSound>();
			sound.BTEffect();			
		}
	}

	// Use this for initialization
	void Start () {

		boosterTemp = 2;

		// Music is on unless "sound1" is 1; the AudioListener moves from the sound object onto
		// this one, and homeClick moves it back.
		int soundBGInt=PlayerPrefs.GetInt("sound1");
		if(soundBGInt!=1){
			GameObject SoundObjBG=GameObject.Find("forSound");
			BGSound soundBG=SoundObjBG.GetComponent<BGSound>();
			soundBG.StopSplashBG();
			soundBG.StartPlayBG();
			Destroy(soundBG.GetComponent<AudioListener>());
			gameObject.AddComponent<AudioListener>();
		}
		GameObject ad = GameObject.Find ("forAdd");
		if(ad){
			GoogleMobileAdsDemoScript adShow = ad.GetComponent<GoogleMobileAdsDemoScript>();
			adShow.HideBannerAds();
		}

		// generalDeclaration must run before setTime, because setTime reads the mode and level
		// that it reloads from PlayerPrefs.
		generalDeclaration();
		carToRun();
		setTime();
		RCCV3 = FindObjectOfType<RCC_CarControllerV3>();
	}

	/// <summary>
	/// Every 60 seconds, plays a sound if effects are on; it stops with the coroutine, and a time
	/// scale of 0 pauses its wait.
	/// </summary>
	IEnumerator marrySound(){
		while(true){
			yield return new WaitForSeconds(60.0f);
			int soundInt=PlayerPrefs.GetInt("sound2");
			if(soundInt!=1){
				GameObject SoundObj=GameObject.Find("forSound");
				BGSound sound=SoundObj.GetComponent<BGSound>();
				sound.playMarry();
			}
		}
	}

	
	void carToRun(){
				
				


		// Maps selectedCar 0 to 3 to car objects in the scene; any other value leaves go as it
		// was.
		int selectedCar = PlayerPrefs.GetInt("selectedCar");
		
		if(selectedCar==0){
			go= GameObject.Find("new_santa_car_drive_1");}
		else if(selectedCar==1){
			go= GameObject.Find("new_santa_car_drive_2");}
		else if(selectedCar==2){
			go= GameObject.Find("santa_car_drive_3");}
		else if(selectedCar==3){
			go= GameObject.Find("santa_car_drive_4");}
		
		CD=go.GetComponent<CarDriver>();
		CC=go.GetComponent<CollisionCheck>();

	}

	public void generalDeclaration(){
		Time.timeScale=1;
		timeCount=0;
		currentMode =PlayerPrefs.GetInt("chooseMode");
		currentLevel = PlayerPrefs.GetInt("Level");
		boosterText.text = boosterTemp.ToString ("0");
		timeUpC.enabled=false;
		pauseC.enabled=false;
		internetC.enabled=false;
		levelCompleteCanvas.enabled=false;
		gameOverC.enabled=false;
		mainC.enabled=true;
		oneTimeCall=true;
		oneTimeOnlyLevelUp=false;
		// Stopping before starting keeps only one marrySound loop running after repeated resets.
		StopCoroutine("marrySound");
		StartCoroutine("marrySound");
	}

	public void setTime(){
		// Mode 1 (free) always gets 240 seconds; otherwise the level sets it, e.g. level 6 gets
		// 2*60+20 = 140. Levels outside 1 to 10 keep the previous value.
		if(currentMode==1){
			TimeFreeMode=4*60;
			TimeFreeMode1=4*60;}

		else if(currentLevel==1){
			TimeFreeMode=20;
			TimeFreeMode1=20;}
		
		else if(currentLevel==2){
			TimeFreeMode=20;
			TimeFreeMode1=20;}
		
		else if(currentLevel==3){
			TimeFreeMode=50;
			TimeFreeMode1=50;}
		
		else if(currentLevel==4){
			TimeFreeMode=55;
			TimeFreeMode1=55;}
			
		else if(currentLevel==5){
			TimeFreeMode=2*60;
			TimeFreeMode1= 2*60;}
		
		else if(currentLevel==6){
			TimeFreeMode=2*60+20;
			TimeFreeMode1= 2*60+20;}
		
		else if(currentLevel==7){
			TimeFreeMode=3*60;
			TimeFreeMode1= 3*60;}
			
		else if(currentLevel==8){
			TimeFreeMode=3*60+40;
			TimeFreeMode1= 3*60+40;}
		
		else if(currentLevel==9){
			TimeFreeMode=3*60+40;
			TimeFreeMode1= 3*60+40;}
		
		else if(currentLevel==10){
			TimeFreeMode=4*60;
			TimeFreeMode1=4*60;}		
		
	}

	public void pauseClick(){
		mainC.enabled=false;
		pauseC.enabled = true;
		clickSound();

		int soundBGInt=PlayerPrefs.GetInt("sound1");
		if(soundBGInt!=1){
			GameObject SoundObjBG=GameObject.Find("forSound");
			BGSound soundBG=SoundObjBG.GetComponent<BGSound>();
			soundBG.StopPlayBG();
		}					
		
		// A time scale of 0 makes Time.deltaTime zero, so the countdown and the booster timer stop
		// until playClick sets it back to 1.
		Time.timeScale=0;
		
	}
	public void playClick(){
		Time.timeScale=1;
		
		int soundBGInt=PlayerPrefs.GetInt("sound1");
		if(soundBGInt!=1){
			GameObject SoundObjBG=GameObject.Find("forSound");
			BGSound soundBG=SoundObjBG.GetComponent<BGSound>();
			soundBG.StartPlayBG();
		}	
		clickSound();
		mainC.enabled=true;
		pauseC.enabled = false;
		
	}
	public void restartClick(){
		int soundBGInt=PlayerPrefs.GetInt("sound1");
		if(soundBGInt!=1){
			GameObject SoundObjBG=GameObject.Find("forSound");
			BGSound soundBG=SoundObjBG.GetComponent<BGSound>();
			soundBG.StartPlayBG();
		}	
		clickSound();
		generalDeclaration();
		carToRun();
		setTime();
		CD.generalDeclaration();
		// Only career mode (2) also resets the collision component.
		if(currentMode==2){
		CC.generalDeclaration();}
		timeUpC.enabled=false;
		mainC.enabled=true;
		gameOverC.enabled=false;
	}
	public void homeClick(){
		clickSound();
		
		GameObject SoundObj=GameObject.Find("forSound");
		BGSound sound=SoundObj.GetComponent<BGSound>();
		Destroy(gameObject.GetComponent<AudioListener>());
		if(!sound.GetComponent<AudioListener>())
		sound.gameObject.AddComponent<AudioListener>();
		// Puts the listener back on the sound object first, so the loaded scene still has one; it
		// is added only if that object has none.
		Application.LoadLevel("Spalsh");
		
		

	}

	public void rateUsClick(){
		clickSound();

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalnemex.extremexmascar");
	}
	public void moreGameClick(){
		clickSound();
		

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=DALNEMEX+GAMES");
	}

	public void boosterClick(){
		clickSound();
		// With no boosts left, the button requests an ad instead of boosting.
		if (boosterTemp > 0) {
			boosterTemp--;
			boosterText.text = boosterTemp.ToString ("0");

				RCCV3.engineTorque=5000;
			RCCV3.maxspeed = 150;
			Booster = true;

			// The button stays disabled for the 15 seconds of boost.
			BoosterImg.interactable = false;
			StartCoroutine("boosterFire");

				
		} else {
			WatchVideoToTruck();
			forWhichAdd=2;

	
		}
	}

	/// <summary>
	/// After 15 seconds, it ends the boost and puts the car back to torque 3000 and top speed 80.
	/// </summary>
	IEnumerator boosterFire(){
		yield return new WaitForSeconds (15.0f);
		BoosterImg.interactable = true;
		Booster = false;

		RCCV3.boostInput = 0;
		RCCV3._gasInput = 0;
		RCCV3.engineTorque = 3000;
		RCCV3.maxspeed = 80;


		StopCoroutine (boosterFire ());

	}

	public void WatchVideoToTruck () {
		
		StartCoroutine("checkInternetConnectionForTruck");
		}

	/// <summary>
	/// Fetches a web page to test the connection: on success it shows the rewarded ad, otherwise it
	/// swaps the time-up canvas for the internet alert.
	/// </summary>
	IEnumerator checkInternetConnectionForTruck(){
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null)
		{
			GameObject ad2 = GameObject.Find ("forAdd");
			if(ad2){
				GoogleMobileAdsDemoScript adShow2 = ad2.GetComponent<GoogleMobileAdsDemoScript>();
				adShow2.Show_R();
			}
		}
		else
		{
			internetC.enabled=true;
			timeUpC.enabled=false;

		}
	}
	public void netTimeClick(){
		clickSound();
		forWhichAdd=1;
		WatchVideoToTruck();
		Add50.interactable = false;
		Add100.interactable = false;
		// The ad buttons stay disabled for 10 seconds so repeat taps cannot queue more ad
		// requests.
		StartCoroutine("enableButton");
	}
	public void fiftyTimeClick(){
		clickSound();
		forWhichAdd=3;
		WatchVideoToTruck();
		Add50.interactable = false;
		Add100.interactable = false;
		StartCoroutine("enableButton");
	}

	IEnumerator enableButton(){
		yield return new WaitForSeconds (10.0f);
		Add50.interactable = true;
		
		Add100.interactable = true;

	}

	/// <summary>
	/// Sets the countdown to a percentage of basicTime, e.g. 220 seconds at 50 gives 110.
	/// </summary>
	void getPerValue(float basicTime,int basicPer){
		getRewordTime = (basicTime*basicPer)/100;
		TimeFreeMode=getRewordTime; 
	}

	public void getNet(){
		timeUpC.enabled=false;
		mainC.enabled=true;
		getPerValue(TimeFreeMode1,100);
		oneTimeCall=true;
		// Restarts the marry sound, which the time-out stopped when effects were on.
		StartCoroutine("marrySound");
	}

	public void getFifty(){
		timeUpC.enabled=false;
		mainC.enabled=true;
		getPerValue(TimeFreeMode1,50);
		oneTimeCall=true;
		StartCoroutine("marrySound");
	}

	public void internetOk(){
		clickSound();
		internetC.enabled=false;
		// Goes back to the time-up canvas so the player can try the ad again.
		timeUpC.enabled=true;
	}

	// Update is called once per frame
	void Update () {

		if (oneTimeCall) {

			if (currentMode == 1) {
				timeManageFreeMode ();
			} else {

		timeManageCarrerMode();

			}
		}

		// The flag is cleared before anything else, so stars and the level increment happen once
		// per completion.
		if(oneTimeOnlyLevelUp){
			oneTimeOnlyLevelUp=false;
			setStar();
			levelCompleteCanvas.enabled=true;
			levelManagement();
			mainC.enabled=false;
		}

		
		if (Booster) {
			RCCV3.boostInput=2f;
			RCCV3._gasInput=1;
		}


	}

	/// <summary>
	/// Each frame subtracts the elapsed time and shows mm:ss, e.g. 135.7 seconds gives minute 2 and
	/// second 15, shown as "02:15".
	/// </summary>
	public void timeManageCarrerMode(){
		TimeFreeMode = TimeFreeMode - Time.deltaTime;
		
		minute = (int)(TimeFreeMode/60);
		
		second = (int)(TimeFreeMode % 60);
		
		timeText.text = minute.ToString ("00") + ":" + second.ToString ("00");
		
		// Clearing oneTimeCall stops further ticks, so this block runs once per time-out.
		if (TimeFreeMode < 0) {
			oneTimeCall=false;
			if(timeCount<1){timeUpC.enabled=true; timeCount++;}
			else{gameOverC.enabled=true;}
			mainC.enabled=false;
			
			
			int soundBGInt=PlayerPrefs.GetInt("sound1");
			if(soundBGInt!=1){
				GameObject SoundObjBG=GameObject.Find("forSound");
				BGSound soundBG=SoundObjBG.GetComponent<BGSound>();
				soundBG.StopPlayBG();
			}
			
			soundBGInt=PlayerPrefs.GetInt("sound2");
			if(soundBGInt!=1){
				StopCoroutine("marrySound");
			}
			
			GameObject ad = GameObject.Find ("forAdd");
			if(ad){
				GoogleMobileAdsDemoScript adShow = ad.GetComponent<GoogleMobileAdsDemoScript>();
				adShow.showI();
			}


		}

	}

	/// <summary>
	/// Turns the seconds left into 1 to 3 stars through thresholds set per level, e.g. level 5 with
	/// 25 seconds left gives 2. The best score is saved under "starLevel" plus the level number.
	/// </summary>
	void setStar(){
		int levelInt= PlayerPrefs.GetInt ("Level");
			string checkLevelStar = ("starLevel" + levelInt);
		
			int setStarInt=0;
			int checkLevelStarInt = 0;
			checkLevelStarInt = PlayerPrefs.GetInt (checkLevelStar);
			if (levelInt == 1) {


				if (TimeFreeMode >= 12) {
					setStarInt=3;
				} else if (TimeFreeMode >= 7) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			} else if (levelInt == 2) {

				if (TimeFreeMode >= 12) {
					setStarInt=3;
				} else if (TimeFreeMode >= 6) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			
			} else if (levelInt == 3) {

				if (TimeFreeMode >=12) {
					setStarInt=3;
				} else if (TimeFreeMode >= 6) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			
			} else if (levelInt == 4) {

				if (TimeFreeMode >= 15) {
					setStarInt=3;
				} else if (TimeFreeMode >= 10) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			
			} else if (levelInt == 5) {
				if (TimeFreeMode >= 30) {
					setStarInt=3;
				} else if (TimeFreeMode >= 20) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}

			
			}
				else if (levelInt == 6) {
					if (TimeFreeMode >= 40) {
						setStarInt=3;
					} else if (TimeFreeMode >= 25) {
						setStarInt=2;
					} else {
						setStarInt=1;
					}

			
			} else if (levelInt == 7) {

				if (TimeFreeMode >= 40) {
					setStarInt=3;
				} else if (TimeFreeMode >= 25) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			
			} else if (levelInt == 8) {

				if (TimeFreeMode >= 37) {
					setStarInt=3;
				} else if (TimeFreeMode >= 19) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			
			} else if (levelInt == 9) {

				if (TimeFreeMode >= 25) {
					setStarInt=3;
				} else if (TimeFreeMode >= 10) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			
			} else if (levelInt == 10) {

				if (TimeFreeMode >= 120) {
					setStarInt=3;
				} else if (TimeFreeMode >= 60) {
					setStarInt=2;
				} else {
					setStarInt=1;
				}
			
			}



	// Any score other than 2 or 3, including 0 for an unlisted level, shows one star.
	if (setStarInt == 3) {
		star1R.texture = orStar;
		star2R.texture = orStar;
		star3R.texture = orStar;
	} else if (setStarInt == 2) {
		star1R.texture = orStar;
		star2R.texture = orStar;
		star3R.texture = blankStar;
	} else {
		star1R.texture = orStar;
		star2R.texture = blankStar;
		star3R.texture = blankStar;
	}
			
	// Saves only a better result, so replaying cannot lower a level's stars.
	if (setStarInt > checkLevelStarInt)
	{
		PlayerPrefs.SetInt (checkLevelStar, setStarInt);
	}
}

	/// <summary>
	/// Moves the stored Level on by one unless it is 15, and raises the unlock count by one when
	/// the new level is beyond it. For example, finishing level 3 with unlock 3 gives Level 4 and
	/// unlock 4.
	/// </summary>
	void levelManagement(){
		int levelInt = PlayerPrefs.GetInt ("Level");
		if (levelInt == 15) {
		} 
		else {
			PlayerPrefs.SetInt ("Level", levelInt + 1);

			int unlockedLevel = PlayerPrefs.GetInt ("unlockLevelCarrer");
			if (levelInt + 1 > unlockedLevel) {
				PlayerPrefs.SetInt ("unlockLevelCarrer", unlockedLevel + 1);
			}
		}
	}

	public void nextClick(){
		clickSound();
		// No level change is needed here, because levelManagement already moved Level to the next
		// one.
		generalDeclaration();
		setTime();
		carToRun();
		mainC.enabled=true;
		CD.generalDeclaration();
		CC.generalDeclaration();
	}


	public void restartClickLevel(){
		clickSound();

			int levelInt= PlayerPrefs.GetInt ("Level");
			// Takes back the increment levelManagement made on completion, so the same level is
			// set up again.
			PlayerPrefs.SetInt ("Level", levelInt - 1);

		generalDeclaration();
		setTime();
		carToRun();
		mainC.enabled=true;
		CD.generalDeclaration();
		CC.generalDeclaration();


		
		BoosterImg.interactable = true;
		Booster = false;
		
		RCCV3.boostInput = 0;
		RCCV3._gasInput = 0;
		RCCV3.engineTorque = 3000;
		RCCV3.maxspeed = 80;
		boosterTemp = 3;
		boosterText.text = boosterTemp.ToString ("0");
		StopCoroutine ("boosterFire");
	}

	/// <summary>
	/// Same tick as the career timer, but running out always opens the time-up canvas and never
	/// game over.
	/// </summary>
	public void timeManageFreeMode(){
		TimeFreeMode = TimeFreeMode - Time.deltaTime;
		
		minute = (int)(TimeFreeMode/60);
		
		second = (int)(TimeFreeMode % 60);
		
		timeText.text = minute.ToString ("00") + ":" + second.ToString ("00");
		
		if (TimeFreeMode < 0) {
			oneTimeCall=false;
			timeUpC.enabled=true;
			mainC.enabled=false;
			
			
			int soundBGInt=PlayerPrefs.GetInt("sound1");
			if(soundBGInt!=1){
				GameObject SoundObjBG=GameObject.Find("forSound");
				BGSound soundBG=SoundObjBG.GetComponent<BGSound>();
				soundBG.StopPlayBG();
			}
			
			soundBGInt=PlayerPrefs.GetInt("sound2");
			if(soundBGInt!=1){
				StopCoroutine("marrySound");
			}
			
			GameObject ad = GameObject.Find ("forAdd");
			if(ad){
				GoogleMobileAdsDemoScript adShow = ad.GetComponent<GoogleMobileAdsDemoScript>();
				adShow.showI();
			}
			
			
		}
	}

	/// <summary>
	/// Puts the car tagged Player 3 units above this object, upright, with only this object's yaw.
	/// </summary>
	public void ResetClick(){
		clickSound();
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		car.transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
		car.transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
	}


}
