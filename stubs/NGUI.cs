// Stand-in for NGUI: a sprite's name, fill and visibility, and the position and scale tweens, which run
// forward over frames once played and then stop. Nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1f;
}

public abstract class UITweener : MonoBehaviour {
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float factor;

	// Enabling the tween starts it, as in NGUI.
	public void Play () { enabled = true; }

	void Update () {
		factor = duration > 0f ? factor + Time.deltaTime / duration : 1f;
		if (factor >= 1f) {
			factor = 1f;
			enabled = false;
		}
		Set(Vector3.Lerp(from, to, factor));
	}

	protected abstract void Set (Vector3 value);
}

public class TweenPosition : UITweener {
	protected override void Set (Vector3 value) { transform.localPosition = value; }
}

public class TweenScale : UITweener {
	protected override void Set (Vector3 value) { transform.localScale = value; }
}
