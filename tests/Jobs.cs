/*
 * Drives the game end to end through the Play helpers. Each test starts from a fresh start scene
 * and profile with Play.Lines and adds steps with Play.More. It then finds scene objects by type
 * or name and checks their sprites, transforms, saved profile keys and the clips each AudioSource
 * played. Timed checks place an event between two waits. Play.SetUpGame is called after the
 * level-select scene opens and before "level 1", so its change runs just after the Game scene is
 * built.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

// One test a job of the game, from the start.
public class Jobs {
	[Fact]
	public void StartMenuPulsesHidesTheBannerAndRunsItsButtons () {
		// One second in, the play button's scale is between 1.07 and 1.08, and a second later it
		// is back near 1, so the pulse is checked at both ends.
		Play.Lines("wait 1");
		Transform button = GameObject.Find("PlayButton").transform;
		Assert.InRange(button.localScale.x, 1.07f, 1.08f);
		Play.More("wait 1");
		Assert.InRange(button.localScale.x, 1f, 1.01f);
		Assert.False(Play.Find<GoogleMobileADScript>().GetBanner().shown);
		Play.More("more");
		// Play.Lines cleared openedURL, so the store address can only come from the "more" button.
		Assert.Equal(Scenes.StoreURL, Application.openedURL);
		Play.More("exit");
		Assert.True(Application.quit);
		// A new Play.Lines resets quit and the URL, so "play" is tested from a clean start and not
		// after exit.
		Play.Lines("play");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartShowsItsNumberLevelAndInfo () {
		Play.Lines("play", "level 3");
		LevelManager levels = Play.Find<LevelManager>();
		// For level 3, levelShi/levelGe and finalShi/finalGe both read 0 then 3.
		Assert.Equal(new[] { "0", "3", "0", "3" }, new[] { levels.levelShi, levels.levelGe, levels.finalShi, levels.finalGe }.Select(s => s.spriteName));
		// Of the three level objects only the third is active, and of the two info objects only
		// the second.
		Assert.Equal(new[] { false, false, true }, levels.levels.Select(l => l.activeInHierarchy));
		Assert.Equal(new[] { false, true }, levels.levelInfos.Select(i => i.activeInHierarchy));
	}

	[Fact]
	public void ItemCountsComeFromTheLevelAndFollowTheWeapon () {
		Play.Lines("play", "level 1", "weapon 1");
		GameManager game = Play.Find<GameManager>();
		// On level 1 with weapon 1, the remaining and total sprites both read 0 then 2.
		Assert.Equal(new[] { "0", "2", "0", "2" }, new[] { game.ItemNubmerRemind, game.ItemNubmerRemindGe, game.ItemNumberAll, game.ItemNumberAllGe }.Select(s => s.spriteName));
		Assert.True(game.RocketObject.activeInHierarchy);
		Play.More("weapon 0");
		Assert.Equal("3", game.ItemNubmerRemindGe.spriteName);
		// A fresh start of level 3 with no weapon line leaves the rocket hidden.
		Play.Lines("play", "level 3");
		Assert.False(Play.Find<GameManager>().RocketObject.activeInHierarchy);
	}

	[Fact]
	public void ThrowingSpendsItemsRefusesAtZeroAndLosesThreeSecondsAfterTheLastBook () {
		// Level 2 gives two items, so the third throw is refused: the count stops at 0 and only
		// two throw sounds reach peopleSource.
		Play.Lines("play", "level 2", "throw", "throw", "throw");
		GameManager game = Play.Find<GameManager>();
		Assert.Equal("0", game.ItemNubmerRemindGe.spriteName);
		Assert.Equal("2", game.ItemNumberAllGe.spriteName);
		Assert.Equal(new[] { "throw", "throw" }, Play.Heard(Play.Find<SoundManager>().peopleSource));
		Assert.True(Play.Find<HeroControl>().GetComponent<Animator>().parameters["isShoot"]);
		Assert.False(game.UseWeapon());
		// Changing weapon does not refill the count.
		Play.More("weapon 1", "throw");
		Assert.Equal("0", game.ItemNubmerRemindGe.spriteName);
		// The throws take no time, so the game is still running at 2.8 seconds and stopped by 3.0.
		Play.More("wait 2.8");
		Assert.True(game.isGameStart);
		Play.More("wait 0.2");
		Assert.False(game.isGameStart);
	}

	[Fact]
	public void HittingEveryEnemyWinsRatesSavesAndPlaysTheStars () {
		// Level 1 has two enemies, and hitting only the first does not win.
		Play.Lines("play", "level 1", "throw", "hit enemy 0");
		GameManager game = Play.Find<GameManager>();
		AudioSource other = Play.Find<SoundManager>().otherSource;
		Assert.False(game.isWin);
		Play.More("hit enemy 1");
		Assert.True(game.isWin);
		Assert.True(Play.Find<GoogleMobileADScript>().GetBanner().shown);
		Assert.Equal(new[] { "win" }, Play.Heard(other));
		// 1.6 seconds after the win the rating is saved: completed, one key per star, then Level2
		// unlocked, in this key order.
		Play.More("wait 1.6");
		Assert.Equal(3, game.GetStarNumber);
		Assert.Equal(new[] { "Level1.completed", "Level1.star_1", "Level1.star_2", "Level1.star_3", "Level2.locked" }, MadLevelProfile.saved.Keys);
		Assert.False(MadLevelProfile.saved["Level2.locked"]);
		Assert.Equal(new[] { true, false, false }, game.starEffects.Select(s => s.GetComponent<UISprite>().enabled));
		Play.More("wait 0.5");
		// Positions are compared through ToString at two decimals. Here game.cs has moved off the
		// origin in the middle of its animation.
		Assert.NotEqual(new Vector3().ToString(), game.cs.transform.position.ToString());
		Play.More("wait 0.3");
		Assert.Equal(new[] { true, true, false }, game.starEffects.Select(s => s.GetComponent<UISprite>().enabled));
		Play.More("wait 2");
		// Two seconds later all three getHeart sounds have played, game.cs is back at the origin
		// and every star and menu button has settled.
		Assert.Equal(new[] { "win", "getHeart", "getHeart", "getHeart" }, Play.Heard(other));
		Assert.Equal(new Vector3().ToString(), game.cs.transform.position.ToString());
		Assert.True(game.starEffects[0].GetComponent<UISprite>().fillAmount >= 1f);
		Assert.Equal(0f, game.starEffects[1].transform.localPosition.y, 2);
		Assert.All(game.MenuButtonEffects, b => Assert.Equal(1f, b.transform.localScale.x));
	}

	[Fact]
	public void LosingOnceShowsTheLosePanelAndTwoButtons () {
		// The two items of level 2 are thrown and 3.1 seconds pass, so the timed loss comes before
		// PlayGameOver is called directly.
		Play.Lines("play", "level 2", "throw", "throw", "wait 3.1");
		GameManager game = Play.Find<GameManager>();
		game.PlayGameOver();
		Assert.True(game.LoseObejct.activeInHierarchy);
		Assert.False(game.gameScenePanel.activeInHierarchy);
		Assert.True(Play.Find<GoogleMobileADScript>().GetBanner().shown);
		// Exactly one lose sound is expected after the timed loss and this direct call.
		Assert.Equal(new[] { "lose" }, Play.Heard(Play.Find<SoundManager>().otherSource));
		Play.More("wait 1.5");
		Assert.Equal(0f, game.GameOverTween.transform.localPosition.y);
		// The first two menu buttons reach scale 1 and the third stays at 0.
		Assert.Equal(new[] { 1f, 1f, 0f }, game.MenuButtonEffects.Select(b => b.transform.localScale.x));
	}

	[Fact]
	public void SwitchOpensItsDoorsOnceWithHitParticles () {
		// The switch is hit twice, but the hit particles play once, so the second hit changes
		// nothing.
		Play.Lines("play", "level 1", "hit switch", "hit switch");
		switchControl sw = Play.Find<switchControl>();
		Assert.Equal(switchStatus.open, sw.switch_status);
		Assert.Equal(-106f, sw.switchObject.localRotation.eulerAngles.z);
		Assert.All(sw.doors, d => Assert.True(d.isOpening));
		ParticleSystem hit = Play.Find<PSManager>().HitPS;
		Assert.Equal(1, hit.plays);
		Assert.Equal(sw.transform.position.ToString(), hit.transform.position.ToString());
	}

	/// <summary>
	/// Each case sets the type of doors[1]. A TimeDoor shuts back to scale 1 and the switch closes,
	/// while a normal door stays open at 0.07.
	/// </summary>
	[Theory]
	[InlineData(DoorType.TimeDoor, 1f, switchStatus.close)]
	[InlineData(DoorType.normal, 0.07f, switchStatus.open)]
	public void DoorsOpenAndOnlyATimeDoorClosesAgain (DoorType type, float endY, switchStatus endSwitch) {
		Play.Lines("play");
		Play.SetUpGame(() => Play.Find<switchControl>().doors[1].door_Type = type);
		Play.More("level 1", "hit switch", "wait 1.5");
		switchControl sw = Play.Find<switchControl>();
		// 1.5 seconds after the hit every door has shrunk to 0.07, whatever its type.
		Assert.All(sw.doors, d => Assert.Equal(0.07f, d.transform.localScale.y));
		Play.More("wait 3");
		Assert.All(sw.doors, d => Assert.Equal(endY, d.transform.localScale.y));
		Assert.Equal(endSwitch, sw.switch_status);
	}

	[Fact]
	public void PlatformRunsBackAndForth () {
		// The x of the platform passes 6.5 by 6 seconds, is under 2 at 11 and above 2 at 13, so it
		// turns at both ends.
		Play.Lines("play", "level 1", "wait 6");
		Transform body = Play.Find<PlatControl>().PlatBody;
		Assert.True(body.position.x > 6.5f);
		Play.More("wait 5");
		Assert.True(body.position.x < 2f);
		Play.More("wait 2");
		Assert.True(body.position.x > 2f);
	}

	[Fact]
	public void SwitchOpensTheBrokenPlatformWhileItMoves () {
		Play.Lines("play", "level 2", "wait 1", "hit switch");
		borkenPlat plat = Play.Find<borkenPlat>();
		Assert.Equal(new[] { 90f, -90f }, plat.boards.Select(b => b.localRotation.eulerAngles.z));
		Assert.Equal(DoorStatus.open, plat.borkenDoorStatus);
		Assert.True(plat.PlatBody.position.x > 1f);
		// With no doors on the switch, closing it shuts the platform's boards.
		Play.Find<switchControl>().CloseTheDoor();
		// A tenth of a second is enough for both boards to return to 0.
		Play.More("wait 0.1");
		Assert.Equal(new[] { 0f, 0f }, plat.boards.Select(b => b.localRotation.eulerAngles.z));
		Assert.Equal(DoorStatus.close, plat.borkenDoorStatus);
	}

	[Fact]
	public void SwitchSendsTheOneWayPlatformToItsLastPointOnly () {
		Play.Lines("play", "level 3", "wait 1");
		SwitchMovePlat plat = Play.Find<SwitchMovePlat>();
		Assert.Equal(0f, plat.PlatBody.position.x);
		// The platform ends between 3.85 and 4 and stays at exactly that x two seconds later, so
		// it does not come back.
		Play.More("hit switch", "wait 5");
		float x = plat.PlatBody.position.x;
		Assert.InRange(x, 3.85f, 4f);
		Play.More("wait 2");
		Assert.Equal(x, plat.PlatBody.position.x);
	}

	[Fact]
	public void RemoteRelaunchesTheBodyFromItsOtherEnd () {
		Play.Lines("play", "level 1", "remote");
		Rigidbody2D ball = GameObject.Find("Ball").GetComponent<Rigidbody2D>();
		Assert.Equal("(5.00, 3.00, 0.00)", ball.transform.position.ToString());
		Assert.Equal("(1.50, 2.00)", ball.velocity.ToString());
	}

	[Fact]
	public void SceneObjectsMove () {
		Play.Lines("play", "level 1", "press");
		Transform button = Play.Find<NGUI_ButtonScaleAni>().transform;
		Assert.Equal(1.02f, button.localScale.x);
		Play.More("release");
		Assert.Equal(1f, button.localScale.x);
		Transform gear = GameObject.Find("Gear").transform, skull = GameObject.Find("Skull").transform, text = GameObject.Find("TapText").transform;
		float angle = gear.rotation.eulerAngles.z, y = skull.position.y;
		Play.More("wait 0.5");
		// In 0.5 seconds the gear turns 45 degrees the negative way, checked to one decimal.
		Assert.Equal(angle - 45f, gear.rotation.eulerAngles.z, 1);
		Assert.True(skull.position.y > y);
		Assert.True(text.localScale.x < 1f);
	}

	[Fact]
	public void WalkerAppearsInOneRunOfFiveAndWalksLeft () {
		int shown = 0;
		for (int run = 0; run < 1000; run++) {
			Play.Lines("play", "level 1");
			shown += GameObject.Find("Walker") != null ? 1 : 0;
			// The walk is checked only on the first run that shows a walker.
			if (shown == 1 && GameObject.Find("Walker") != null) {
				Play.More("wait 9");
				Assert.True(GameObject.Find("Walker").transform.position.x < 10f);
			}
		}
		// At one in five, 1000 runs expect about 200 sightings with a standard deviation near
		// 12.6, so 140 to 260 allows almost five deviations either way.
		Assert.InRange(shown, 140, 260);
	}

	[Fact]
	public void EffectsAndSoundsPlayWhereTheyShould () {
		Play.Lines("play");
		// The source of the LVIcon is taken on the level-select scene, before "level 1" leaves it.
		AudioSource click = Play.Find<LVIcon>().GetComponent<AudioSource>();
		Play.More("level 1");
		Assert.Equal(new[] { "click" }, Play.Heard(click));
		PSManager ps = Play.Find<PSManager>();
		ps.showGetPS(new Vector3(2, 3, 0));
		Assert.Equal(1, ps.OKGetPS.plays);
		Assert.Equal("(2.00, 3.00, 0.00)", ps.OKGetPS.transform.position.ToString());
		Assert.Equal("Effect 10", ps.OKGetPS.renderer.sortingLayerName + " " + ps.OKGetPS.renderer.sortingOrder);
		SoundManager sounds = Play.Find<SoundManager>();
		// The nine sound calls run in a fixed order, and each source keeps its clips in call
		// order.
		System.Action[] plays = { sounds.PlayBombSound, sounds.PlayHitWallSound, sounds.PlayBounceSound, sounds.PlayClickSound, sounds.PlayWinSound, sounds.PlayLoseSound, sounds.PlayThrowSound, sounds.PlayGetBookSound, sounds.PlayGetHeartSound };
		foreach (System.Action play in plays) {
			play();
		}
		Assert.Equal(new[] { "throw", "getBook" }, Play.Heard(sounds.peopleSource));
		Assert.Equal(new[] { "bounce" }, Play.Heard(sounds.toolSource));
		Assert.Equal(new[] { "bomb", "hitWall", "click", "win", "lose", "getHeart" }, Play.Heard(sounds.otherSource));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DebugResetClearsTheProfileOnlyWhenSet (bool reset) {
		Play.Lines("play");
		MadLevelProfile.SetCompleted("Level1", true);
		Play.SetUpGame(() => Play.Find<DebugTest>().isresetData = reset);
		Play.More("level 1");
		Assert.Equal(!reset, MadLevelProfile.saved.ContainsKey("Level1.completed"));
	}

	[Fact]
	public void SingletonFindsAddsAndRenewsItsInstance () {
		Play.Lines("play", "level 1");
		GameManager game = Play.Find<GameManager>();
		Assert.Same(game, GameManager.Instance);
		// With no lines, a new host opens and the old objects are destroyed. Unity's overloaded ==
		// makes the destroyed GameManager equal null.
		Play.Lines();
		Assert.True(game == null);
		// When an object named PSManager exists, Instance lives on it. HeroControl has no such
		// object, so its Instance sits on one named after the type.
		GameObject holder = new GameObject("PSManager");
		Assert.Same(holder, PSManager.Instance.gameObject);
		Assert.Equal("HeroControl", HeroControl.Instance.gameObject.name);
		Play.Lines("play", "level 1");
		Assert.Same(Play.Find<GameManager>(), GameManager.Instance);
	}
}
