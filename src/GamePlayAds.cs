/*
 * Polls PlayerPrefs flags every frame and turns them into AdsManager calls, so other scripts
 * request ads by setting a key; each flag handled here is reset so its request fires once.
 */
using UnityEngine;

public class GamePlayAds : MonoBehaviour {

	// Use this for initialization
	void Start () {

		AdsManager.Instance.HideBanner ();

		// For the banner key, -1 means no pending request, 1 shows the banner and 0 hides it.
		if(!PlayerPrefs.HasKey("banner")){
		PlayerPrefs.SetInt("banner",-1);
	}

	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("banner") == 1) {
			AdsManager.Instance.ShowSmartBannerAtTop();
			PlayerPrefs.SetInt("banner",-1);
		}



		if (PlayerPrefs.GetInt ("banner") == 0) {

			AdsManager.Instance.HideBanner();
			PlayerPrefs.SetInt("banner",-1);
		}

		if (PlayerPrefs.GetInt ("interstitial") == 1) {

			AdsManager.Instance.ShowInterstitial();
			PlayerPrefs.SetInt("interstitial",0);
		}
		if (PlayerPrefs.GetInt ("paused") == 1) {
			AdsManager.Instance.ShowSmartBannerAtTop();
			AdsManager.Instance.ShowHeyzappadd();
			PlayerPrefs.SetInt("paused",0);
		}
		if (PlayerPrefs.GetInt ("heyzap") == 1) {
			AdsManager.Instance.ShowHeyzappadd();
			PlayerPrefs.SetInt("heyzap",0);
		}

	}
}
