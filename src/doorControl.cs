/*
 * Door opened and closed by squashing its y scale. Opening eases y toward 0 and snaps to 0.07 once
 * at most 0.085, then marks the door open. Closing tells the switch sw to close every frame, and
 * eases back toward the start scale until y reaches 0.95, then snaps to one. A TimeDoor starts
 * closing by itself after openTime seconds open; a normal door stays open.
 */
using UnityEngine;

public class doorControl : MonoBehaviour {

	public DoorType door_Type = DoorType.TimeDoor;
	
	public DoorStatus door_status;
	
	public float speed;
	
	public bool isOpening;
	public bool isClosing;
	
	public switchControl sw;
	
	bool isOpened;
	
	public float openTime;
	float openedTime;
	
	Vector3 org_scale;
	
	void Start(){
		org_scale = transform.localScale;
	}

	// Update is called once per frame
	void Update () {
		if (isOpening) {
			if (transform.localScale.y > 0.085f ) {
				isClosing = false;
				
				transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(1,0,1),Time.deltaTime*speed);
			}else{
				transform.localScale = new Vector3(1,0.07f,1);
				isOpening = false;
				
				isOpened = true;
				door_status = DoorStatus.open;
			}
		}
		
		if (isClosing) {
			isOpened = false;
			// sw must be set. Its CloseTheDoor sets isClosing on all its doors, including this
			// one, on each closing frame.
			sw.CloseTheDoor();
			if (transform.localScale.y < 0.95f) {
				isOpening = false;
				transform.localScale = Vector3.Lerp(transform.localScale, org_scale, Time.deltaTime*speed*1.5f);
			}else{
				transform.localScale = Vector3.one;
				isClosing = false;
				door_status = DoorStatus.close;
			}
		}
		
		if (isOpened) {
			if (door_Type == DoorType.TimeDoor) {
				openedTime += Time.deltaTime;
				
				if (openedTime>= openTime) {
					openedTime = 0f;
					isClosing = true;
				}
			}
		}
	}
}
