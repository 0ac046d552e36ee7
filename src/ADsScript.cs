using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;





public class ADsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	 
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	

		StartCoroutine(ShowAdWhenReady());

				
		AdsManager.Instance.ShowSmartBannerAtTop ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator ShowAdWhenReady()
	{
		// Checks once per frame, so Show runs only after isReady returns true.
		while(!Advertisement.isReady())
			yield return null; // Wait until the ad is ready before trying to show

		Advertisement.Show();    // Show the unity insentive ad

	}




}
