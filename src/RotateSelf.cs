/*
 * Spins the object about z at speed degrees per second, clockwise for positive speed, keeping its
 * starting x and y angles.
 */
using UnityEngine;
/**
 * 自转
 * */
public class RotateSelf : MonoBehaviour {
	
	public float speed;

	Transform _trs;
	
	Vector3 org_rotate;
	
	void Start(){
		_trs = transform;
		org_rotate = _trs.rotation.eulerAngles;
	}
	
	void Update(){
		org_rotate.z -=speed*Time.deltaTime;
		_trs.rotation = Quaternion.Euler(org_rotate);
		
	}
}
