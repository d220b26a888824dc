/*
 * Pulses the scale: it eases toward targetScale at one fifth of speed until x drops below 0.85,
 * then eases back toward one until x passes 0.9. The cycle repeats, starting with the shrink
 * because moveDir starts false.
 */
using UnityEngine;

public class TextTweenScale : MonoBehaviour {

	public float speed;
	
	bool moveDir;
	
	public Vector3 targetScale;

	// Update is called once per frame
	void Update () {
		if (moveDir) {
			transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, Time.deltaTime*speed);

			if (transform.localScale.x > 0.9f) {
				moveDir = false;
			}
		}else{
			transform.localScale = Vector3.Lerp(transform.localScale,targetScale, Time.deltaTime*speed*0.2f);

			if (transform.localScale.x < 0.85f) {
				moveDir = true;
			}
		}
	}
}
