/*
 * Moves one shared particle system to the given point and plays it there.
 */
using UnityEngine;

public class PSManager : Singleton<PSManager> {

	public ParticleSystem OKGetPS;
	public ParticleSystem HitPS;
	
	public void showGetPS(Vector3 pos){
		OKGetPS.transform.position = pos;
		OKGetPS.Play();
	}
	
	public void showHitPS(Vector3 pos){
		HitPS.transform.position = pos;
		HitPS.Play();
	}
}
