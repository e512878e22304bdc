/*
 * Stores "chooseMode" as 1 for free mode, which goes straight to loading, or 2 for career, which
 * goes to level selection.
 */
using UnityEngine;

public class chooseModeManage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets "PlayScene" to 2 each time this screen opens.
		PlayerPrefs.SetInt("PlayScene",2);
	}
	public void clickSound(){
		
		int soundInt=PlayerPrefs.GetInt("sound2");
		if(soundInt!=1){
			GameObject SoundObj=GameObject.Find("forSound");
			BGSound sound=SoundObj.GetComponent<BGSound>();
			sound.BTEffect();			
		}
	}
	
	public void freeModeClick(){
		clickSound();
		PlayerPrefs.SetInt("chooseMode",1);	
		Application.LoadLevel("loading");
		}
		

	public  void careerModeClick(){
		clickSound();
		PlayerPrefs.SetInt("chooseMode",2);	
		Application.LoadLevel("chooseLevel");

	}

	public void previousClick(){
		clickSound();
		Application.LoadLevel("chooseControl");
	}

}
