/*
 * Turns the enemy happy on its first hit: it hides Point, sets the isGet animation, shows
 * bookItem, and reports the kill. setHappy returns true only on that first hit, so each enemy
 * counts once.
 */
using UnityEngine;

public class enemyControl : MonoBehaviour {

	Animator _ani;
	
	public GameObject bookItem;

	public GameObject Point;
	
	bool isHappy;
	
	void Start () {
		_ani = GetComponent<Animator>();
	}
	
	public bool setHappy(){
		if (!isHappy) {
			
			if(Point != null){
				Point.SetActive(false);
			}
			_ani.SetBool("isGet",true);
			bookItem.SetActive(true);
			
			isHappy = true;
			GameManager.Instance.addKilledEnemy();
			return true;
		}else{
			return false;
		}
	}
}
