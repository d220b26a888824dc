/*
 * With a 2 in 10 chance per scene, shows the strange object. After a random delay of 2.1 to 8.1
 * seconds, it slides the object left at moveSpeed units per second.
 */
using UnityEngine;

public class StrangeManager : Singleton<StrangeManager> {

	bool showStrange;
	int RandomNumber;
	
	public GameObject strange;
	
	public float moveSpeed;
	
	float beginTime;
	float waitedTime;

	bool isBegin;
	
	// Use this for initialization
	void Start () {
		RandomNumber = Random.Range (0,10);
		
		// Random.Range(0,10) returns an int from 0 to 9, so only 3 or 7 show the object.
		if (RandomNumber == 3 || RandomNumber == 7) {
			showStrange = true;
			strange.SetActive(true);
			beginTime = Random.Range(2.1f,8.1f);

		}else{
			showStrange = false;
			strange.SetActive(false);
		}
	}

		// Update is called once per frame
		void Update () {
			if (showStrange) {
				if(!isBegin){
					waitedTime +=Time.deltaTime;
					
					if(waitedTime >beginTime){
						waitedTime = 0f;
						isBegin = true;
					}
				}
				
				
			}
			if (showStrange && isBegin) {
			strange.transform.position += (Vector3.left * moveSpeed * Time.deltaTime);
			
			// Past x = -13 it jumps 30 to 39 units right, since the int Range excludes 40, and
			// keeps sliding.
			if(strange.transform.position.x <-13f){
				strange.transform.position+= new Vector3(Random.Range(30,40),0,0);
			}
		}
	}
}
