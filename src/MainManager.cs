/*
 * Forwards a static request to show an interstitial to Ads.Interstitial.
 */
using UnityEngine;

public class MainManager : MonoBehaviour {

	public static void ShowInterstitial() {
		Ads.Interstitial.Show ();
	}
}
