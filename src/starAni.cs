/*
 * Plays a result star after enabling its sprite. FillType raises fillAmount by moveSpeed times 0.1
 * per second, so moveSpeed 5 fills in 2 seconds. MoveInType uses a DOTween sequence to move local
 * y to 0 over 0.65 s while scaling to one over 0.64 s, with ease starEffect. PlayStarAni needs
 * Start to have run first, since it uses star and mTransform.
 */
using UnityEngine;
using DG.Tweening;
public class starAni : MonoBehaviour {

	public enum StarEffectType{
		FillType,
		MoveInType
	}
	
	bool isPlayAni;
	UISprite star;
	
	float fillProgress;
	
	public float moveSpeed;
	public StarEffectType starType;
	
	public Ease starEffect;
	
	private Transform mTransform;

	// Use this for initialization
	void Start () {
		star = transform.GetComponent<UISprite>();
		mTransform = transform;
		DOTween.Init (false, true, LogBehaviour.ErrorsOnly);
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlayAni) {
			switch(starType){
			case StarEffectType.FillType:
				fillProgress +=Time.deltaTime*moveSpeed*0.1f;
				star.fillAmount = fillProgress;
				
				if(star.fillAmount >= 1f){
					isPlayAni = false;
				}
				break;
			case StarEffectType.MoveInType:
				break;
			}
		}
	}
	
	public void PlayStarAni(){
		star.enabled = true;
		isPlayAni = true;
		
		if (starType == StarEffectType.MoveInType) {
			Sequence mSequence = DOTween.Sequence ();
			mSequence.Append (mTransform.DOLocalMoveY (0f, 0.65f));
			mSequence.Join (mTransform.DOScale (Vector3.one, 0.64f));
			mSequence.SetEase (starEffect);
		}
	}
}
