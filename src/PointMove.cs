/*
 * Bobs the object: it rises at moveSpeed units per second until local y reaches -0.85. It then
 * eases toward world point (4, -1.2) until within 0.1 of (4, -1.15), then rises again.
 */
using UnityEngine;
/**
 * 骷髅移动
 * */
public class PointMove : MonoBehaviour {

	public float moveSpeed;

	private bool isMoveDown;
	
	
	Transform _trs;
	
	// Use this for initialization
	void Start () {
		_trs = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (isMoveDown) {
			// Lerp by moveSpeed times deltaTime covers that fraction of the remaining gap each
			// frame, so the motion slows near the target.
			_trs.position = Vector3.Lerp(_trs.position, new Vector3(4f,-1.2f,0), moveSpeed*Time.deltaTime);
			
			if (Vector3.Distance(new Vector3(4f,-1.15f,0),_trs.position)<=0.1f) {
				isMoveDown = false;
			}
		}else{
			_trs.position += (Vector3.up*moveSpeed*Time.deltaTime);
			
			if (_trs.localPosition.y>=-0.85f) {
				isMoveDown = true;
			}
		}
	}
}
