// The start: does the Unity host's part and no more. It builds the scenes, runs the player loop frame by
// frame and turns typed lines into the player's input; after each line it prints what changed on screen
// and what was heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MadLevelManager;
using UnityEngine;

/// <summary>
/// Plays the host's part from typed lines. Do turns a line into the player's input and runs frames,
/// and Print reports what differs from the last report. Both count time in Frame-long steps.
/// </summary>
public static class Host {
	/// <summary>
	/// Seconds per frame, 1/30. Each RunFrame call here advances Time by this, and a wait of S
	/// seconds runs S divided by this, rounded.
	/// </summary>
	public const float Frame = 1f / 30f;
	const string Usage = "usage: play | more | exit | level N | weapon 0|1 | throw | hit enemy K | hit switch | remote | press | release | wait S";

	/// <summary>
	/// Last printed look and place by key, which is an object's slash path or a pseudo key such as
	/// "scene". Print compares against it and forgets it all on a scene change.
	/// </summary>
	static Dictionary<string, (string look, string place)> shown = new Dictionary<string, (string look, string place)>();
	/// <summary>
	/// For each audio source, how many of its played clips have already been printed, so each clip
	/// is reported once.
	/// </summary>
	static Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

	static void Main () {
		Open();
		Print(true, "");
		// Stops once a script has called Application.Quit or input ends.
		for (string line; !Application.quit && (line = Console.ReadLine()) != null; ) {
			Console.WriteLine("> " + line);
			float started = 0f;
			// started grows by one Frame on each call, so the frames of a wait are stamped t+0.03,
			// t+0.07 and so on. These prints leave out objects that only moved, and only wait
			// passes afterFrame on.
			if (!Do(line, () => Print(false, string.Format(CultureInfo.InvariantCulture, "  t+{0:0.00} ", started += Frame)))) {
				Console.WriteLine(Usage);
			}
			// The closing print includes moves, but its count covers only this last pass. After a
			// wait whose changes were all printed between frames, it can still say nothing
			// changed.
			if (Print(true, "") == 0) {
				Console.WriteLine("(nothing changed)");
			}
			// exit ends the session whether or not the Exit button was found.
			if (line.Trim() == "exit") {
				break;
			}
		}
	}

	// Opens the first scene, as the player does at launch.
	public static void Open () {
		// Register must come first, since LoadLevel looks the scene up by name in the table it
		// fills.
		Scenes.Register();
		Application.LoadLevel("Start");
		// This first frame runs Awake and Start of the Start scene's scripts before the first
		// print.
		PlayerLoop.RunFrame(Frame);
	}

