using UnityEngine;

/// <summary>
/// setShake jolts this object around where it stands for shakeTime seconds, then puts it back.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float shakeTime = 0.3f;
	public float shakeAmount = 0.1f;

	float timeLeft;
	Vector3 orgPos;

	public void setShake () {
		if (timeLeft <= 0f) {
			orgPos = transform.localPosition;
		}
		timeLeft = shakeTime;
	}

	void Update () {
		if (timeLeft > 0f) {
			timeLeft -= Time.deltaTime;
			if (timeLeft > 0f) {
				transform.localPosition = orgPos + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0f);
			} else {
				transform.localPosition = orgPos;
			}
		}
	}
}
