// The game's scenes, built in code in place of the engine's scene files, with blank placeholder
// sprites and clips that have only names. The play area is x -6.5..6.5, y -3.7..3.7.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static void Register() {
		Application.levels["Title"] = Title;
		Application.levels["Intro"] = Intro;
		Application.levels["Game"] = Game;
		Application.levels["AngelWins"] = () => WinScreen("angel-wins");
		Application.levels["DevilWins"] = () => WinScreen("devil-wins");
		Application.levels["BoothWin"] = () => WinScreen("both-win");
		// Each axis pairs the key for -1 with the key for +1. With D held,
		// GetAxis("AngelHorizontal") is 1; with A it is -1; with both or neither it is 0.
		Input.axes["AngelHorizontal"] = (KeyCode.A, KeyCode.D);
		Input.axes["AngelVertical"] = (KeyCode.S, KeyCode.W);
		Input.axes["DevilHorizontal"] = (KeyCode.LeftArrow, KeyCode.RightArrow);
		Input.axes["DevilVertical"] = (KeyCode.DownArrow, KeyCode.UpArrow);
	}

	/// <summary>
	/// Names run from 1 to count, so Sprites("intro", 4) gives intro1 to intro4.
	/// </summary>
	static Sprite[] Sprites(string name, int count) =>
		Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToArray();

	/// <summary>
	/// Without a sprite name no SpriteRenderer is added, so GetComponent&lt;SpriteRenderer&gt;
	/// returns null on such objects. The host's Show prints them only when they carry Text, as the
	/// Timer does.
	/// </summary>
	static GameObject Place(string name, float x, float y, string sprite = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0f);
		if (sprite != null)
			o.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		return o;
	}

	/// <summary>
	/// Contacts in the engine counts two colliders as touching when their centres are closer than
	/// their radii added, and treats the contact as a trigger when either collider is one.
	/// </summary>
	static void AddCollider(GameObject o, float radius, bool isTrigger) {
		Collider collider = o.AddComponent<Collider>();
		collider.radius = radius;
		collider.isTrigger = isTrigger;
	}

	static void Title() {
		GameObject title = Place("Title", 0f, 0f, "title1");
		titlescreen screen = title.AddComponent<titlescreen>();
		screen.angel = KeyCode.Space;
		screen.devil = KeyCode.Return;
		screen.nextScene = "Intro";
		screen.showAngel = Place("AngelReady", -4f, -2f, "angel-ready").GetComponent<SpriteRenderer>();
		screen.showDevil = Place("DevilReady", 4f, -2f, "devil-ready").GetComponent<SpriteRenderer>();
		// Both ready markers start disabled, so Show leaves them out until a script enables them.
		screen.showAngel.enabled = screen.showDevil.enabled = false;
		TitleAnimation animation = title.AddComponent<TitleAnimation>();
		animation.Run = Sprites("title", 2);
		animation.run_delay = 0.5f;
		animation.loop = true;
	}

	static void Intro() {
		GameObject intro = Place("Intro", 0f, 0f, "intro1");
		TitleAnimation animation = intro.AddComponent<TitleAnimation>();
		animation.Run = Sprites("intro", 4);
		animation.run_delay = 1f;
		EndIntro end = intro.AddComponent<EndIntro>();
		// Run[3] is intro4, the last of the four frames; with run_delay 1 s, the tests expect Game
		// about 3 s after Intro loads.
		end.last = animation.Run[3];
		end.nextScene = "Game";
		Skip skip = intro.AddComponent<Skip>();
		skip.skip = KeyCode.Space;
		skip.nextScene = "Game";
	}

	static void WinScreen(string sound) {
		// The sound name also names the screen's sprite. The clip lasts 3 s, and
		// AudioSource.isPlaying stays true for that long from the object's first frame.
		GameObject screen = Place("WinScreen", 0f, 0f, sound);
		screen.AddComponent<AudioSource>().clip = new AudioClip(sound, 3f);
		screen.AddComponent<EndSound>().nextScene = "Title";
		Skip skip = screen.AddComponent<Skip>();
		skip.skip = KeyCode.Space;
		skip.nextScene = "Title";
	}

	static void Game() {
		Settings settings = new GameObject("Settings").AddComponent<Settings>();
		settings.GhostWalkSpeed = 3f;
		settings.CancerWalkSpeed = 2f;
		settings.PlayDuration = 60;
		settings.spawnAnimationFrameDelay = 5;
		settings.Timer = Place("Timer", 0f, 3.5f).AddComponent<Text>();
		settings.AngelSpawn = Place("AngelSpawn", -6f, 0f).transform;
		settings.DevilSpawn = Place("DevilSpawn", 6f, 0f).transform;
		// Both ghosts must exist before either Opponent can be set, so the links come after both
		// Ghost calls.
		settings.PlayerAngel = Ghost("Angel", settings.AngelSpawn);
		settings.PlayerDevil = Ghost("Devil", settings.DevilSpawn);
		settings.PlayerAngel.GetComponent<Movement>().Opponent = settings.PlayerDevil;
		settings.PlayerDevil.GetComponent<Movement>().Opponent = settings.PlayerAngel;

		// The character's solid collider has radius 0.5, so it meets a ghost's 0.5 trigger below 1
		// unit and a bystander's 0.4 solid collider below 0.9 units.
		GameObject cancer = Place("Cancer", 0f, 0f, "cancer");
		cancer.tag = "Cancer";
		CancerGuy guy = cancer.AddComponent<CancerGuy>();
		guy.AudioAngel = new AudioClip("to-angel", 1f);
		guy.AudioDevil = new AudioClip("to-devil", 1f);
		CancerAnimation animation = cancer.AddComponent<CancerAnimation>();
		animation.RunSprites = Sprites("cancer-run", 2);
		animation.run_delay = 0.2f;
		animation.SpawnSprites = Sprites("cancer-spawn", 2);
		animation.MoneySprites = Sprites("cancer-money", 2);
		animation.HitSprites = Sprites("cancer-hit", 2);
		animation.ToAngelSprites = Sprites("cancer-to-angel", 2);
		animation.ToDevilSprites = Sprites("cancer-to-devil", 2);
		cancer.AddComponent<AudioSource>().clip = new AudioClip("footsteps", 1f);
		cancer.AddComponent<Rigidbody>();
		AddCollider(cancer, 0.5f, false);

		for (int i = 0; i < 3; i++) {
			// For i of 0, 1 and 2, x is -4, 0 and 4, all at y -2.5, named NPC1 to NPC3.
			GameObject npc = Place("NPC" + (i + 1), 4f * i - 4f, -2.5f, "npc");
			npc.tag = "NPC";
			NPC bystander = npc.AddComponent<NPC>();
			bystander.happy = new Sprite("npc-happy");
			bystander.down = new Sprite("npc-down");
			bystander.punch = new AudioClip("punch", 1f);
			bystander.money = new AudioClip("money", 1f);
			// The outer 0.8 trigger reaches the character's collider below 1.3 units, and the
			// inner 0.4 solid one below 0.9. Contacts skips pairs on the same object, so these two
			// never touch each other.
			AddCollider(npc, 0.8f, true);
			AddCollider(npc, 0.4f, false);
		}
	}

	static GameObject Ghost(string side, Transform spawn) {
		// ToLower turns "Angel" into "angel", which names angel, angel-spawn1 to 3 and angel-run1
		// to 2. The tag and axis names keep the capital, matching "AngelHorizontal" as bound in
		// Register.
		string sprite = side.ToLower();
		GameObject ghost = Place(side, spawn.position.x, spawn.position.y, sprite);
		ghost.tag = side;
		Movement movement = ghost.AddComponent<Movement>();
		movement.HorizontalAxis = side + "Horizontal";
		movement.VerticalAxis = side + "Vertical";
		PlayerAnimation animation = ghost.AddComponent<PlayerAnimation>();
		animation.Spawn = Sprites(sprite + "-spawn", 3);
		animation.Run = Sprites(sprite + "-run", 2);
		animation.run_delay = 0.2f;
		animation.loop = true;
		AddCollider(ghost, 0.5f, true);
		return ghost;
	}
}
