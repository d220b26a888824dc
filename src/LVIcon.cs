/*
 * Holds level icon textures and level thresholds, and plays clickClip through this object's
 * AudioSource.
 */
using UnityEngine;

public class LVIcon : Singleton<LVIcon> {
	public Texture2D[] icons;
	public int[] ChangeIconLvNumber;
	
	public AudioClip clickClip;
	
	private AudioSource clickAudio;
	
	// Use this for initialization
	void Start () {
		clickAudio = GetComponent<AudioSource>();	
	}
	
	public void PlayClickSound(){
		clickAudio.PlayOneShot (clickClip);
	}
}
