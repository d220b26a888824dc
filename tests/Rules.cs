/*
 * Pins the branches behind those jobs: star rating by time and throws, ignored repeat hits, and an
 * Inspector level overriding the chosen one.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class Rules {
	/// <summary>
	/// Waiting 50 seconds or throwing two more each cost one star, and doing both costs two.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 3)]
	[InlineData(0, 3, 2)]
	[InlineData(50, 1, 2)]
	[InlineData(50, 3, 1)]
	public void StarsRateBooksLeftAndTimeAndAWinBeatsTheLaterLoss (int wait, int throws, int stars) {
		Play.Lines("play", "level 1", "wait " + (wait + 1));
		for (int i = 0; i < throws; i++) {
			Play.More("throw");
		}
		// The five seconds after the win leave room for a late loss, so the hidden lose panel
		// shows the win held.
		Play.More("hit enemy 0", "hit enemy 1", "wait 5");
		GameManager game = Play.Find<GameManager>();
		Assert.Equal(stars, game.GetStarNumber);
		Assert.Equal(stars, MadLevelProfile.saved.Keys.Count(k => k.StartsWith("Level1.star_")));
		Assert.Equal(new[] { "win" }.Concat(Enumerable.Repeat("getHeart", stars)), Play.Heard(Play.Find<SoundManager>().otherSource));
		Assert.False(game.LoseObejct.activeInHierarchy);
	}

	[Fact]
	public void SecondHitsOnAnEnemyOrASwitchChangeNothing () {
		Play.Lines("play", "level 1", "hit enemy 0", "hit switch", "wait 1.5");
		Assert.False(GameObject.FindGameObjectsWithTag("Enemy")[0].GetComponent<enemyControl>().setHappy());
		Assert.True(Play.Find<GameManager>().isGameStart);
		switchControl sw = Play.Find<switchControl>();
		// Once the switch is open, OpenTheDoor returns false.
		Assert.False(sw.OpenTheDoor());
		Assert.All(sw.doors, d => Assert.False(d.isOpening));
	}

	[Fact]
	public void InspectorLevelOverridesTheSelectedLevel () {
		Play.Lines("play");
		// currentLevel 2, set before the first frame, beats the selected level 1.
		Play.SetUpGame(() => Play.Find<LevelManager>().currentLevel = 2);
		Play.More("level 1");
		LevelManager levels = Play.Find<LevelManager>();
		Assert.Equal("2", levels.levelGe.spriteName);
		Assert.Equal(new[] { false, true, false }, levels.levels.Select(l => l.activeInHierarchy));
		Assert.All(levels.levelInfos, i => Assert.False(i.activeInHierarchy));
	}
}
