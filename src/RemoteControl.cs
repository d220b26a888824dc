/*
 * Teleports any 2D body entering the trigger to relatedRemote and relaunches it along the
 * direction from relatedRemote to relatedEnd.
 */
using UnityEngine;
/**
 * 旋转遥感触发时 小球传送 并调整目标运动方向
 * */
public class RemoteControl : MonoBehaviour {
	public Transform relatedRemote;
	public Transform relatedEnd;
	
	Vector2 VDir;
	
	float power;
	
	// Use this for initialization
	void Start () {
		if (relatedEnd!=null) {
			VDir = (relatedEnd.position - relatedRemote.position).normalized;
		}
	}
	
	
	
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.rigidbody2D!=null) {
			// The new speed is the old speed squared times 0.1; a speed of 5 gives 25 × 0.1 = 2.5.
			// VDir stays zero when relatedEnd is null, so the body then stops.
			power = other.rigidbody2D.velocity.SqrMagnitude ();
			
			other.rigidbody2D.velocity = Vector2.zero;
			other.transform.position = relatedRemote.position;
			other.rigidbody2D.velocity = VDir*power*0.1f;
		}
		
		
	}
}
