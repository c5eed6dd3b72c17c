/*
 * Listens for Chartboost interstitial clicks only while enabled, clearing the shared ad-showing
 * flag, and copies an ArrayList of Vector2 values into an array.
 */
using UnityEngine;
using System.Collections;

public partial class SkaterControl : MonoBehaviour {
	
	void OnEnable() {
		ChartboostManager.didClickInterstitialEvent += didClickInterstitialEvent;
	}
	
	/// <summary>
	/// Unsubscribing keeps the static event from calling a disabled component.
	/// </summary>
	void OnDisable() {
		ChartboostManager.didClickInterstitialEvent -= didClickInterstitialEvent;
	}
	
	void didClickInterstitialEvent(string location) {
		Debug.Log ("didClickInterstitialEvent: " + location);
		AdHelper.ShowingChartboostAd = false;
	}
	
	private Vector2[] ArrayListToVector2(ArrayList targetList) {
		Vector2[] t = new Vector2[targetList.Count];
		for(int i = 0; i < targetList.Count; i++) {
			// Unboxing throws if an element is null or not a Vector2; an empty list gives an empty
			// array.
			t[i] = (Vector2) targetList[i];
		}
		return t;
	}
}
