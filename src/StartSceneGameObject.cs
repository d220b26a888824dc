/*
 * On the start scene, finds the GoogleADMob object, requests a banner ad and hides it at once.
 */
using UnityEngine;

public class StartSceneGameObject : MonoBehaviour {

	//google get
	private GoogleMobileADScript GoogleADMob;
	
	// Use this for initialization
	void Start () {
		GoogleADMob = GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();
		GoogleADMob.RequestBanner();
		GoogleADMob.GetBanner().Hide();
	}
}
