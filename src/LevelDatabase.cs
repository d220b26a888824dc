using UnityEngine;

/// <summary>
/// The levels' item counts as the Inspector sets them, looked up by level ID.
/// </summary>
public class LevelDatabase : MonoBehaviour {

	[System.Serializable]
	public class LevelData {
		public int ID;
		public int BookNumber;
		public int StoneNumber;
	}

	public LevelData[] levels;

	public LevelData GetByID (int id) {
		foreach (LevelData level in levels) {
			if (level.ID == id) {
				return level;
			}
		}
		return null;
	}
}
