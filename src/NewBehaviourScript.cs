using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		AdsManager.Instance.ShowSmartBannerAtTop();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		// GUI.Button returns true once per click, so each press requests one interstitial.
		if(GUI.Button(new Rect(0,0,100,100),"Admob Interstial"))
	    {
		AdsManager.Instance.ShowInterstitial();
	     }
	
	}

}
