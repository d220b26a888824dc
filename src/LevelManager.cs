/*
 * Picks the current level number, stores it in GlobeBoard for later saves, shows it as tens and
 * units sprites in two places, and activates only that level's object. A nonzero currentLevel set
 * in the inspector overrides the MadLevel arguments.
 */
using UnityEngine;

public class LevelManager : Singleton<LevelManager> {
	
	public GameObject[] levels;
	public GameObject[] levelInfos;
	public int currentLevel;
	
	public UISprite levelGe;
	public UISprite levelShi;
	
	int geDigit;
	int shiDigit;
	
	public UISprite finalGe;
	public UISprite finalShi;
	
	// Use this for initialization
	void Awake () {
		if (currentLevel != 0) {
			GlobeBoard.loadSceneNumber  = currentLevel;
		}else{
			GlobeBoard.loadSceneNumber = int.Parse(MadLevelManager.MadLevel.arguments);
		}
		
		shiDigit = GlobeBoard.loadSceneNumber/10;
		geDigit = GlobeBoard.loadSceneNumber%10;
		
		levelShi.spriteName = shiDigit.ToString();
		levelGe.spriteName = geDigit.ToString();
		
		finalShi.spriteName = shiDigit.ToString();
		finalGe.spriteName = geDigit.ToString();
		
		for (int i = 0; i < levels.Length; i++) {
			levels[i].SetActive(false);
		}
		
		// Level numbers start at 1, so level 1 is levels[0]; the number must be between 1 and
		// levels.Length.
		levels[GlobeBoard.loadSceneNumber-1].SetActive(true);
		levelInfos[0].SetActive(false);
		levelInfos[1].SetActive(false);
		// Only levels 1 and 3 show an info panel, levelInfos[0] and levelInfos[1] respectively.
		if (GlobeBoard.loadSceneNumber == 1) {
			levelInfos[0].SetActive(true);
		}else if (GlobeBoard.loadSceneNumber == 3) {
			levelInfos[1].SetActive(true);
		}
		
	}
}
