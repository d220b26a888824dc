/*
 * Scales the button to 1.02 in x and y on press, and back to one on release.
 */
using UnityEngine;

public class NGUI_ButtonScaleAni : MonoBehaviour {

public void buttonPress(){
	transform.localScale = new Vector3(1.02f,1.02f,1f);
}

public void buttonRelease(){
	transform.localScale = Vector3.one;
}
}
