// The game's scenes, built in code as Unity's scene files would build them: objects, components
// and inspector values. Art and audio are blank placeholders with a name (and a clip a length).
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine's Load while Engine.building is set, so enabled switches made
/// here are not logged. Every object made here adds itself to Engine's list as it is constructed.
/// </summary>
public static class Scenes {
	/// <summary>The build list, in order: LoadLevel(1) and LoadLevel(2) of the title menu name Credits and Instructions.</summary>
	public static void Register() {
		// LayerMask.NameToLayer looks names up in this array, so "Player1" gives 8 and "Player2"
		// gives 9. Puppet uses the same numbers for each puppet's root.
		Engine.Layers[8] = "Player1";
		Engine.Layers[9] = "Player2";
		// The position in this array is the build index that LoadLevel(int) reads. The Credits and
		// Instructions builders make nothing, so loading them leaves only objects marked
		// DontDestroyOnLoad.
		Engine.Scenes = new (string, Action)[] {
			("OpeningMenu", OpeningMenu), ("Credits", () => { }), ("Instructions", () => { }), ("Stage", Stage),
			("Player1Wins", WinScreen<Player1Wins>), ("Player2Wins", WinScreen<Player2Wins>), ("TitleMenu", TitleMenu)
		};
	}

	/// <summary>
	/// Takes the parent's layer at the moment it is made, so a later layer change on the parent
	/// does not reach children made before it. The position is set after parenting, so x, y and z
	/// are world coordinates: under a root at x -6, x -5 is stored as local x 1.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject obj = new GameObject(name) { layer = parent == null ? 0 : parent.layer };
		if (parent != null) obj.transform.parent = parent.transform;
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// Gives the source a clip whose length in seconds decides how long isPlaying stays true after
	/// Play. It does not start the sound.
	/// </summary>
	static AudioSource Sound(GameObject obj, string clip, float length) {
		AudioSource source = obj.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip, length = length };
		return source;
	}

	static GUIStyle Style(string name) { return new GUIStyle { name = name }; }

	/// <summary>
	/// The menu music starts while the scene is being built. Its "sound MenuMusic started" line is
	/// therefore logged before "loaded OpeningMenu".
	/// </summary>
	static void OpeningMenu() {
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		menu.menuMusic = Sound(menu.gameObject, "MenuMusic", 120);
		menu.introMusic = Sound(menu.gameObject, "IntroMusic", 40);
		menu.menuMusic.Play();
		menu.menuStyle = Style("MenuBackground");
		menu.startStyle = Style("MenuText");
		menu.introStyle = Style("IntroScreen");
		menu.instructionsStyle = Style("InstructionsScreen");
		menu.creditsStyle = Style("CreditsScreen");
		menu.logo = Style("Logo");
		menu.toJamLogo = Style("JamLogo");
		Make("Escape").AddComponent<EscapeScript>();
	}

	/// <summary>
	/// Turning CharacterMotor and MouseLook off during the build logs nothing. Only switches made
	/// later by the scripts appear in the log.
	/// </summary>
	static void TitleMenu() {
		GameObject menu = Make("TitleMenu");
		menu.AddComponent<MenuScript>().fadeOutTexture = new Texture2D { name = "FadeTexture" };
		MenuText text = menu.AddComponent<MenuText>();
		text.newSkin = new GUISkin { name = "MenuSkin" };
		text.logoTexture = new Texture2D { name = "Logo" };
		menu.AddComponent<CharacterMotor>().enabled = false;
		menu.AddComponent<MouseLook>().enabled = false;
	}

	/// <summary>
	/// The style fields are set through dynamic because T is only known to be a MonoBehaviour. A T
	/// without a style or textStyle field fails at run time, when this scene loads. The song is
	/// added to the screen but not started here.
	/// </summary>
	static void WinScreen<T>() where T : MonoBehaviour, new() {
		string name = typeof(T).Name;
		GameObject screen = Make(name);
		Sound(screen, name + "Song", 20);
		dynamic wins = screen.AddComponent<T>();
		wins.style = Style(name + "Screen");
		wins.textStyle = Style("MenuText");
	}

	static void Stage() {
		GameObject camera = Make("Main Camera", null, 0, 8, -30);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		string[] clips = { "Player1Swing", "Player2Swing", "Player1Jump", "Player2Jump", "Player2Victory", "Player1Victory" };
		// Victory clips last 3 s and the others 0.5 s, which is 32 frames at 1/64 s. A swing or
		// jump sound is busy for that long.
		camera.AddComponent<PuppeteerSounds>().Sounds = clips.Select(c => Sound(camera, c, c.EndsWith("Victory") ? 3 : 0.5f)).ToArray();
		camera.AddComponent<DebugSoundTriggers>();
		// Both emitters sit at y -20, apart from the stage. The particles in the tests come from
		// their "(Clone)" copies placed at the hinges.
		Make("HingeEmitter", null, 0, -20).AddComponent<ParticleEmitter>();
		Make("GoldenHingeEmitter", null, 0, -20).AddComponent<ParticleEmitter>();
		Make("Backdrop", null, 0, 10, 20).AddComponent<BackdropMover>();

		// Turned so that its own z points down and its own -y back: lowered, then moved back to z 38.
		GameObject cloth = Make("Cloth", null, 0, 70, 32);
		cloth.transform.rotation = Quaternion.Euler(90, 180, 0);
		// This collider is not a trigger, so the engine only reports it when it overlaps a
		// trigger.
		cloth.AddComponent<Collider>();
		cloth.AddComponent<LowerBackgroundCloth>();
		cloth.AddComponent<ClothReturner>();
		cloth.AddComponent<MoveBarImmediately>();

		GameObject box = Make("Box", null, 0, 1, 12);
		// 24 UVs with u alternating 0 and 1 and every v 0.25, so i = 7 gives (1, 0.25). The box's
		// script is then checked against these values.
		box.AddComponent<MeshFilter>().mesh = new Mesh { uv = Enumerable.Range(0, 24).Select(i => new Vector2(i % 2, 0.25f)).ToArray() };
		box.AddComponent<FixBoxTextures>();

		// The target is its own root object, not a child of GuidedAttack, so moving one does not
		// move the other.
		Make("GuidedAttack", null, -10, 0, 15).AddComponent<GuidedAttack>().TransformToMove = Make("GuidedTarget", null, -10, 2, 15).transform;
		GameObject bob = Make("SineBob", null, 10, 3, 15);
		bob.AddComponent<Rigidbody>();
		bob.AddComponent<SineWaveDebugMovement>();

		// Player1 stands at x -6 facing +x on layer 8, and Player2 at x 6 facing -x on layer 9.
		// The keys come in the order forward, back, left, right, jump, attack.
		Puppet("Player1", 8, -6, 1, KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.F, KeyCode.G);
		Puppet("Player2", 9, 6, -1, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Slash, KeyCode.RightShift);
	}

	/// <summary>A puppet at x facing the rival (facing 1 looks along +x, -1 along -x).</summary>
	static void Puppet(string name, int layer, float x, float facing, KeyCode forward, KeyCode back, KeyCode left, KeyCode right, KeyCode jumpKey, KeyCode attackKey) {
		GameObject root = Make(name, null, x);
		// The layer is set before any part is made, so every part copies it through Make.
		root.layer = layer;
		// "ahead" is measured along the facing. For Player2, ahead 0.5 gives x = 6 - 0.5 = 5.5.
		GameObject Part(string part, GameObject parent, float ahead, float y, float z) { return Make(part, parent, x + facing * ahead, y, z); }
		GameObject Hinge(GameObject rope, string hinge, float ahead, float y, float z) {
			GameObject obj = Part(hinge, rope, ahead, y, z);
			// The hinge is a trigger so that a sword's plain collider reaching it causes
			// OnTriggerEnter on both.
			obj.AddComponent<Collider>().isTrigger = true;
			return obj;
		}
		// Places the rope 10 above its bottom hinge. The hinge gets health and a Rigidbody, and
		// the rope's RopeCutFlag is returned for RopeStatus.
		RopeCutFlag Rope(string rope, float ahead, float y, float z) {
			GameObject obj = Part(rope, root, ahead, y + 10, z);
			GameObject hinge = Hinge(obj, "RopeBottomHinge", ahead, y, z);
			hinge.AddComponent<HingeHealth>();
			hinge.AddComponent<Rigidbody>();
			return obj.AddComponent<RopeCutFlag>();
		}
		RopeStatus status = root.AddComponent<RopeStatus>();
		status.RHandRope = Rope("RHandRope", 0.5f, 2.5f, -1);
		status.LHandRope = Rope("LHandRope", 0.5f, 2.5f, 1);
		status.RLegRope = Rope("RLegRope", 0.5f, 1.5f, -0.5f);
		status.LLegRope = Rope("LLegRope", 0.5f, 1.5f, 0.5f);
		status.HeadRope = Rope("HeadRope", 0.5f, 4, 0);
		// The gold rope is one unit ahead and has no HingeHealth. Its golden hinge at y 3 carries
		// GoldenDeath instead.
		GameObject gold = Part("GoldRope", root, 1, 12, 0);
		gold.AddComponent<GoldRopeCutFlag>();
		Hinge(gold, "GoldenHinge", 1, 3, 0).AddComponent<GoldenDeath>();

		Transform Arm(string arm, float z) {
			GameObject obj = Part(arm, root, 1, 2, z);
			// A spring of 10 is the value the jump test expects the guides to return to after a
			// jump.
			obj.AddComponent<SpringJoint>().spring = 10;
			// The sword is a tagged non-trigger child 2.5 ahead, so Player1's RArm is at x -5 and
			// its sword at -3.5.
			GameObject sword = Part("Sword", obj, 2.5f, 2, z);
			sword.tag = "Sword";
			sword.AddComponent<Collider>();
			return obj.transform;
		}
		SwingGuidedAttack swing = root.AddComponent<SwingGuidedAttack>();
		swing.RArmTransform = Arm("RArm", -1);
		swing.LArmTransform = Arm("LArm", 1);
		// This flips the swing's x direction for a puppet facing -x, so both puppets swing toward
		// each other.
		swing.xAmplitude *= facing;
		swing.AttackKey = attackKey;
		ArmGuideControllers guides = root.AddComponent<ArmGuideControllers>();
		// The guides use the joints that Arm added, so loosening a guide changes the arm's own
		// spring.
		guides.RArmGuideJoint = swing.RArmTransform.GetComponent<SpringJoint>();
		guides.LArmGuideJoint = swing.LArmTransform.GetComponent<SpringJoint>();

		Jump jump = root.AddComponent<Jump>();
		// The body at y 2 and head at y 4 are what Jump lifts.
		jump.transformsToJump = new[] { Part("Body", root, 0, 2, 0).transform, Part("Head", root, 0, 4, 0).transform };
		jump.JumpKey = jumpKey;
		MovementScript movement = root.AddComponent<MovementScript>();
		movement.leftLegRB = Part("LLeg", root, 0, 0.5f, 0.5f).AddComponent<Rigidbody>();
		movement.rightLegRB = Part("RLeg", root, 0, 0.5f, -0.5f).AddComponent<Rigidbody>();
		movement.forwardKey = forward;
		movement.backKey = back;
		movement.leftKey = left;
		movement.rightKey = right;
		root.AddComponent<Attack>();
	}
}
