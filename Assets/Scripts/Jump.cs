/*
 * Lifts a set of transforms along a half-sine arc when the jump key is pressed, unless all limb
 * ropes are cut. Each transform is kept at its starting offset from this object plus a shared
 * vertical offset. Arm guides are slack during the jump, and a per-layer sound plays at takeoff.
 */
using UnityEngine;

public class Jump : MonoBehaviour {
	
	private bool internalJumping = false;
	
	public Transform[] transformsToJump;
	
	private Vector3[] offsets;
	private Vector3[] initPositions;
	
	private float jumpDuration = 1f;
	private float jumpHeight = 5f;
	private float jumpTimer = 0f;
	
	public KeyCode JumpKey = KeyCode.Space;
	
	public bool jumping { get { return internalJumping; } }
	
	// Use this for initialization
	void Start () {
		// Both arrays must exist before ResetAllOffsets, which indexes them up to
		// transformsToJump.Length.
		offsets = new Vector3[transformsToJump.Length];
		initPositions = new Vector3[transformsToJump.Length];
		
		ResetAllOffsets();
		
		for(int i = 0; i < transformsToJump.Length; i++) {
			initPositions[i] = transformsToJump[i].position - transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(JumpKey) && !jumping && !GetComponent<RopeStatus>().AllButHeadCut) {
			internalJumping = true;
			jumpTimer = 0f;
			if(gameObject.layer == LayerMask.NameToLayer("Player1")) {
				Camera.main.GetComponent<PuppeteerSounds>().PlaySound(2);
			}
			else {
				Camera.main.GetComponent<PuppeteerSounds>().PlaySound(3);
			}
		}
		
		if(jumping) {
			if(jumpTimer < jumpDuration) {
				for(int i = 0; i < offsets.Length; i++) {
					// With duration 1 and height 5, a timer of 0.5 gives a height of 5, and a
					// timer near 1 gives a height near 0. The next frame then resets the offsets
					// to exactly zero.
					offsets[i] = new Vector3(0, jumpHeight * Mathf.Sin((Mathf.PI / jumpDuration) * jumpTimer), 0);
				}
				// Guides are zeroed on every airborne frame and restored only on the frame the
				// jump ends.
				GetComponent<ArmGuideControllers>().DetachArmGuides();
			}
			else {
				ResetAllOffsets();
				internalJumping = false;
				GetComponent<ArmGuideControllers>().AttachArmGuides();
			}
			
			jumpTimer += Time.deltaTime;
		}
		
		// Runs every frame whether jumping or not, so the transforms always follow this object.
		for(int i = 0; i < transformsToJump.Length; i++) {
				transformsToJump[i].position = initPositions[i] + offsets[i] + transform.position;
		}
	}
	
	void ResetAllOffsets () {
		for(int i = 0; i < transformsToJump.Length; i++) {
			offsets[i] = Vector3.zero;
		}
	}
}
