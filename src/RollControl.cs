/*
 * On hitting a switch-tagged object, opens its switch and plays hit particles at the first contact
 * only if the switch was closed.
 */
using UnityEngine;

public class RollControl : MonoBehaviour {

	protected virtual void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "switch") {
			if(collision.gameObject.GetComponent<switchControl>().OpenTheDoor ()){
				PSManager.Instance.showHitPS(collision.contacts[0].point);
			}
			
			//撞击开关
		}
	}
}
