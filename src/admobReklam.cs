/*
 * Creates a top-centred AdMob smart banner at startup, then requests one interstitial and displays
 * it once it is ready.
 */
using UnityEngine;
using System.Collections;

public class admobReklam : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdMob.init("YOUR_PUBLISHER_ID", "YOUR_PUBLISHER_ID");
		AdMob.createBanner (string.Empty, "YOUR_BANNER_AD_UNIT_ID", AdMobBanner.SMART_BANNER, AdMobLocation.TOP_CENTER);
		
		StartCoroutine(ReklamGetir());
	}
	
	IEnumerator ReklamGetir(){
		
		bool wait = true;
		AdMob.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID", string.Empty);
		
		// Polls once per second; if the ad never becomes ready, the coroutine keeps waiting
		// indefinitely.
		while (wait) {
			
			wait = !AdMob.isInterstitalReady();
			yield return new WaitForSeconds(1);
		}
		
		if (!wait) {
			
			AdMob.displayInterstital();
		}
		
	}
}
