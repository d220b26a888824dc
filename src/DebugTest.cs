using UnityEngine;

public class DebugTest : MonoBehaviour {
	public bool isresetData;
	// Use this for initialization
	void Start () {		
		// Checked only at Start, so toggling it mid-play changes nothing.
		if(isresetData){
			MadLevelManager.MadLevelProfile.Reset();
		}
	}
}
