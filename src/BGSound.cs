/*
 * Holds the game's audio sources on one object that is kept across scene loads, with play and stop
 * calls for the button, marry, splash and play-area sounds.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	public AudioSource BTSound;
	public AudioSource SplashMusic;
	public AudioSource PlayAreaMusic;
	public AudioSource marrySound;
	public float CurentSpeedEngine = 0f;

	#region Singleton

	public static BGSound Instance {
		get {
			return instance;
		}
	}
	
	private static BGSound instance = null;
	
	void Awake()
	{
		// Any later copy destroys itself and returns before DontDestroyOnLoad, so Instance keeps
		// pointing at the first one.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	#endregion

	void Start () {
		
	} 
	
	void FixedUpdate () {
	
	}

	public void BTEffect()
	{
		BTSound.Play ();
	}

	public void playMarry()
	{
		marrySound.Play ();
	}

	public void StartSplashBG()
	{
		SplashMusic.Play ();	
	}

	public void StopSplashBG()
	{
		SplashMusic.Stop ();	
	}

	public void StartPlayBG()
	{
		PlayAreaMusic.Play ();	
	}

	public void StopPlayBG()
	{
		PlayAreaMusic.Stop();	
	}
}
