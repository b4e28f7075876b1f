using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.KeyCode;

// The game's jobs, each played through the example's scenes by the engine stand-in's loop.
public class GameTests {
	/// <summary>
	/// Console output is redirected here so that sounds printed as "Sound: name" by PlayClipAtPoint
	/// can be asserted.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		Scenes.Register();
		Application.quitting = false;
		Console.SetOut(output);
	}

	static string Level => Application.loadedLevelName;

	/// <summary>
	/// Clearing first means this single RunFrame runs no scripts from an earlier scene. The level
	/// is built at the end of that frame, so its scripts start on the next frame.
	/// </summary>
	static void Load(string level) {
		GameObject.sceneObjects.Clear();
		Application.LoadLevel(level);
		Application.RunFrame();
	}

	static void Play(int frames, params KeyCode[] keys) {
		for (int i = 0; i < frames; i++)
			Application.RunFrame(keys);
	}

	// Plays until done, for at most 100 s.
	static void Until(Func<bool> done, params KeyCode[] keys) {
		// 5000 frames of 0.02 s give the 100 s limit; the final assert fails the test if done
		// never held.
		for (int i = 0; i < 5000 && !done(); i++)
			Application.RunFrame(keys);
		Assert.True(done());
	}

	/// <summary>
	/// Searches every scene object, active or not, and throws if none has the name.
	/// </summary>
	static GameObject Find(string name) => GameObject.sceneObjects.First(o => o.name == name);
	static SpriteRenderer Renderer(string name) => Find(name).GetComponent<SpriteRenderer>();
	static Vector3 Position(string name) => Find(name).transform.position;

	[Fact]
	public void Title_ReadyKeysToggleMarkersAndBothReadyLoadIntro() {
		Load("Title");
		Play(1, Space);
		Assert.True(Renderer("AngelReady").enabled);
		// The empty frame releases Space. GetKeyDown needs the key absent from the previous frame,
		// so Space held two frames in a row would count as one press.
		Play(1);
		Play(1, Space);
		Assert.False(Renderer("AngelReady").enabled);
		Play(1, Return);
		Assert.True(Renderer("DevilReady").enabled);
		Assert.Equal("Title", Level);
		// A LoadLevel made during Update takes effect at the end of that same RunFrame, so Level
		// already reads Intro after this frame.
		Play(1, Space);
		Assert.Equal("Intro", Level);
	}

	[Fact]
	public void Intro_PlaysToItsLastSpriteThenLoadsGame() {
		Load("Intro");
		float start = Time.time;
		// 60 frames are 1.2 s, which falls within the second of the four 1 s sprite steps.
		Play(60);
		Assert.Equal("intro2", Renderer("Intro").sprite.name);
		Until(() => Level != "Intro");
		Assert.Equal("Game", Level);
		Assert.InRange(Time.time - start, 3f, 3.1f);
	}

	[Fact]
	public void Skip_IgnoredInTheFirstSecond() {
		Load("Intro");
		Play(1, Space);
		Play(45);
		// This Space falls on the 47th frame, about 0.92 s after the scene's first frame, and the
		// test expects it ignored. The press after eight more frames falls at about 1.1 s.
		Play(1, Space);
		Assert.Equal("Intro", Level);
		Play(8);
		Play(1, Space);
		Assert.Equal("Game", Level);
	}

	[Fact]
	public void Ghosts_MoveByTheirKeysInsideThePlayArea() {
		Load("Game");
		// 50 frames of 0.02 s at 3 units per second move the Angel 3 units, from its spawn at -6
		// to -3.
		Play(50, D);
		Assert.Equal(-3f, Position("Angel").x, 0.01f);
		Assert.StartsWith("angel-run", Renderer("Angel").sprite.name);
		Play(1, A);
		Assert.Equal(-1f, Find("Angel").transform.localScale.x);
		Play(150, A, S, RightArrow, UpArrow);
		// After 3 s held toward opposite corners, each ghost is expected to stop 0.01 inside the
		// play area of ±6.5 by ±3.7.
		Assert.Equal((-6.49f, -3.69f), (Position("Angel").x, Position("Angel").y));
		Assert.Equal((6.49f, 3.69f), (Position("Devil").x, Position("Devil").y));
		Assert.Equal(1f, Find("Devil").transform.localScale.x);
	}

	[Fact]
	public void Ghost_TouchingTheCharacterTakesItOver() {
		Load("Game");
		CancerGuy guy = Find("Cancer").GetComponent<CancerGuy>();
		// Moving right, the Angel's 0.5 trigger meets the character's 0.5 collider once their
		// centres are under 1 unit apart, near x -1.
		Until(() => !Find("Angel").activeSelf, D);
		Assert.Equal(-6f, Position("Angel").x);
		Assert.True(Find("Devil").GetComponent<PlayerAnimation>().isSpawning);
		Assert.True(guy.Angel && !guy.Devil && Find("Cancer").GetComponent<CancerAnimation>().isToAngel);
		Assert.Contains("Sound: to-angel", output.ToString());
		Until(() => Position("Cancer").x < -5f, A);
		Until(() => !Find("Devil").activeSelf, LeftArrow);
		Assert.True(Find("Angel").activeSelf && Find("Angel").GetComponent<PlayerAnimation>().isSpawning);
		Assert.True(guy.Devil && !guy.Angel && Find("Cancer").GetComponent<CancerAnimation>().isToDevil);
		// Angel reappears at its spawn, beside the character, and takes it back mid-transformation.
		Play(2);
		Assert.True(guy.Angel);
		Assert.Equal("cancer-to-angel1", Renderer("Cancer").sprite.name);
	}

	[Fact]
	public void Character_StaysStillUntilASideHoldsIt() {
		Load("Game");
		Play(20, W, UpArrow);
		Assert.Equal((0f, 0f), (Position("Cancer").x, Position("Cancer").y));
		Assert.False(Find("Cancer").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void Character_IsSteeredByTheSideThatHoldsIt() {
		Load("Game");
		Until(() => !Find("Angel").activeSelf, D);
		Play(50, W);
		// 50 frames at speed 2 move the character from y 0 to 2; the test expects sorting order
		// -1960 there.
		Assert.Equal(2f, Position("Cancer").y, 0.01f);
		Assert.True(Find("Cancer").GetComponent<AudioSource>().enabled);
		Assert.StartsWith("cancer-run", Renderer("Cancer").sprite.name);
		Assert.Equal(-1960, Renderer("Cancer").sortingOrder);
		Play(1, A);
		Assert.Equal(-1f, Find("Cancer").transform.localScale.x);
		// UpArrow belongs to the Devil's axes, so while the Angel holds the character it is
		// expected neither to move nor to run.
		Play(10, UpArrow);
		Assert.Equal(2f, Position("Cancer").y, 0.01f);
		Assert.False(Find("Cancer").GetComponent<CancerAnimation>().isRunning);
	}

	[Fact]
	public void Character_WinsATouchedBystanderOnce() {
		Load("Game");
		NPC npc = Find("NPC2").GetComponent<NPC>();
		CancerAnimation animation = Find("Cancer").GetComponent<CancerAnimation>();
		Until(() => !Find("Angel").activeSelf, D);
		// Moving down toward NPC2 at (0, -2.5), the character meets NPC2's 0.8 trigger below 1.3
		// units, before its 0.4 solid collider below 0.9. The test therefore expects the money
		// animation to start before NPC2 is won.
		Until(() => animation.isMoney, S);
		Assert.False(npc.Angel);
		Until(() => npc.Angel, S);
		Assert.Equal("npc-happy", Renderer("NPC2").sprite.name);
		Assert.Contains("Sound: money", output.ToString());
		// Moving away and back lets the contact end and then begin again; the test expects no
		// second money animation for a bystander already won.
		Play(30, W);
		Until(() => !animation.isMoney);
		Play(30, S);
		Assert.False(animation.isMoney);
	}

	[Fact]
	public void Character_HeldByDevilPunchesABystanderDown() {
		Load("Game");
		NPC npc = Find("NPC2").GetComponent<NPC>();
		Until(() => !Find("Devil").activeSelf, LeftArrow);
		Until(() => Find("Cancer").GetComponent<CancerAnimation>().isHit, DownArrow);
		Until(() => npc.Devil, DownArrow);
		Assert.Equal("npc-down", Renderer("NPC2").sprite.name);
	}

	[Theory]
	[InlineData(1, 0, "AngelWins")]
	[InlineData(1, 2, "DevilWins")]
	[InlineData(1, 1, "BoothWin")]
	public void Round_ShowsSecondsLeftThenTheSideWithMoreBystandersWins(int angels, int devils, string winner) {
		Load("Game");
		float start = Time.time;
		Play(26);
		Assert.Equal("59", Find("Timer").GetComponent<Text>().text);
		for (int i = 0; i < 3; i++) {
			// The first angels bystanders go to Angel and the last devils to Devil. So (1, 2)
			// gives NPC1 to Angel and NPC2 and NPC3 to Devil, while (1, 1) leaves one each.
			Find("NPC" + (i + 1)).GetComponent<NPC>().Angel = i < angels;
			Find("NPC" + (i + 1)).GetComponent<NPC>().Devil = i >= 3 - devils;
		}
		Until(() => Level != "Game");
		Assert.Equal(winner, Level);
		Assert.InRange(Time.time - start, 60f, 60.1f);
	}

	[Fact]
	public void WinScreen_PlaysItsSoundThenLoadsTitle() {
		Load("AngelWins");
		float start = Time.time;
		Play(1);
		Assert.True(Find("WinScreen").GetComponent<AudioSource>().isPlaying);
		Until(() => Level != "AngelWins");
		Assert.Equal("Title", Level);
		Assert.InRange(Time.time - start, 3f, 3.1f);
		Load("DevilWins");
		// The Space on the 56th frame falls at about 1.1 s, past the first second in which the
		// skip test expects presses ignored.
		Play(55);
		Play(1, Space);
		Assert.Equal("Title", Level);
	}

	[Theory]
	[InlineData("Title")]
	[InlineData("Intro")]
	[InlineData("BoothWin")]
	[InlineData("Game")]
	public void Escape_ArmsQuittingThenQuits(string level) {
		Load(level);
		// The test presses Escape, releases it, then presses it again; the empty frame between
		// makes the second press a new GetKeyDown.
		Play(1, Escape);
		Play(1);
		Assert.False(Application.quitting);
		Play(1, Escape);
		Assert.True(Application.quitting);
	}
}
