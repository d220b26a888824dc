/*
 * Moves PlatBody back and forth along movePoints while CouldMove is true, at moveSpeed units per
 * second. Within 0.15 of a point it aims at the next point, reversing at either end. MoveMethod is
 * public, and borkenPlat calls it from its own Update.
 */
using UnityEngine;
/**
 * 平台运动控制
 * */
public class PlatControl : MonoBehaviour {

	public bool CouldMove;
	
	private bool moveDirOrder = true;
	
	public Transform[] movePoints;
	
	private Transform nextPoint;
	
	
	private int nextNumber;
	
	public Transform PlatBody;
	
	public float moveSpeed;

	// Use this for initialization
	void Start () {
		// The first target is movePoints[1], so the body is expected to start at point 0.
		if (movePoints.Length > 0) {
			nextPoint = movePoints[1] ;
			nextNumber = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		MoveMethod ();	
	}
	
	public void MoveMethod(){
		if (CouldMove) {
			PlatBody.position = Vector3.MoveTowards(PlatBody.position, nextPoint.position,Time.deltaTime*moveSpeed);
			
			//判断移动
			if (moveDirOrder) {
				if (Vector3.Distance(PlatBody.position,nextPoint.position)<0.15f) {
					// With three points the targets run 1, 2, 1, 0, 1, 2 and so on; reaching an
					// end flips moveDirOrder and steps one back.
					if (nextNumber < movePoints.Length -1) {
						nextNumber ++;
						nextPoint = movePoints[nextNumber];
					}else{
						moveDirOrder = false;
						nextNumber--;
						nextPoint = movePoints[nextNumber];
					}
				}
			}else{
				
				if (Vector3.Distance(PlatBody.position,nextPoint.position)<0.15f) {
					if (nextNumber > 0) {
						nextNumber--;
						nextPoint = movePoints[nextNumber];
					}else{
						moveDirOrder = true;
						nextNumber++;
						nextPoint = movePoints[nextNumber];
					}
				}
			}
		}
	}
}
