using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs typed lines through the start, as a player would, on a fresh start scene and profile.
static class Play {
	public static void Lines (params string[] lines) {
		Application.quit = false;
		Application.openedURL = null;
		MadLevelProfile.Reset();
		Host.Open();
		More(lines);
	}

	public static void More (params string[] lines) {
		foreach (string line in lines) {
			Assert.True(Host.Do(line), line);
		}
	}

	public static T Find<T> () where T : Object {
		return Host.Find<T>();
	}

	// Changes the game scene as the Inspector would, before the scene's first frame.
	public static void SetUpGame (System.Action setUp) {
		System.Action build = Application.scenes["Game"];
		Application.scenes["Game"] = () => {
			build();
			setUp();
		};
	}

	public static string[] Heard (AudioSource source) {
		return source.played.Select(c => c.name).ToArray();
	}
}
