/*
 * Runs the splash menu. On start it resets the time scale, writes scene flags to PlayerPrefs,
 * starts splash music unless it is muted, and shows an ad after a short delay. The music and click
 * toggles flip integer PlayerPrefs flags and swap RawImage textures, while musicOnOff2 and
 * soundOnOff2 only re-apply the saved state. Audio is reached by finding the object named forSound
 * and taking its BGSound component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class splashManage : MonoBehaviour {
	
	public Texture musicOn,musicOff;
	public Texture soundOn,soundOff;
	public RawImage sound,musicSound;

	void Start () 
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("PlayScene", 1);
        StartCoroutine(dispAdd());
        
        // A sound1 value of 1 means music is muted; an unset key reads as 0, so music starts on a
        // fresh install.
        int mus = PlayerPrefs.GetInt("sound1");
        if (mus != 1)
        {
            GameObject soundObj = GameObject.Find("forSound");
            BGSound bgSound = soundObj.GetComponent<BGSound>();
            bgSound.StartSplashBG();
            bgSound.StopPlayBG();
        }

        int fch = PlayerPrefs.GetInt("FCheck");
        // On first launch FCheck is 0. musicOnOff stops the music and stores it as muted, then the
        // keys are reset to unmuted. Because allSound is now 1, musicOnOff2 restarts the music
        // with the on texture. The value 50 marks the check as done.
        if(fch == 0)
        {
            musicOnOff();
            PlayerPrefs.SetInt("FCheck", 50);
            PlayerPrefs.SetInt("sound1", 0);
            PlayerPrefs.SetInt("soundImage", 0);
        }
        int allSound = PlayerPrefs.GetInt("allSound");
        if (allSound == 1)
        {
            musicOnOff2();
        }

        int fch1 = PlayerPrefs.GetInt("FCheck1");
        // This follows the same pattern for click sounds. The click inside soundOnOff finds sound2
        // already set to 1, so no click plays before the keys are reset to on.
        if (fch1 == 0)
        {
            soundOnOff();
            PlayerPrefs.SetInt("FCheck1", 50);
            PlayerPrefs.SetInt("sound2", 0);
            PlayerPrefs.SetInt("soundImage1", 0);
        }
        if (allSound == 1)
        {
            soundOnOff2();
        }

        PlayerPrefs.SetInt("whichScene", 1);
        
        
	}

    IEnumerator dispAdd()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject google = GameObject.Find("forAdd");
        // If no object named forAdd exists, no ad call is made.
        if (google)
        {
            GoogleMobileAdsDemoScript demoScript = google.GetComponent<GoogleMobileAdsDemoScript>();
            demoScript.ShowBannerAdsTop();
            demoScript.HideBannerAds();
            demoScript.showI();
        }
    }
	
	public void playClick()
	{
		clickSound ();
        Application.LoadLevel("loading"); 
       
	}
	
	public void moregameClick()
	{
		clickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");	
	}

	public void closeClick()
	{
		clickSound ();
		Application.Quit ();	
	}

	public void clickSound()
	{
		int soundInt = PlayerPrefs.GetInt("sound2");
		// A sound2 value of 1 mutes button clicks.
		if (soundInt != 1) 
		{
			GameObject soundObj = GameObject.Find ("forSound");
			BGSound bgSound = soundObj.GetComponent<BGSound> ();
			bgSound.BTEffect ();	
		}

	}

	public void musicOnOff()
	{
		int mus = PlayerPrefs.GetInt ("sound1");
		// A value of 0 means music was on, so it is stopped and 1 is stored; any other value
		// restarts it and stores 0. Both branches set allSound to 1, so later Start calls re-apply
		// the saved state through musicOnOff2.
		if (mus == 0) 
		{
			GameObject soundObj = GameObject.Find ("forSound");
			BGSound bgSound = soundObj.GetComponent<BGSound> ();
			bgSound.StopSplashBG();
			musicSound.texture = musicOff;
			PlayerPrefs.SetInt("sound1",1);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt("soundImage",1);
		}
		else
		{
			GameObject soundObj = GameObject.Find ("forSound");
			BGSound bgSound = soundObj.GetComponent<BGSound> ();
			bgSound.StartSplashBG ();
			musicSound.texture = musicOn;
			PlayerPrefs.SetInt("sound1",0);
			PlayerPrefs.SetInt("allSound",1);
			PlayerPrefs.SetInt("soundImage",0);
		}
		clickSound ();
	}

	public void musicOnOff2()
	{
		int mus = PlayerPrefs.GetInt ("soundImage");
		if(mus != 1)
		{
			GameObject soundObj = GameObject.Find ("forSound");
			BGSound bgSound = soundObj.GetComponent<BGSound> ();
			musicSound.texture = musicOn;
			bgSound.StartSplashBG ();
		}
		else
		{
			GameObject soundObj = GameObject.Find ("forSound");
			BGSound bgSound = soundObj.GetComponent<BGSound> ();
			musicSound.texture = musicOff;
			bgSound.StopSplashBG();
		}
	}

	public void soundOnOff()
	{
		int soundInt = PlayerPrefs.GetInt ("sound2");
		// Only the flag and the texture change here; the trailing click plays only when the new
		// state is on.
		if(soundInt == 0)
		{
			sound.texture = soundOff;
			PlayerPrefs.SetInt("sound2",1);
			PlayerPrefs.SetInt("allSound1",1);
			PlayerPrefs.SetInt("soundImage1",1);
		}
		else
		{	
			sound.texture = soundOn;
			PlayerPrefs.SetInt("sound2",0);
			PlayerPrefs.SetInt("allSound1",1);
			PlayerPrefs.SetInt("soundImage1",0);
		} 
		clickSound ();
	}

	public void soundOnOff2()
	{
		int soundInt = PlayerPrefs.GetInt ("soundImage1");
		if(soundInt!=1)
		{
			sound.texture = soundOn;
		}
		else
		{
			sound.texture = soundOff;
		}
	}

	public void PrivacyPolicyClick()
	{
		Application.OpenURL ("http://studio.example/privacy_policy.php");
	}
}
