/*
 * Drives the game's scripts through the stub engine and checks what they log, draw and move. Every
 * scene and timing check goes through the same static Engine, which is why the assembly turns off
 * parallel test runs. Each test begins again with Engine.Play, which clears the objects, routines,
 * held keys and log. Frames are 1/64 s long, so 32 frames are half a second and 64 are one. A key
 * held across frames counts as pressed only in the first of them, so tests put an empty frame
 * between two presses of the same key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene through the example's builders and drives frames with keys.
public class GameTests {
	/// <summary>
	/// The four limb ropes, without HeadRope. The tests cut these four before a golden hit can win
	/// or the puppet stops answering its keys.
	/// </summary>
	static readonly string[] Limbs = { "RHandRope", "LHandRope", "RLegRope", "LLegRope" };

	/// <summary>
	/// The static constructor registers the build list once, before any test uses Engine.Scenes.
	/// </summary>
	static GameTests() { Scenes.Register(); }

	/// <summary>
	/// The extra frame runs every Start and one OnGUI Repaint pass, so Drawn and the log are
	/// already filled when the test first checks them.
	/// </summary>
	static void Play(string scene) {
		Engine.Play(scene);
		Engine.Frame();
	}

	static void Frames(int count, params KeyCode[] keys) {
		for (int i = 0; i < count; i++) Engine.Frame(keys);
	}

	/// <summary>
	/// Find gives null for a path that matches nothing, so a missing object fails here with a
	/// NullReferenceException rather than an assertion.
	/// </summary>
	static Transform At(string path) { return GameObject.Find(path).transform; }

	/// <summary>
	/// The distance is compared with 0 at 4 decimal places, so vectors that differ only by float
	/// rounding pass.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.Equal(0, Vector3.Distance(expected, actual), 4); }

	/// <summary>
	/// Engine clears Drawn on every frame, so this sees only the last frame's Repaint pass.
	/// </summary>
	static bool Drew(string what) { return Engine.Drawn.Any(d => d.What == what); }

	/// <summary>Moves a collider onto another for one frame, then back for one.</summary>
	static void Hit(string by, string target) {
		// Both positions are equal on the first frame, so the distance is 0, under the 0.5 + 0.5
		// radii, and Touch sends OnTriggerEnter before Update runs. The second frame moves the
		// collider back so the pair leaves the touching set, and the next Hit counts as a fresh
		// entry.
		Transform t = At(by);
		Vector3 place = t.position;
		t.position = At(target).position;
		Engine.Frame();
		t.position = place;
		Engine.Frame();
	}

	[Fact]
	public void OpeningMenuShowsItsScreensAndStartsTheStage() {
		Play("OpeningMenu");
		Assert.Equal(new[] { "MenuBackground", "Logo", "Press Enter", "Press F or RightShift for Instructions", "Press G or / for Credits" },
			Engine.Drawn.Select(d => d.What));
		// F adds the eight items of the instructions screen to the five of the menu. A key the
		// menu does not use, such as V or Comma, brings it back to five.
		Frames(1, KeyCode.F);
		Assert.True(Drew("InstructionsScreen") && Engine.Drawn.Count == 5 + 8);
		Assert.Equal(144, Engine.Drawn.Single(d => d.What == "Player One:").Rect.y);
		Frames(1, KeyCode.V);
		Assert.Equal(5, Engine.Drawn.Count);
		Frames(1, KeyCode.Slash);
		Assert.True(Drew("CreditsScreen") && Engine.Drawn.Count == 5 + 14);
		Assert.Equal(154, Engine.Drawn.Single(d => d.What == "Jordan Blake").Rect.y);
		Frames(1, KeyCode.RightShift);
		Assert.True(Drew("InstructionsScreen") && !Drew("CreditsScreen"));
		Frames(1, KeyCode.Comma);
		Assert.Equal(5, Engine.Drawn.Count);
		Frames(1, KeyCode.G);
		Assert.True(Drew("CreditsScreen") && !Drew("Player One:"));
		Engine.Log.Clear();
		// Return is held for five frames but is a KeyDown only in the first, so the music switches
		// once.
		Frames(5, KeyCode.Return);
		Assert.Equal(new[] { "sound MenuMusic stopped", "sound IntroMusic started" }, Engine.Log);
		Assert.Equal(new[] { "IntroScreen", "Press Enter to Continue" }, Engine.Drawn.Select(d => d.What));
		// The empty frame releases Return so that the next Return is a new press.
		Frames(1);
		Frames(1, KeyCode.Return);
		Assert.Contains("loaded Stage", Engine.Log);
	}

	[Fact]
	public void TitleMenuFadesInAndStartsPlayOrLoadsItsLevels() {
		Play("TitleMenu");
		// Single throws unless the fade texture was drawn exactly once in the last frame.
		float Fade() { return Engine.Drawn.Single(d => d.What == "FadeTexture").Alpha; }
		Assert.InRange(Fade(), 0.9f, 0.99f);
		Frames(100);
		Assert.Equal(0, Fade());
		var labels = Engine.Drawn.Where(d => d.Kind == "Label").ToList();
		Assert.Equal(new[] { " press h to start game", " press j to view credts", " press k to view instructions", "Logo" }, labels.Select(d => d.What));
		// The logo is centred: its x plus half its width is 1280 / 2 = 640.
		Assert.Equal(Screen.width / 2, labels[3].Rect.x + labels[3].Rect.width / 2);
		Engine.Log.Clear();
		Frames(1, KeyCode.H);
		Assert.Equal(new[] { "MenuScript on TitleMenu switched off", "CharacterMotor on TitleMenu switched on",
			"MouseLook on TitleMenu switched on", "MenuText on TitleMenu switched off" }, Engine.Log);
		Assert.Empty(Engine.Drawn);
		foreach (var (key, level) in new[] { (KeyCode.J, "loaded Credits"), (KeyCode.K, "loaded Instructions") }) {
			Play("TitleMenu");
			Frames(100);
			Frames(1, key);
			// After the key frame, 63 more frames still show the fade above 0.9 and the level is
			// not loaded. The 64th frame, one second after the key, loads it.
			Frames(63);
			Assert.True(Fade() > 0.9f);
			Assert.DoesNotContain(level, Engine.Log);
			Frames(1);
			Assert.Contains(level, Engine.Log);
		}
	}

	[Fact]
	public void PuppetsMoveAtTenASecondWithinTheBoundsSwingingTheirLegsOnlyWhileMoving() {
		Play("Stage");
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.D, KeyCode.S, KeyCode.W }) {
			Vector3 leg = At("Player1/LLeg").localPosition;
			Frames(1, key);
			Assert.NotEqual(leg, At("Player1/LLeg").localPosition);
		}
		// 32 frames at 10 units a second is 5 units. Player1 goes from x -6 to -1 and to z 5, and
		// Player2 goes from x 6 to 1 and to z -5.
		Frames(32, KeyCode.D, KeyCode.W, KeyCode.LeftArrow, KeyCode.DownArrow);
		Assert.Equal(new Vector3(-1, 0, 5), At("Player1").position);
		Assert.Equal(new Vector3(1, 0, -5), At("Player2").position);
		Vector3 swung = At("Player1/LLeg").localPosition;
		// The legs start at y 0.5 with z 0.5 and -0.5, so a sum of (0, 1, 0) means they swing by
		// equal and opposite amounts.
		Near(new Vector3(0, 1, 0), swung + At("Player1/RLeg").localPosition);
		Frames(10, KeyCode.W); // held at the z bound, so the puppet stands still
		Assert.Equal(swung, At("Player1/LLeg").localPosition);
		// 200 frames cover 31.25 units, more than enough to reach x ±15 and z ±5. A puppet may
		// pass a bound by less than one frame's step of 10/64.
		Frames(200, KeyCode.D, KeyCode.S, KeyCode.LeftArrow, KeyCode.UpArrow);
		float step = 10 * Time.deltaTime;
		Assert.InRange(At("Player1").position.x, 15, 15 + step);
		Assert.InRange(At("Player1").position.z, -5 - step, -5);
		Assert.InRange(At("Player2").position.x, -15 - step, -15);
		Assert.InRange(At("Player2").position.z, 5, 5 + step);
	}

	[Fact]
	public void JumpLiftsAlongHalfASineWithTheArmGuidesLoose() {
		Play("Stage");
		var guides = new[] { At("Player1/RArm"), At("Player1/LArm") }.Select(arm => arm.GetComponent<SpringJoint>()).ToList();
		Frames(1, KeyCode.F);
		Assert.Contains("sound Player1Jump started", Engine.Log);
		// Counted from the frame after the first F, 32 frames have run here. The second F does not
		// restart the jump, and the body is at its peak, 2 + 5 = 7, with the head at 4 + 5 = 9.
		Frames(15);
		Frames(1, KeyCode.F);
		Frames(16);
		Assert.Equal(7, At("Player1/Body").position.y, 4);
		Assert.Equal(9, At("Player1/Head").position.y, 4);
		Assert.All(guides, g => Assert.Equal(0, g.spring));
		// 33 more frames take the jump past its end, so the body is back at y 2 and both guide
		// springs are back at 10.
		Frames(33);
		Assert.Equal(2, At("Player1/Body").position.y, 4);
		Assert.All(guides, g => Assert.Equal(10, g.spring));
		Frames(1, KeyCode.Slash);
		Assert.Contains("sound Player2Jump started", Engine.Log);
		// After a fresh press, 16 frames are a quarter of the 64-frame lift, and the height is 2 +
		// 5·sin(π/4), about 5.54.
		Frames(1, KeyCode.F);
		Frames(16);
		Assert.Equal(2 + 5 * Mathf.Sin(Mathf.PI / 4), At("Player1/Body").position.y, 4);
	}

	[Fact]
	public void SwingsGoOutAndBackWithEachArmInTurn() {
		Play("Stage");
		Vector3 right = At("Player1/RArm").position, left = At("Player1/LArm").position;
		Frames(1, KeyCode.G);
		Assert.Contains("sound Player1Swing started", Engine.Log);
		Frames(32);
		// The right arm swings out by (10, 0, 5). After another G and 16 more frames it is exactly
		// back where it started.
		Near(right + new Vector3(10, 0, 5), At("Player1/RArm").position);
		Frames(1, KeyCode.G);
		Frames(16);
		Assert.Equal(right, At("Player1/RArm").position);
		Frames(1, KeyCode.G);
		Frames(32);
		// The next swing uses the left arm, whose z goes the other way, by -5. After that the
		// right arm swings again.
		Near(left + new Vector3(10, 0, -5), At("Player1/LArm").position);
		Frames(17);
		Frames(1, KeyCode.G);
		Frames(32);
		Near(right + new Vector3(10, 0, 5), At("Player1/RArm").position);
		Frames(1, KeyCode.RightShift);
		Frames(32);
		Assert.Contains("sound Player2Swing started", Engine.Log);
		// Player2's RArm starts at x 6 - 1 = 5. Its amplitude is negated by its facing, so the
		// swing takes it 10 along -x to -5.
		Assert.Equal(-5, At("Player2/RArm").position.x, 4);
	}

	[Fact]
	public void ThirdRivalHitCutsARopeAndFourCutLimbRopesStopThePuppet() {
		Play("Stage");
		Hit("Player1/RArm/Sword", "Player2/RHandRope/RopeBottomHinge");
		// (5.5, 2.5, -1) is Player2's RHandRope hinge: x 6 - 0.5, y 2.5, z -1.
		Assert.Contains("particles from HingeEmitter(Clone) at (5.5, 2.5, -1)", Engine.Log);
		// The clone is emitted in Hit's first frame. It is still there 19 frames later and gone on
		// the 20th.
		Frames(18);
		Assert.NotNull(GameObject.Find("HingeEmitter(Clone)"));
		Frames(1);
		Assert.Null(GameObject.Find("HingeEmitter(Clone)"));
		Hit("Player1/RArm/Sword", "Player2/RHandRope/RopeBottomHinge");
		// Two hits leave the rope uncut. The third destroys its hinge and sets the rope's flag.
		Assert.False(GameObject.Find("Player2/RHandRope").GetComponent<RopeCutFlag>().flag);
		Hit("Player1/RArm/Sword", "Player2/RHandRope/RopeBottomHinge");
		Assert.Contains("destroyed Player2/RHandRope/RopeBottomHinge", Engine.Log);
		Assert.True(GameObject.Find("Player2/RHandRope").GetComponent<RopeCutFlag>().flag);
		foreach (string rope in Limbs.Skip(1)) {
			// While fewer than four limb ropes are cut, Player2 still takes one step of 10/64 to
			// the left. It is then put back at (6, 0, 0) so the final checks start from a known
			// place.
			Frames(1, KeyCode.LeftArrow);
			Assert.Equal(6 - 10 * Time.deltaTime, At("Player2").position.x);
			At("Player2").position = new Vector3(6, 0, 0);
			for (int i = 0; i < 3; i++) Hit("Player1/RArm/Sword", "Player2/" + rope + "/RopeBottomHinge");
		}
		Engine.Log.Clear();
		Vector3 arm = At("Player2/RArm").position;
		// With all four limb ropes cut, the move, jump and attack keys change nothing over 11
		// frames and start no sound.
		Frames(1, KeyCode.LeftArrow, KeyCode.Slash, KeyCode.RightShift);
		Frames(10);
		Assert.Equal(new Vector3(6, 0, 0), At("Player2").position);
		Assert.Equal(2, At("Player2/Body").position.y);
		Assert.Equal(arm, At("Player2/RArm").position);
		Assert.DoesNotContain(Engine.Log, e => e.StartsWith("sound"));
	}

	[Theory]
	[InlineData("Player1", "Player2", "Player2Victory", "Player2Wins")]
	[InlineData("Player2", "Player1", "Player1Victory", "Player1Wins")]
	public void GoldenHitOnAPuppetWithItsLimbRopesCutWins(string loser, string winner, string sound, string level) {
		Play("Stage");
		string sword = winner + "/RArm/Sword", golden = loser + "/GoldRope/GoldenHinge";
		foreach (string rope in Limbs)
			for (int i = 0; i < 3; i++) Hit(sword, loser + "/" + rope + "/RopeBottomHinge");
		Frames(20);
		// Z starts Player1Swing just before the log is cleared. The golden hit then shows that the
		// victory sound stops the sound that is playing.
		Frames(1, KeyCode.Z);
		Engine.Log.Clear();
		Vector3 place = At(golden).position;
		Hit(sword, golden);
		Assert.Equal(new[] { "sound Player1Swing stopped", "sound " + sound + " started",
			"particles from GoldenHingeEmitter(Clone) at " + place, "destroyed " + golden }, Engine.Log);
		Assert.True(GameObject.Find(loser + "/GoldRope").GetComponent<GoldRopeCutFlag>().flag);
		Assert.Equal(0, At(loser + "/LArm").GetComponent<SpringJoint>().spring);
		// Counted from Hit's first frame, the emitter clone is destroyed within 320 frames. The
		// win level loads on the frame after that, five seconds after the hit.
		Frames(318);
		Assert.Contains("destroyed GoldenHingeEmitter(Clone)", Engine.Log);
		Assert.DoesNotContain("loaded " + level, Engine.Log);
		Frames(1);
		Assert.Contains("loaded " + level, Engine.Log);
	}

	[Fact]
	public void HitsByAnOwnSwordOrAnotherColliderAndTooEarlyGoldenHitsDoNothing() {
		Play("Stage");
		// Three kinds of hit are tried three times each: Player2's own sword, a rival's hinge
		// instead of a sword, and a golden hit before any limb rope is cut.
		for (int i = 0; i < 3; i++) {
			Hit("Player2/RArm/Sword", "Player2/RHandRope/RopeBottomHinge");
			Hit("Player1/LHandRope/RopeBottomHinge", "Player2/LHandRope/RopeBottomHinge");
			Hit("Player1/RArm/Sword", "Player2/GoldRope/GoldenHinge");
		}
		Assert.NotNull(GameObject.Find("Player2/RHandRope/RopeBottomHinge"));
		Assert.NotNull(GameObject.Find("Player2/LHandRope/RopeBottomHinge"));
		Assert.NotNull(GameObject.Find("Player2/GoldRope/GoldenHinge"));
		// "(5.5, 2.5," starts the position of the particles from Player2's hand hinges. Neither
		// those particles nor anything golden may appear.
		Assert.DoesNotContain(Engine.Log, e => e.Contains("(5.5, 2.5,") || e.Contains("Golden"));
	}

	[Fact]
	public void WinScreensPlayTheirSongAndGoBackToTheMenuOnEnterOrAfterAMinute() {
		foreach (string screen in new[] { "Player1Wins", "Player2Wins" }) {
			Play(screen);
			Assert.Contains("sound " + screen + "Song started", Engine.Log);
			Assert.True(Drew(screen + "Screen") && Drew("Press Start to Continue"));
			Frames(1, KeyCode.Return);
			Assert.Contains("loaded OpeningMenu", Engine.Log);
			Play(screen);
			// Play's frame plus 64·60 - 1 more make 3840 frames, 60 seconds, and the menu is not
			// yet loaded. The next frame loads it.
			Frames(64 * 60 - 1);
			Assert.DoesNotContain("loaded OpeningMenu", Engine.Log);
			Frames(1);
			Assert.Contains("loaded OpeningMenu", Engine.Log);
		}
	}

	[Fact]
	public void DebugKeysPlaySoundsAndARequestWhileOnePlaysIsDropped() {
		Play("Stage");
		Frames(1, KeyCode.Z);
		Frames(1, KeyCode.X);
		// X comes while Player1Swing, which lasts 0.5 s, is still playing, so it starts nothing.
		Assert.Equal(new[] { "sound Player1Swing started" }, Engine.Log.Where(e => e.StartsWith("sound")));
		Frames(32);
		// After 32 more frames the swing has ended, and X starts Player2Swing.
		Frames(1, KeyCode.X);
		Assert.Contains("sound Player2Swing started", Engine.Log);
	}

	[Fact]
	public void EscapeQuitsInTheStageLoadedFromTheMenu() {
		Play("OpeningMenu");
		// Return, a release, then Return again: two presses are needed, one to show the intro
		// screen and one to load the stage.
		Frames(1, KeyCode.Return);
		Frames(1);
		Frames(1, KeyCode.Return);
		Frames(1);
		Assert.Contains("loaded Stage", Engine.Log);
		Assert.False(Engine.Quit);
		Frames(1, KeyCode.Escape);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void BackdropSlidesTwoAlongZInOneSecond() {
		Play("Stage");
		Frames(31);
		// Play's frame plus 31 more make 32 frames, half a second, and the backdrop has gone from
		// z 20 to 21. It stops at 22 after one second.
		Assert.Equal(new Vector3(0, 10, 21), At("Backdrop").position);
		Frames(100);
		Assert.Equal(new Vector3(0, 10, 22), At("Backdrop").position);
	}

	[Fact]
	public void ClothIsLoweredToSixtyFourThenMovedBackToThirtyEight() {
		Play("Stage");
		// After Play's single frame the cloth has come down 30/64 from y 70.
		Near(new Vector3(0, 70 - 30 * Time.deltaTime, 32), At("Cloth").position);
		// Thirteen frames would take it down 6.09 units, so it stops at exactly 64.
		Frames(12);
		Near(new Vector3(0, 64, 32), At("Cloth").position);
		// Next the cloth moves back along z at 0.15 a second. About ten seconds take it from 32 to
		// 33.5.
		Frames(1 + 64 * 10);
		Assert.Equal(33.5f, At("Cloth").position.z, 2);
		Frames(64 * 31);
		Assert.Equal(64, At("Cloth").position.y);
		// After 31 more seconds it has reached z 38 and may pass it by at most one frame's step.
		Assert.InRange(At("Cloth").position.z, 38, 38 + 0.15f * Time.deltaTime);
	}

	[Fact]
	public void BoxTexturesFlipVOfVerticesSixSevenTenAndEleven() {
		Play("Stage");
		var v = GameObject.Find("Box").GetComponent<MeshFilter>().mesh.uv.Select(uv => uv.y);
		// The scene builds every v as 0.25, and only these four vertices must end at 0.75.
		Assert.Equal(Enumerable.Range(0, 24).Select(i => new[] { 6, 7, 10, 11 }.Contains(i) ? 0.75f : 0.25f), v);
	}

	[Fact]
	public void GuidedAttackPushesItsTargetForOneSecondAndIgnoresSpaceMeanwhile() {
		Play("Stage");
		Frames(1, KeyCode.Space);
		// The first Space pushes the target from z 15 to 20 within the same frame.
		Assert.Equal(new Vector3(-10, 2, 20), At("GuidedTarget").position);
		Frames(31);
		// This Space comes inside the one-second push and is ignored. By 33 frames later the
		// target is back at z 15.
		Frames(1, KeyCode.Space);
		Frames(33);
		Assert.Equal(new Vector3(-10, 2, 15), At("GuidedTarget").position);
		Frames(1, KeyCode.Space);
		Frames(40);
		Assert.Equal(new Vector3(-10, 2, 20), At("GuidedTarget").position);
	}

	[Fact]
	public void SineBobGoesHalfAboveAndBelowWhereItStarted() {
		Play("Stage");
		Frames(31);
		// After 32 frames, half a second, the bob is 0.5 above its start of 3. One second later it
		// is 0.5 below it.
		Assert.Equal(3.5f, At("SineBob").position.y, 4);
		Frames(64);
		Assert.Equal(2.5f, At("SineBob").position.y, 4);
	}
}
