// Stand-in for Mad Level Manager: the arguments and name of the level being played, set by its level
// select screen, and the saved profile, kept in memory.
using System.Collections.Generic;

namespace MadLevelManager {
	public static class MadLevel {
		public static string arguments;
		public static string currentLevelName;
	}

	public static class MadLevelProfile {
		// What has been saved, by "level.property".
		public static readonly SortedDictionary<string, bool> saved = new SortedDictionary<string, bool>();

		public static void Reset () { saved.Clear(); }
		public static void SetLevelBoolean (string levelName, string property, bool value) { saved[levelName + "." + property] = value; }
		public static void SetCompleted (string levelName, bool completed) { SetLevelBoolean(levelName, "completed", completed); }
		public static void SetLocked (string levelName, bool locked) { SetLevelBoolean(levelName, "locked", locked); }
	}
}