	// Delivers one typed line as the player's input, then runs one frame (or, for wait, the frames asked
	// for, calling afterFrame after each). False when the line is not a command that can be given here.
	public static bool Do (string line, Action afterFrame = null) {
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float n = 0f;
		// A trailing number is split off only when there are at least two words. "wait 0.5" gives
		// verb "wait" and n 0.5, while a lone "3" stays a verb and falls to default.
		bool hasNumber = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out n);
		string verb = string.Join(" ", hasNumber ? words.Take(words.Length - 1) : words);
		// The four counted verbs need the number and the rest must not have one, so "level" alone
		// and "play 2" are both refused.
		if (hasNumber != (verb == "level" || verb == "weapon" || verb == "hit enemy" || verb == "wait")) {
			return false;
		}
		GameManager game = Find<GameManager>();
		// Truncated, so "level 2.9" selects level 2.
		int k = (int)n;
		switch (verb) {
		// If no active object has that name, Click gives false and && skips the frame.
		case "play": return Click("PlayButton") && Frames(1);
		case "more": return Click("MoreGamesButton") && Frames(1);
		case "exit":
			Click("ExitButton");
			return true;
		case "level":
			LVIcon icons = Find<LVIcon>();
			// Levels count from 1 to Scenes.LevelCount, and LVIcon is found only while the
			// LevelSelect scene is loaded.
			if (icons == null || k < 1 || k > Scenes.LevelCount) {
				return false;
			}
			icons.PlayClickSound();
			// Set as the level select would, before loading Game, so its scripts can read them
			// when they awake on the frame run below.
			MadLevel.arguments = k.ToString();
			MadLevel.currentLevelName = "Level" + k;
			Application.LoadLevel("Game");
			break;
		case "weapon":
			if (game == null || k < 0 || k > 1) {
				return false;
			}
			game.ChangeItemBullet(k);
			break;
		case "throw":
			if (game == null) {
				return false;
			}
			// The throw animation and sound follow only when UseWeapon reports true.
			if (game.UseWeapon()) {
				HeroControl.Instance.PlayThrowAni();
				SoundManager.Instance.PlayThrowSound();
			}
			break;
		case "hit enemy":
			// K indexes the active objects tagged Enemy in the order they were made, so the
			// numbers shift when an earlier enemy becomes inactive.
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			if (k < 0 || k >= enemies.Length) {
				return false;
			}
			enemies[k].GetComponent<enemyControl>().setHappy();
			break;
		case "hit switch":
			RollControl book = Find<RollControl>();
			GameObject[] switches = GameObject.FindGameObjectsWithTag("switch");
			if (book == null || switches.Length == 0) {
				return false;
			}
			// Does physics' part: a collision with the first active switch, touching at the
			// switch's world position, goes to every script on the rolling book's object.
			ContactPoint2D contact = new ContactPoint2D { point = switches[0].transform.position };
			book.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = switches[0], contacts = new[] { contact } });
			break;
		case "remote":
			RemoteControl remote = Find<RemoteControl>();
			GameObject ball = GameObject.Find("Ball");
			if (remote == null || ball == null) {
				return false;
			}
			// The Ball's collider enters the remote's trigger; both objects must be active.
			remote.gameObject.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
			break;
		case "press":
		case "release":
			NGUI_ButtonScaleAni button = Find<NGUI_ButtonScaleAni>();
			if (button == null) {
				return false;
			}
			if (verb == "press") {
				button.buttonPress();
			} else {
				button.buttonRelease();
			}
			break;
		case "wait":
			// Runs round(S / Frame) frames. "wait 0.5" gives 15, while "wait 0.01" rounds to 0,
			// runs none and still succeeds. S of 0 or less is refused.
			return n > 0f && Frames((int)Math.Round(n / Frame), afterFrame);
		default:
			return false;
		}
		// Every other accepted command runs one frame so scripts react before the print.
		return Frames(1);
	}

	// Prints what changed since the last print: each object's look and place, the banner, the scene, the
	// address opened and the profile, then what each audio source played. Between the frames of a wait,
	// objects that only moved are left out.
	static int Print (bool withMoves, string stamp) {
		int lines = 0;
		var now = new List<(string key, string look, string place)>();
		// Pseudo keys come first, so the scene line prints before the objects of a newly loaded
		// scene.
		now.Add(("scene", Application.loadedLevelName, ""));
		GoogleMobileADScript ads = Find<GoogleMobileADScript>();
		// Three states: "not requested" when there is no ad script or no banner yet, otherwise the
		// banner's own shown flag.
		now.Add(("banner", ads == null || ads.GetBanner() == null ? "not requested" : ads.GetBanner().shown ? "shown" : "hidden", ""));
		now.Add(("address opened", Application.openedURL ?? "none", ""));
		now.Add(("profile", string.Join(" ", MadLevelProfile.saved.Select(p => p.Key + "=" + p.Value)), ""));
		if (Application.quit) {
			now.Add(("player", "quit", ""));
		}
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform))) {
			// Objects whose names start with "[" are skipped, such as the hidden tween driver.
			if (!t.gameObject.name.StartsWith("[")) {
				// The camera's look is its place, so its shakes print even between frames of a
				// wait, when other moves are left out.
				bool camera = t.GetComponent<CameraShake>() != null;
				now.Add((Path(t), camera ? "camera " + Place(t) : Look(t), camera ? "" : Place(t)));
			}
		}
		// A new scene clears the record, so its objects print afresh and the last scene's objects
		// are not listed as gone.
		if (!shown.TryGetValue("scene", out var scene) || scene.look != Application.loadedLevelName) {
			shown.Clear();
		}
		foreach (var (key, look, place) in now) {
			// Skipped when the look is unchanged and, when moves count, the place is too. A
			// skipped entry keeps its old place, so an object that only moved during a wait prints
			// once, at its final place, in the closing print.
			if (shown.TryGetValue(key, out var old) && old.look == look && (!withMoves || old.place == place)) {
				continue;
			}
			Console.WriteLine(stamp + key + ": " + string.Join(", ", new[] { look, place }.Where(s => s != "")));
			lines++;
			shown[key] = (look, place);
		}
		// Keys recorded but not found now belong to destroyed or inactive objects. ToArray lets
		// Remove run during the loop.
		foreach (string key in shown.Keys.Except(now.Select(s => s.key)).ToArray()) {
			Console.WriteLine(stamp + key + ": gone");
			lines++;
			shown.Remove(key);
		}
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource))) {
			// New sources start at zero, so every clip they already played gets printed.
			heard.TryAdd(source, 0);
		}
		foreach (AudioSource source in heard.Keys.ToArray()) {
			// Skip(heard[source]) prints only clips added since the last report, in the order
			// played.
			if (source.played.Count > heard[source]) {
				Console.WriteLine(stamp + "sound from " + Path(source.transform) + ": " + string.Join(", ", source.played.Skip(heard[source]).Select(c => c.name)));
				heard[source] = source.played.Count;
				lines++;
			}
			// A destroyed source compares equal to null. Its last clips are still printed above
			// before it is forgotten.
			if (source == null) {
				heard.Remove(source);
			}
		}
		return lines;
	}

	static string Path (Transform t) {
		// Slash path of names from the root, such as "SoundManager/ToolSource"; objects are
		// tracked by this key.
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}

	/// <summary>
	/// Joins what an object shows; empty when it has none of these components.
	/// </summary>
	static string Look (Transform t) {
		List<string> look = new List<string>();
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null) {
			look.Add(sprite.enabled ? "sprite \"" + sprite.spriteName + "\"" : "sprite hidden");
		}
		Animator animator = t.GetComponent<Animator>();
		if (animator != null) {
			look.AddRange(animator.parameters.Select(p => p.Key + "=" + p.Value));
		}
		Rigidbody2D body = t.GetComponent<Rigidbody2D>();
		if (body != null) {
			look.Add("velocity " + body.velocity);
		}
		ParticleSystem particles = t.GetComponent<ParticleSystem>();
		if (particles != null) {
			look.Add("particles played " + particles.plays + " on " + particles.renderer.sortingLayerName + " " + particles.renderer.sortingOrder);
		}
		return string.Join(", ", look);
	}

	static string Place (Transform t) {
		string place = "at " + t.position;
		// Compared as two-decimal text, so a scale within rounding of one is not printed.
		if (t.localScale.ToString() != Vector3.one.ToString()) {
			place += " scale " + t.localScale;
		}
		if (t.rotation.eulerAngles.z != 0f) {
			place += " angle " + t.rotation.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture);
		}
		UISprite sprite = t.GetComponent<UISprite>();
		// Fill shows only for a visible sprite that is partly filled.
		if (sprite != null && sprite.enabled && sprite.fillAmount < 1f) {
			place += " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
		}
		return place;
	}

	static bool Click (string name) {
		// Only an active object is found; the StartSceneButton on it gets the click.
		GameObject button = GameObject.Find(name);
		if (button == null) {
			return false;
		}
		button.GetComponent<StartSceneButton>().Clicked();
		return true;
	}

	/// <summary>
	/// Always true, so it can end a &amp;&amp; chain. afterFrame runs after each frame.
	/// </summary>
	static bool Frames (int count, Action afterFrame = null) {
		for (int i = 0; i < count; i++) {
			PlayerLoop.RunFrame(Frame);
			afterFrame?.Invoke();
		}
		return true;
	}

	/// <summary>
	/// First matching component on an active object, in creation order, or null.
	/// </summary>
	public static T Find<T> () where T : UnityEngine.Object {
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}
}
