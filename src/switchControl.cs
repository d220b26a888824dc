/*
 * Switch that opens its targets once until closed. OpenTheDoor returns false if already open;
 * otherwise it rotates to openAngel and drives only the first present target, in order: doors,
 * then bPlat, then sMovePlat. CloseTheDoor rotates to closeAngel and sets closing on doors or
 * bPlat, and leaves sMovePlat alone.
 */
using UnityEngine;
/**
 * 开关控制
 * */
public class switchControl : MonoBehaviour {

	public Transform switchObject;
	
	//旋转圆的角度
	public float openAngel = -106;
	public float closeAngel = 10;
	
	//控制的门数组
	public doorControl[] doors;
	//控制其他的平台
	public borkenPlat bPlat;
	public SwitchMovePlat sMovePlat;

	//开关的状态
	public switchStatus  switch_status = switchStatus.close;
	
	public bool OpenTheDoor(){
		if (switch_status == switchStatus.open) {
			return false;
		}else{
			switch_status = switchStatus.open;
			
			switchObject.localRotation = Quaternion.Euler (0, 0, openAngel);
			
			if (doors.Length!= 0) {
				foreach (doorControl item in doors) {
					item.isOpening = true;
				}	
			}else if(bPlat != null){
				bPlat.isOpening = true;
			}else if(sMovePlat!=null){
				sMovePlat.setUse();
			}
			
			return true;
		}
	}
	
	public void CloseTheDoor(){
		switch_status = switchStatus.close;
			
		switchObject.localRotation = Quaternion.Euler (0, 0, closeAngel);
		
		if (doors.Length != 0) {
			foreach (doorControl item in doors ) {
				item.isClosing = true;
			}	
		}else if(bPlat != null){
			bPlat.isClosing = true;
		}
	}
}
