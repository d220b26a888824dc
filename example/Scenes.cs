// The scenes, built in code with the values the Inspector would set.
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Builders for the three scenes. Application.LoadLevel calls one after destroying every object not
/// kept, and the new scripts awake on the next frame.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Upper bound of the level command; it matches the three level parents and LevelData entries
	/// built below.
	/// </summary>
	public const int LevelCount = 3;
	public const string StoreURL = "https://play.google.com/store/apps/developer?id=Example+Studio";

	/// <summary>
	/// Must run before any LoadLevel, which looks scenes up in this table.
	/// </summary>
	public static void Register () {
		Application.scenes["Start"] = BuildStart;
		Application.scenes["LevelSelect"] = BuildLevelSelect;
		Application.scenes["Game"] = BuildGame;
	}

	static void BuildStart () {
		string[] names = { "PlayButton", "MoreGamesButton", "ExitButton" };
		// Buttons stack down from y 1 to -1. Each gets its index as its button type, so the order
		// of names decides what each button does.
		for (int i = 0; i < names.Length; i++) {
			StartSceneButton button = Obj(names[i], null, 0, 1 - i).AddComponent<StartSceneButton>();
			button.buttonType = (StartSceneButton.StartButtonType)i;
			button.moreGameURL = StoreURL;
			button.myEaseType = Ease.InOutQuad;
		}
		Obj("StartScene").AddComponent<StartSceneGameObject>();
		// The ad object keeps itself through loads once its Awake has run. When Start is built
		// again the old one is found and no second one is made.
		if (GameObject.Find("GoogleADMob") == null) {
			Obj("GoogleADMob").AddComponent<GoogleMobileADScript>();
		}
	}

	static void BuildLevelSelect () {
		GameObject select = Obj("LevelIcons");
		LVIcon icons = select.AddComponent<LVIcon>();
		// Two textures, locked then open, for levels numbered 1 to 3.
		icons.icons = new[] { Asset<Texture2D>("icon_locked"), Asset<Texture2D>("icon_open") };
		icons.ChangeIconLvNumber = new[] { 1, 2, 3 };
		icons.clickClip = Asset<AudioClip>("click");
		// The only audio source in this scene, on the icons' own object.
		select.AddComponent<AudioSource>();
	}

	static void BuildGame () {
		GameObject panel = Obj("GamePanel");
		// EndPanel waits at y 10. Once played, its position tween brings it down to the origin in
		// half a second.
		GameObject end = Obj("EndPanel", null, 0, 10);
		TweenPosition endTween = Tween<TweenPosition>(end, new Vector3(0, 10, 0), new Vector3(), 0.5f);

		LevelManager levels = Obj("LevelManager").AddComponent<LevelManager>();
		levels.levelShi = Sprite("LevelShi", panel, -1, 4);
		levels.levelGe = Sprite("LevelGe", panel, -0.5f, 4);
		levels.finalShi = Sprite("FinalShi", end, -0.5f, 2);
		levels.finalGe = Sprite("FinalGe", end, 0, 2);
		levels.levelInfos = new[] { Obj("Info1", panel, 0, 2), Obj("Info3", panel, 0, 2) };
		// One parent object per level, in order.
		levels.levels = new[] { Level1(), Level2(), Level3() };

		GameObject managers = Obj("GameManager");
		GameManager game = managers.AddComponent<GameManager>();
		game.lvDB = managers.AddComponent<LevelDatabase>();
		// ID, book count and stone count: level 1 has 3 books and 2 stones, and level 3 has 4
		// books and none. GetByID finds these by ID and gives null for any other.
		game.lvDB.levels = new[] { Data(1, 3, 2), Data(2, 2, 1), Data(3, 4, 0) };
		game.ItemNubmerRemind = Sprite("ItemLeftShi", panel, 4, 4);
		game.ItemNubmerRemindGe = Sprite("ItemLeftGe", panel, 4.5f, 4);
		game.ItemNumberAll = Sprite("ItemAllShi", panel, 5.5f, 4);
		game.ItemNumberAllGe = Sprite("ItemAllGe", panel, 6, 4);
		game.RocketObject = Obj("Rocket", panel, 6, -4);
		game.GameOverTween = endTween;
		// Stars on the end panel: the outer two fill in and the middle one moves in.
		game.starEffects = new[] { Star(end, 0, starAni.StarEffectType.FillType), Star(end, 1, starAni.StarEffectType.MoveInType), Star(end, 2, starAni.StarEffectType.FillType) };
		// Menu, Retry and Next at x -2, 0 and 2, each scaling up from nothing when its tween is
		// played.
		game.MenuButtonEffects = new[] { MenuButton(end, "MenuButton", -2), MenuButton(end, "RetryButton", 0), MenuButton(end, "NextButton", 2) };
		game.gameScenePanel = panel;
		game.LoseObejct = Obj("LosePanel", end, 0, 1);
		// The lose panel starts inactive, and with it everything under it.
		game.LoseObejct.SetActive(false);
		// The only CameraShake; Print uses it to show the camera by place alone.
		game.cs = Obj("Camera", null, 0, 0).AddComponent<CameraShake>();

		GameObject sound = Obj("SoundManager");
		SoundManager sounds = sound.AddComponent<SoundManager>();
		// Three sources under SoundManager, so sounds print as coming from
		// SoundManager/PeopleSource, ToolSource or OtherSource.
		sounds.peopleSource = Obj("PeopleSource", sound).AddComponent<AudioSource>();
		sounds.toolSource = Obj("ToolSource", sound).AddComponent<AudioSource>();
		sounds.otherSource = Obj("OtherSource", sound).AddComponent<AudioSource>();
		// Clips are bare named objects, and the sound lines print these names.
		sounds.bombClip = Asset<AudioClip>("bomb");
		sounds.hitWallClip = Asset<AudioClip>("hitWall");
		sounds.bounceClip = Asset<AudioClip>("bounce");
		sounds.clickClip = Asset<AudioClip>("click");
		sounds.winClip = Asset<AudioClip>("win");
		sounds.loseClip = Asset<AudioClip>("lose");
		sounds.throwClip = Asset<AudioClip>("throw");
		sounds.getBookClip = Asset<AudioClip>("getBook");
		sounds.GetHeartClip = Asset<AudioClip>("getHeart");

		GameObject effects = Obj("PSManager");
		PSManager ps = effects.AddComponent<PSManager>();
		// Two particle systems on sorting layer "Effect", with orders 10 and 11 given through
		// PSSettings.
		ps.OKGetPS = Particles("OKGetPS", effects, 10);
		ps.HitPS = Particles("HitPS", effects, 11);

		GameObject hero = Obj("Hero", null, -6, -2);
		hero.AddComponent<Animator>();
		hero.AddComponent<HeroControl>();

		PlatControl plat = Obj("Plat").AddComponent<PlatControl>();
		// The platform's points run along y -2 at x 1, 4 and 7, and its body starts at the first.
		Moves(plat, -2, 1, 4, 7);
		plat.CouldMove = true;

		// The remote at (-5, 3) is paired with an exit at (5, 3) and an end at (8, 7). The Ball
		// starts on the remote, moving at (3, 4).
		RemoteControl remote = Obj("Remote", null, -5, 3).AddComponent<RemoteControl>();
		remote.relatedRemote = Obj("RemoteExit", null, 5, 3).transform;
		remote.relatedEnd = Obj("RemoteEnd", null, 8, 7).transform;
		GameObject ball = Obj("Ball", null, -5, 3);
		ball.AddComponent<Rigidbody2D>().velocity = new Vector2(3, 4);
		ball.AddComponent<Collider2D>();

		Obj("Gear", null, 7, 0).AddComponent<RotateSelf>().speed = 90;
		TextTweenScale text = Obj("TapText", panel, 0, -3).AddComponent<TextTweenScale>();
		text.speed = 2;
		text.targetScale = new Vector3(0.8f, 0.8f, 1);
		StrangeManager strange = Obj("StrangeManager").AddComponent<StrangeManager>();
		strange.strange = Obj("Walker", null, 10, -3);
		strange.moveSpeed = 2;
		// Target of the press and release commands.
		Obj("PauseButton", panel, -6, 4).AddComponent<NGUI_ButtonScaleAni>();
		Obj("DebugTest").AddComponent<DebugTest>().isresetData = false;
	}

	// Level 1: two enemies and a switch that opens two doors, one of them a TimeDoor.
	static GameObject Level1 () {
		// Two enemies, at x 4 and 6, and doors at x 1 and 2, one unit up.
		switchControl sw = Level(1, 2);
		sw.doors = new[] { Door("Door", sw, 1, DoorType.normal), Door("TimeDoor", sw, 2, DoorType.TimeDoor) };
		return sw.transform.parent.gameObject;
	}

	// Level 2: the switch opens a broken platform's boards; the platform moves to and fro.
	static GameObject Level2 () {
		switchControl sw = Level(2, 1);
		// The broken platform moves between x 0 and 3 at y -1. Its two boards sit half a unit
		// either side of the body.
		sw.bPlat = Obj("BrokenPlat", sw.transform.parent.gameObject).AddComponent<borkenPlat>();
		Moves(sw.bPlat, -1, 0, 3);
		sw.bPlat.CouldMove = true;
		sw.bPlat.boards = new[] { Obj("BoardL", sw.bPlat.PlatBody.gameObject, -0.5f, 0).transform, Obj("BoardR", sw.bPlat.PlatBody.gameObject, 0.5f, 0).transform };
		return sw.transform.parent.gameObject;
	}

	// Level 3: the switch sends a platform once along its points.
	static GameObject Level3 () {
		switchControl sw = Level(3, 1);
		sw.sMovePlat = Obj("OneWayPlat", sw.transform.parent.gameObject).AddComponent<SwitchMovePlat>();
		// Points at x 0, 2 and 4 along y -1.
		Moves(sw.sMovePlat, -1, 0, 2, 4);
		return sw.transform.parent.gameObject;
	}

	// A level's parent with its enemies, its rolling book and its switch.
	static switchControl Level (int n, int enemies) {
		GameObject level = Obj("Level" + n);
		for (int i = 0; i < enemies; i++) {
			// Enemies spread right from x 4, two units apart. Each has a hidden book above it and
			// a skull below moving at 0.5.
			GameObject enemy = Obj("Enemy" + i, level, 4 + 2 * i, 0);
			// The hit enemy command searches by this tag.
			enemy.tag = "Enemy";
			enemy.AddComponent<Animator>();
			enemyControl control = enemy.AddComponent<enemyControl>();
			control.bookItem = Obj("Book", enemy, 0, 1);
			control.bookItem.SetActive(false);
			control.Point = Obj("Skull", enemy, 0, -1.2f);
			control.Point.AddComponent<PointMove>().moveSpeed = 0.5f;
		}
		// Receives the collision sent by the hit switch command.
		Obj("RollingBook", level, -3, 2).AddComponent<RollControl>();
		GameObject switchObject = Obj("Switch", level, -1, 0);
		// Tag searched for by hit switch.
		switchObject.tag = "switch";
		switchControl sw = switchObject.AddComponent<switchControl>();
		sw.switchObject = Obj("Lever", switchObject).transform;
		// The lever starts at the switch's closed angle.
		sw.switchObject.localRotation = Quaternion.Euler(0, 0, sw.closeAngel);
		// Empty rather than null, so levels 2 and 3, which set no doors, still have an array.
		sw.doors = new doorControl[0];
		return sw;
	}

	static doorControl Door (string name, switchControl sw, float x, DoorType type) {
		// Doors stand one unit up in the level, each linked back to its switch.
		doorControl door = Obj(name, sw.transform.parent.gameObject, x, 1).AddComponent<doorControl>();
		door.door_Type = type;
		door.speed = 3;
		door.openTime = 2;
		door.sw = sw;
		return door;
	}

	// Sets a platform's body, speed and points, the points at height y.
	static void Moves (MonoBehaviour plat, float y, params float[] xs) {
		// One point per x, all at height y. xs needs at least one value, as the body starts on the
		// first point. A PlatControl or SwitchMovePlat, including any derived type, gets them
		// wired in; any other type only gets the child objects.
		Transform[] points = new Transform[xs.Length];
		for (int i = 0; i < xs.Length; i++) {
			points[i] = Obj("Point" + i, plat.gameObject, xs[i], y).transform;
		}
		Transform body = Obj("Body", plat.gameObject, xs[0], y).transform;
		if (plat is PlatControl p) {
			p.movePoints = points;
			p.PlatBody = body;
			p.moveSpeed = 1;
		} else if (plat is SwitchMovePlat s) {
			s.movePoints = points;
			s.PlatBody = body;
			s.moveSpeed = 1;
		}
	}

	static starAni Star (GameObject end, int i, starAni.StarEffectType type) {
		// x = 1.5 i - 1.5 gives -1.5, 0 and 1.5, and each sprite starts hidden.
		GameObject star = Obj("Star" + i, end, i * 1.5f - 1.5f, 0);
		UISprite sprite = star.AddComponent<UISprite>();
		sprite.spriteName = "star";
		sprite.enabled = false;
		starAni ani = star.AddComponent<starAni>();
		ani.starType = type;
		ani.moveSpeed = 10;
		ani.starEffect = Ease.OutBack;
		// Fill stars start empty; the other kind starts two units up at triple scale.
		if (type == starAni.StarEffectType.FillType) {
			sprite.fillAmount = 0;
		} else {
			star.transform.localPosition = new Vector3(star.transform.localPosition.x, 2, 0);
			star.transform.localScale = new Vector3(3, 3, 1);
		}
		return ani;
	}

	static TweenScale MenuButton (GameObject end, string name, float x) {
		GameObject button = Obj(name, end, x, -2);
		// Starts at zero scale to match the tween's from value.
		button.transform.localScale = new Vector3(0, 0, 1);
		return Tween<TweenScale>(button, new Vector3(0, 0, 1), Vector3.one, 0.3f);
	}

	static T Tween<T> (GameObject go, Vector3 from, Vector3 to, float duration) where T : UITweener {
		T tween = go.AddComponent<T>();
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		// Disabled so it waits for Play, since the player loop runs Update only on enabled
		// scripts.
		tween.enabled = false;
		return tween;
	}

	static ParticleSystem Particles (string name, GameObject parent, int order) {
		GameObject go = Obj(name, parent);
		PSSettings settings = go.AddComponent<PSSettings>();
		settings.SortingLayerName = "Effect";
		settings.SortingOrder = order;
		return go.AddComponent<ParticleSystem>();
	}

	static UISprite Sprite (string name, GameObject parent, float x, float y) {
		UISprite sprite = Obj(name, parent, x, y).AddComponent<UISprite>();
		// Digit sprites start showing "0".
		sprite.spriteName = "0";
		return sprite;
	}

	static LevelDatabase.LevelData Data (int id, int books, int stones) {
		return new LevelDatabase.LevelData { ID = id, BookNumber = books, StoneNumber = stones };
	}

	static T Asset<T> (string name) where T : Object, new() {
		return new T { name = name };
	}

	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// The parent is set first, so x and y below are relative to it.
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}
}
