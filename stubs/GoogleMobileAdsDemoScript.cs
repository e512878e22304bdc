// Stand-in for the ad service's script on "forAdd" (there is no ad network here): one copy outlives
// scene loads, as BGSound does; it keeps the two banners' flags, counts interstitials, and plays a
// rewarded video as watched to the end, handing its reward to the round on "Main Camera".
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public bool topBanner;
	public bool bottomBanner;
	public int interstitials;

	static GoogleMobileAdsDemoScript instance;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowBannerAdsTop () {
		topBanner = true;
		Debug.Log ("ad: top banner shown");
	}

	public void HideBannerTop () {
		topBanner = false;
		Debug.Log ("ad: top banner hidden");
	}

	public void showB () {
		bottomBanner = true;
		Debug.Log ("ad: bottom banner shown");
	}

	public void HideBannerAds () {
		bottomBanner = false;
		Debug.Log ("ad: bottom banner hidden");
	}

	public void showI () {
		interstitials++;
		Debug.Log ("ad: interstitial shown");
	}

	/// <summary>
	/// The reward follows the round's forWhichAdd: 1 the full time, 3 half the time, 2 one more boost.
	/// </summary>
	public void Show_R () {
		Debug.Log ("ad: rewarded video watched");
		PlayArea round = GameObject.Find ("Main Camera").GetComponent<PlayArea> ();
		if (round.forWhichAdd == 1) {
			round.getNet ();
		} else if (round.forWhichAdd == 3) {
			round.getFifty ();
		} else if (round.forWhichAdd == 2) {
			round.boosterTemp++;
			round.boosterText.text = round.boosterTemp.ToString ("0");
		}
	}
}
