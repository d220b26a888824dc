using UnityEngine;

/// <summary>
/// One-way platform that travels once through movePoints and stops at the last point.
/// </summary>
public class SwitchMovePlat : MonoBehaviour {
	public bool CouldMove;
	
	private bool moveDirOrder = true;
	
	public Transform[] movePoints;
	
	private Transform nextPoint;
	
	
	private int nextNumber;
	
	public Transform PlatBody;
	
	public float moveSpeed;
	
	private bool isUsed;

	// Use this for initialization
	void Start () {
		// Always starts still, whatever CouldMove is in the Inspector.
		CouldMove = false;
		if (movePoints.Length > 0) {
			// The first target is movePoints[1], or the only point when there is one.
			nextNumber = movePoints.Length > 1 ? 1 : 0;
			nextPoint = movePoints[nextNumber] ;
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
			if (Vector3.Distance(PlatBody.position,nextPoint.position)<0.15f) {
				if (nextNumber < movePoints.Length -1) {
					nextNumber ++;
					nextPoint = movePoints[nextNumber];
				}else{
					moveDirOrder = false;
					CouldMove = false;
				}
			}
		}
	}
	
	public void setUse(){
		// isUsed lets only the first call start the platform, so it never runs twice.
		if (!isUsed) {
			isUsed = true;
			CouldMove = true;
		}
	}
}
