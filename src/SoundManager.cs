/*
 * Plays named sound effects through three AudioSources. peopleSource carries throw and book
 * pickup, toolSource carries bounce, and otherSource carries all the rest. Each method swaps the
 * source's clip and plays it, so a new sound on the same source replaces the one playing.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager> {

	public AudioSource peopleSource;
	public AudioSource toolSource;
	public AudioSource otherSource;

	public AudioClip bombClip;
	public AudioClip hitWallClip;
	public AudioClip bounceClip;
	public AudioClip clickClip;
	public AudioClip winClip;
	public AudioClip loseClip;
	public AudioClip throwClip;
	public AudioClip getBookClip;
	public AudioClip GetHeartClip;
	
	public void PlayGetHeartSound(){
		otherSource.clip = GetHeartClip;
		otherSource.Play();
	}
	
	public void PlayThrowSound(){
		peopleSource.clip = throwClip;
		peopleSource.Play();
	}
	
	public void PlayGetBookSound(){
		peopleSource.clip = getBookClip;
		peopleSource.Play();
	}
	
	public void PlayWinSound(){
		otherSource.clip = winClip;
		otherSource.Play();
	}
	
	public void PlayLoseSound(){
		otherSource.clip = loseClip;
		otherSource.Play();
	}
	
	public void PlayClickSound(){
		otherSource.clip = clickClip;
		otherSource.Play();
	}
	
	public void PlayBounceSound(){
		toolSource.clip = bounceClip;
		toolSource.Play();
	}
	
	public void PlayHitWallSound(){
		otherSource.clip = hitWallClip;
		otherSource.Play();
	}
	
	public void PlayBombSound(){
		otherSource.clip = bombClip;
		otherSource.Play();
	}
}
