/*
 * Tracks one level's ammo, enemy kills and play time, and runs the win or lose ending. Awake reads
 * the starting book and stone counts from the level record. Start copies them into the counts left
 * and shows them as two-digit sprites. UseWeapon spends ammo and addKilledEnemy counts kills;
 * either can lead to PlayGameOver or PlayGameOverWin. Both of those are guarded by isGameStart, so
 * only the first ending to fire runs. A win then runs a timed Invoke chain: ShowGameOverTween
 * works out the stars and saves them, showStar plays each star, and showButtons shows the menu
 * buttons.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager> {

	public LevelDatabase lvDB;
	public UISprite ItemNubmerRemind;
	public UISprite ItemNubmerRemindGe;

	public UISprite ItemNumberAll;
	public UISprite ItemNumberAllGe;
	
	public GameObject RocketObject;
	/// <summary>
	/// itemNumbers holds the starting count for each item type: index 0 is books and index 1 is
	/// stones. currentItemNumbers holds how many are left.
	/// </summary>
	int[] itemNumbers;
	int[] currentItemNumbers;
	int currentWeapon;
	
	public TweenPosition GameOverTween;
	
	int LevelEnemyNumber;
	int KilledEnemyNumber;
	
	/// <summary>
	/// A count is shown as a tens sprite and a units sprite, so 23 gives the sprite names "2" and
	/// "3".
	/// </summary>
	int GeDigit;
	int ShiDigit;

	public starAni[] starEffects;
	public TweenScale[] MenuButtonEffects;
	public GameObject gameScenePanel;
	
	[HideInInspector]
	public int GetStarNumber;
	public CameraShake cs;
	
	public bool isWin;
	
	int BookAll;
	float playTime;
	
	public GameObject LoseObejct;
	//google get
	private GoogleMobileADScript GoogleADMob;

	public bool isGameStart= true;
	
	void Awake(){
		playTime = 0f;
		itemNumbers = new int[2];
		// The level ID comes from the MadLevel arguments string; int.Parse throws if that string
		// is not a number.
		itemNumbers[0] = lvDB.GetByID (int.Parse(MadLevelManager.MadLevel.arguments)).BookNumber;
		itemNumbers[1] = lvDB.GetByID (int.Parse(MadLevelManager.MadLevel.arguments)).StoneNumber;
		// BookAll keeps the starting book count, because currentItemNumbers[0] drops as books are
		// thrown and the star rule needs the original.
		BookAll = itemNumbers [0];
	}
	
	void Start(){
		currentItemNumbers = new int[itemNumbers.Length];
		for (int i = 0; i < itemNumbers.Length; i++) {
			currentItemNumbers[i] = itemNumbers[i];
		}
		
		currentWeapon = 0;
		
		// A level with no stones hides the rocket object.
		if (itemNumbers[1] == 0) {
			RocketObject.SetActive(false);	
		}
		
		ShiDigit = currentItemNumbers[currentWeapon]/10;
		GeDigit = currentItemNumbers[currentWeapon]%10;
		
		ItemNubmerRemind.spriteName = ShiDigit.ToString();
		ItemNubmerRemindGe.spriteName = GeDigit.ToString();
		
		ItemNumberAll.spriteName = ShiDigit.ToString();
		ItemNumberAllGe.spriteName = GeDigit.ToString();
		
		// Enemies are counted once, here, by tag; an enemy tagged after Start is not counted
		// toward the win.
		LevelEnemyNumber = GameObject.FindGameObjectsWithTag("Enemy").Length;

		//google get
		GoogleADMob = GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();
	}
	
	void Update(){
		playTime += Time.deltaTime;
	}
	
	/// <summary>
	/// Switches the current weapon to bulletID and redraws the left count from currentItemNumbers
	/// and the total from itemNumbers.
	/// </summary>
	public void ChangeItemBullet(int bulletID){
		currentWeapon = bulletID;
		
		ShiDigit = currentItemNumbers[bulletID]/10;
		GeDigit = currentItemNumbers[bulletID]%10;
		
		ItemNubmerRemind.spriteName = ShiDigit.ToString();
		ItemNubmerRemindGe.spriteName = GeDigit.ToString();
		
		ShiDigit = itemNumbers[bulletID]/10;
		GeDigit = itemNumbers[bulletID]%10;
		
		ItemNumberAll.spriteName = ShiDigit.ToString();
		ItemNumberAllGe.spriteName = GeDigit.ToString();
		
	}
	
	/// <summary>
	/// The first call wins the level; clearing isGameStart turns any later PlayGameOver or repeated
	/// win into a no-op.
	/// </summary>
	public void PlayGameOverWin(){
		if (isGameStart) {
			SoundManager.Instance.PlayWinSound();

			LoseObejct.SetActive(false);
			
			isGameStart = false;
			isWin = true;
			
			//Google Get Admob
			GoogleADMob.GetBanner().Show();
			Invoke ("ShowGameOverTween",0.6f);
		}
	}
	
	void ShowGameOverTween(){
		gameScenePanel.SetActive (false);
		
		GameOverTween.Play ();
		
		// One star for winning, one for keeping enough books, one for playTime of at most 49
		// seconds. playTime is read here, so it includes the 0.6 second delay after the win. For
		// example, BookAll 10 with 7 books left at 40 seconds gives 3 stars.
		if (isWin) {
			
			GetStarNumber = 1;
			
			
			// The second star needs at least two-thirds of the books left, rounded down. For
			// example, BookAll 10 gives 20/3 = 6.
			int MinBook = BookAll*2/3;
			if(currentItemNumbers [0] >= MinBook){
				
				GetStarNumber ++; 
			}
			
			if(playTime <= 49f){
				GetStarNumber ++;
			}
			SaveLevel();
			
			Invoke("showStar",0.9f);			
		}
	}
	
	/// <summary>
	/// Star flags are set cumulatively, so 2 stars sets star_1 and star_2. It then marks this level
	/// complete and unlocks "Level" plus the next number; loadSceneNumber 4 unlocks "Level5".
	/// </summary>
	void SaveLevel(){
		if (GetStarNumber == 1) {			
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_1",true);
		} else if (GetStarNumber == 2) {
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_1",true);
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_2",true);
		} else if (GetStarNumber == 3) {
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_1",true);
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_2",true);
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_3",true);
		}
		
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);		
		string nextLevel = "Level"+ (GlobeBoard.loadSceneNumber+1).ToString();
		MadLevelManager.MadLevelProfile.SetLocked (nextLevel,false);
	}
	
	/// <summary>
	/// Star 1 plays at once, star 2 at 0.7 s and star 3 at 1.4 s. The buttons come 0.7 s after the
	/// last star, at 0.7, 1.4 or 2.1 s.
	/// </summary>
	void showStar(){
		switch (GetStarNumber) {			
		case 1:
			showStar1();
			
			Invoke("showButtons",0.7f);
			
			break;
		case 2:
			showStar1();
			Invoke("showStar2",0.7f);
			Invoke("showButtons",1.4f);
			
			break;
		case 3:
			showStar1();
			
			Invoke("showStar2",0.7f);
			Invoke("showStar3",1.4f);
			
			Invoke("showButtons",2.1f);

			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Each star schedules this shake and sound 0.46 s after its animation starts.
	/// </summary>
	void showCS(){
		cs.setShake();
		SoundManager.Instance.PlayGetHeartSound();	
		CancelInvoke("showCS");
	}
	
	void showStar1(){
		starEffects[0].PlayStarAni();

		Invoke("showCS",0.46f);
	}
	
	void showStar2(){
		starEffects[1].PlayStarAni();

		CancelInvoke("showStar2");		
		Invoke("showCS",0.46f);
	}
	
	void showStar3(){
		starEffects[2].PlayStarAni();
		CancelInvoke("showStar3");
		Invoke("showCS",0.46f);
	}
	
	void showButtons(){
		for (int i = 0; i < MenuButtonEffects.Length; i++) {
			MenuButtonEffects[i].Play();
		}
		
		CancelInvoke("showButtons");
	}
	
	/// <summary>
	/// The loss screen plays only the first two button tweens.
	/// </summary>
	void showButtonsNoNext(){
		MenuButtonEffects [0].Play ();
		MenuButtonEffects [1].Play ();
		
		CancelInvoke("showButtonsNoNext");
	}
	
	/// <summary>
	/// The loss path: it shows the tween and panel at once and the buttons after 1 s. It does
	/// nothing if an ending already ran.
	/// </summary>
	public void PlayGameOver(){
		if (isGameStart) {
			isGameStart = false;
			
		
			GameOverTween.Play();
			gameScenePanel.SetActive (false);
			
			//Google Get Admob
			GoogleADMob.GetBanner().Show();
			
			LoseObejct.SetActive(true);
			SoundManager.Instance.PlayLoseSound();
			isWin = false;
			Invoke ("showButtonsNoNext",1f);
		}
	}
	
	/// <summary>
	/// Returns false and changes nothing when the current weapon is empty. Otherwise it spends one
	/// and redraws both counts.
	/// </summary>
	public bool UseWeapon(){
		if (currentItemNumbers [currentWeapon] <= 0) {
			return false;
		}
		
		currentItemNumbers[currentWeapon] -=1;
		
		ShiDigit = currentItemNumbers[currentWeapon]/10;
		GeDigit = currentItemNumbers[currentWeapon]%10;
		
		ItemNubmerRemind.spriteName = ShiDigit.ToString();
		ItemNubmerRemindGe.spriteName = GeDigit.ToString();
		
		ShiDigit = itemNumbers[currentWeapon]/10;
		GeDigit = itemNumbers[currentWeapon]%10;
		
		ItemNumberAll.spriteName = ShiDigit.ToString();
		ItemNumberAllGe.spriteName = GeDigit.ToString();
		
		// Running out of books, index 0, schedules a loss 3 s later whatever weapon is selected.
		// If the last enemy is hit in that time, the win clears isGameStart and the delayed
		// PlayGameOver does nothing.
		if (currentItemNumbers [0] <= 0) {
			Invoke("PlayGameOver",3f);
		}
		
		return true;
	}
	
	/// <summary>
	/// The win fires once the kill count reaches the Start-time enemy count; with no enemies, the
	/// first call wins.
	/// </summary>
	public void addKilledEnemy(){
		KilledEnemyNumber ++;
		
		if (KilledEnemyNumber >= LevelEnemyNumber) {
			PlayGameOverWin();
		}
	}
}
