/*
 * Sets the isShoot trigger on this object's Animator to play the throw.
 */
using UnityEngine;

public class HeroControl : Singleton<HeroControl> {

	Animator _ani;
	
	void Start () {
		_ani = GetComponent<Animator>();
	}
	
	public void PlayThrowAni(){
		_ani.SetTrigger("isShoot");
	}
}
