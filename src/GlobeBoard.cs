/// <summary>
/// Static fields shared across scenes; LevelManager sets loadSceneNumber and SaveLevel reads it.
/// </summary>
public class GlobeBoard  {

	public static string loadSceneName;
	
	public static int loadSceneNumber;
}
