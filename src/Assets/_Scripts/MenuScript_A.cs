/*
 * Deactivates the object held in adBanner when CloseADBanner is called; adBanner must be assigned
 * before that call.
 */
using UnityEngine;

public class MenuScript_A : MonoBehaviour {
	
	public GameObject adBanner;
	
	public void CloseADBanner() {
		adBanner.SetActive(false);
	}
}
