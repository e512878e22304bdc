/*
 * Runs the car-selection screen: a camera object circles Target while one entry of GOList at a
 * time is shown. The left and right buttons step through the list with wrap-around and store the
 * index as selectedCar. A connection check shows an ad or an alert that locks the navigation
 * buttons until it is dismissed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class chooseCarManage : MonoBehaviour {

	//rotate car
	public GameObject Target;
	public GameObject[] GOList;
	private int _currentID;
	private int _currentID1;

	public Canvas netAlert;
	public Button btBack;
	public Button btGo;
	public Button btLeft;
	public Button btRight;
	public Button moreGame;
	public Button okBT;



	public Vector3 desiredPosition;
	public float radius = 2;
	public float radiusSpeed = 0.5f;
	public float rotationSpeed = 80;


	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		netAlert.enabled = false;

		GameObject ad = GameObject.Find ("forAdd");
		if(ad){
			GoogleMobileAdsDemoScript adShow = ad.GetComponent<GoogleMobileAdsDemoScript>();
			adShow.showB();
	 		adShow.HideBannerTop();
		}
		
		
		
		
		// Starts at the first car and stores it, so selectedCar is valid even if the player never
		// presses an arrow.
		_currentID = 0;
		PlayerPrefs.SetInt ("selectedCar", _currentID);
		foreach (GameObject go in GOList) 
			go.SetActive(false);
		ShowID(0);


	}

	
	// Update is called once per frame
	void Update () {
	
		// Orbits Target at rotationSpeed degrees per second, eases toward a distance of radius,
		// and keeps facing Target.
		transform.RotateAround(Target.transform.position, Vector3.up, rotationSpeed * Time.deltaTime);
		desiredPosition = (transform.position - Target.transform.position).normalized * radius + Target.transform.position;
		transform.position = Vector3.MoveTowards(transform.position, desiredPosition, Time.deltaTime * radiusSpeed);
		transform.LookAt(Target.transform);
	}

	public void clickSound(){
		
		
		int soundInt=PlayerPrefs.GetInt("sound2");
		if(soundInt!=1){
			GameObject SoundObj=GameObject.Find("forSound");
			BGSound sound=SoundObj.GetComponent<BGSound>();
			sound.BTEffect();			
		}
	}

	void ShowID(int ID){
		
		
		// Wraps the index, e.g. with 4 cars, -1 becomes 3 and 4 becomes 0.
		if (ID < 0)
			ID = GOList.Length -1 ;
		else if (ID > GOList.Length -1)
			ID = 0 ;
		
		GOList[_currentID].SetActive(false);
		_currentID = ID;
		GOList[_currentID].SetActive(true);
		
	}
	public void getLeftHit(){
		clickSound();
		ShowPrevious();
		
		
		PlayerPrefs.SetInt ("selectedCar", _currentID);
	}
	public void getRightHit(){
		clickSound();
		ShowNext();
		
		PlayerPrefs.SetInt ("selectedCar", _currentID);
	}
	//end car rotate
	
	void ShowNext() {
		_currentID1++;
	
		// Tests the car being left, since _currentID changes only in ShowID below.
		if(_currentID ==1){transform.position=transform.position+new Vector3(0,1.25f,0);
		}
		else{transform.position=new Vector3(-75.7f,24.75f,-277.57f);
		}

		ShowID(_currentID + 1);
		
	}
	
	// Show previous object in the list:
	
	void ShowPrevious() {
		_currentID1--;
		if(_currentID ==1){transform.position=transform.position+new Vector3(0,1.25f,0);
		}
		else{transform.position=new Vector3(-75.7f,24.75f,-277.57f);
		}
		ShowID(_currentID - 1);

	
		
	}
	
	
	
	public void nextClick(){
		clickSound();
		Application.LoadLevel("chooseControl");
	}


	public void WatchVideoToTruck () {

		// Stores the current index under "MILAN", then disables OK for 10 seconds while the
		// connection check runs.
		PlayerPrefs.SetInt("MILAN",_currentID);
		
		okBT.interactable = false;
		StartCoroutine("checkInternetConnectionForTruck");
		StartCoroutine("okEnable");
		}

	IEnumerator okEnable(){
		yield return new WaitForSeconds (10.0f);
		okBT.interactable = true;


	}
	IEnumerator checkInternetConnectionForTruck(){
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null)
		{
			GameObject ad2 = GameObject.Find ("forAdd");
			if(ad2){
				GoogleMobileAdsDemoScript adShow2 = ad2.GetComponent<GoogleMobileAdsDemoScript>();
				adShow2.showI();
			}
		}
		else
		{
			// With no connection, every navigation button stays locked until netAlertOk restores
			// them.
			netAlert.enabled=true;
			btBack.interactable = false;
			btGo.interactable = false;
			btLeft.interactable = false;
			btRight.interactable = false;
			moreGame.interactable = false;

		}
	}

	public void netAlertOk(){
		netAlert.enabled=false;
		btBack.interactable = true;
		btGo.interactable = true;
		btLeft.interactable = true;
		btRight.interactable = true;
		moreGame.interactable = true;
	}

	void FixedUpdate(){

	}
	
	public void previousClick(){
		clickSound();
		Application.LoadLevel("Spalsh");
	}
	
	public  void moregameClick(){
		clickSound();
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=DALNEMEX+GAMES");
	}
}
