/*
 * Runs the level-select screen: it reads how many career levels are unlocked, hides their lock
 * images, shows each saved star count, and lets only unlocked levels store "Level" and load.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelManage : MonoBehaviour {
	
	private int tempUnlockLevel;
	
	public RawImage[] lockL;

	public RawImage[] starL;
	public Texture zeroStar,oneStar,twoStar,threeStar;

	// Use this for initialization
	void Start () {
		// A zero from an unset marker key means the first run: unlock starts at 1 and the marker
		// is set so it is not reset again.
		if (PlayerPrefs.GetInt ("12345678") == 0) {
			PlayerPrefs.SetInt ("unlockLevelCarrer", 1);
			PlayerPrefs.SetInt ("12345678", 100);
		}
		tempUnlockLevel = PlayerPrefs.GetInt ("unlockLevelCarrer");

		unlockLevel ();
		setStar();

	}
	
	void unlockLevel() {
		// Array index i is level i+1, so both arrays need at least as many entries as the unlock
		// count.
		for(int i=0;i < tempUnlockLevel;i++) {
			lockL[i].enabled=false;	
		}
	}
	void setStar() {
		for(int i=0;i < tempUnlockLevel;i++) {
			int temp=PlayerPrefs.GetInt("starLevel"+(i+1));
			if(temp==3){starL[i].texture=threeStar;}
			else if(temp==2){starL[i].texture=twoStar;}
			else if(temp==1){starL[i].texture=oneStar;}
			else{starL[i].texture=zeroStar;}

		}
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
		
		Application.LoadLevel("chooseMode");
	}
	
	
	public void level1Click(){
		clickSound();
		Application.LoadLevel("loading");
		PlayerPrefs.SetInt("Level",1);
	}
	public  void level2Click(){
		clickSound();

		// Taps on a locked level are ignored apart from the click sound.
		if(tempUnlockLevel>=2){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",2);
		}
	}

	public void level3Click(){
		clickSound();

		if(tempUnlockLevel>=3){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",3);
		}
	}
	
	public void level4Click(){
		clickSound();

		if(tempUnlockLevel>=4){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",4);
		}
	}
	
	public  void level5Click(){
		clickSound();

		if(tempUnlockLevel>=5){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",5);
		}
	}
	
	public void level6Click(){
		clickSound();

		if(tempUnlockLevel>=6){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",6);
		}
	}
	
	public  void level7Click(){
		clickSound();

		if(tempUnlockLevel>=7){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",7);
		}
	}
	public void level8Click(){
		clickSound();

		if(tempUnlockLevel>=8){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",8);
		}
	}
	public void level9Click(){
		clickSound();
		if(tempUnlockLevel>=9){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",9);
		}
	}
	public void level10Click(){
		clickSound();
		if(tempUnlockLevel>=10){
			Application.LoadLevel("loading");
			PlayerPrefs.SetInt("Level",10);
		}
	}

}
