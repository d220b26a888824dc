/*
 * Platform with two boards that swing open to plus and minus 90 degrees while isOpening is set,
 * and back to 0 while isClosing is set. It also moves like PlatControl through MoveMethod.
 */
using UnityEngine;

public enum DoorStatus{
	close,
	open
}
/**带Borken的平台*/
public class borkenPlat : PlatControl {
	public DoorStatus borkenDoorStatus;
	
	public Transform[] boards;
	
	public bool isOpening;
	
	public bool isClosing;
	
	// Update is called once per frame
	void Update () {
		if (isOpening) {
			borkenDoorStatus = DoorStatus.open;
			boards[0].localRotation = Quaternion.Euler(0,0,90f);
			boards[1].localRotation = Quaternion.Euler(0,0,-90f);			
		}
		
		// Closing runs after opening each frame, so with both flags set the boards end closed.
		if (isClosing) {
			borkenDoorStatus = DoorStatus.close;
			boards[0].localRotation = Quaternion.Euler(0,0,0f);
			boards[1].localRotation = Quaternion.Euler(0,0,0f);			
		}
		
		MoveMethod ();
	}
}
