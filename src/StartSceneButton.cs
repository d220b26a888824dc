/*
 * Start-menu button whose Clicked action depends on buttonType: load the LevelSelect scene, open a
 * store page, or quit.
 */
using UnityEngine;
using DG.Tweening;
/**
 * 菜单按钮
 * */
public class StartSceneButton : MonoBehaviour {


	// menu button type
	public enum StartButtonType
	{
		PlayButton,
		MoreGameButton,
		ExitButton
	}
	
	public StartButtonType buttonType;
	
	
	/** other more game **/
	public string moreGameURL;
	private Transform mTransform;
	public Ease myEaseType;
	
	public void Clicked()
	{
		switch (buttonType) {
		case StartButtonType.PlayButton:
			{
				Application.LoadLevel("LevelSelect");
				break;
			}
			
		case StartButtonType.MoreGameButton: 
			{
				getMoreGames();
				break;
			}
			
		case StartButtonType.ExitButton:
			{
				Application.Quit();
				break;
			}
				
		default: 
			break;
		}
		

	}
	
	void Start(){
		mTransform = transform;
		
		// Sets up DOTween with recycling off, safe mode on and only errors logged.
		DOTween.Init (false, true, LogBehaviour.ErrorsOnly);
		// Loops forever, scaling up to 1.08 over one second and back.
		mTransform.DOScale (new Vector3 (1.08f, 1.08f, 1f), 1f).SetLoops (-1, LoopType.Yoyo);
	}
	
	void loadAndroidGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	void loadiOSGames()
	{
		Application.OpenURL("https://itunes.apple.com/us/artist/example-studio/id000000000");
	}
	
	/// <summary>
	/// Always opens the Android store page.
	/// </summary>
	public void getMoreGames()
	{
		loadAndroidGames();
	}
}
