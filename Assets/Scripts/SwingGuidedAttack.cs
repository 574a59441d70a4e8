using UnityEngine;

/// <summary>
/// Swings one arm out and back on the attack key, alternating right and left arms and flipping the
/// forward direction each swing. The arm is placed relative to this object only while a swing is
/// running. Swings are blocked while one is active or once all limb ropes are cut.
/// </summary>
public class SwingGuidedAttack : MonoBehaviour {
	public Transform RArmTransform;
	public Transform LArmTransform;
	private Transform TransformToMove;
	
	private Vector3 offset = Vector3.zero;
	private Vector3 initRArmPos;
	private Vector3 initLArmPos;
	private Vector3 initPosCurrMove;
	
	private float attackTimer = 0f;
	private float attackDuration = .5f;
	private float returnDuration = .25f;
	
	public float yAmplitude = 2f;
	public float xAmplitude = 10f;
	public float zAmplitude = 5f;
	
	public KeyCode AttackKey = KeyCode.Space;
	
	private bool attacking = false;
	private bool returning = false;
	private bool usingRArm;
	// Use this for initialization
	void Start () {
		usingRArm = true;
		initRArmPos = RArmTransform.position - transform.position;
		initLArmPos = LArmTransform.position - transform.position;
		initPosCurrMove = initRArmPos;
		TransformToMove = RArmTransform;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(AttackKey) && !GetComponent<RopeStatus>().AllButHeadCut && !attacking && !returning) {
			attacking = true;
			attackTimer = 0f;
			if(gameObject.layer == LayerMask.NameToLayer("Player1")) {
				Camera.main.GetComponent<PuppeteerSounds>().PlaySound(0);
			}
			else {
				Camera.main.GetComponent<PuppeteerSounds>().PlaySound(1);
			}
		}
		
		if(attacking) {
			//attack outwards movement
			offset = new Vector3(Mathf.Lerp(0, xAmplitude, attackTimer/attackDuration), yAmplitude * Mathf.Sin( (Mathf.PI / attackDuration) * attackTimer ), Mathf.Lerp(0, zAmplitude, attackTimer/attackDuration) );
		}
		if(returning) {
			// Over the next 0.25 s, x and z slide back to zero and y stays at 0.
			offset = new Vector3(Mathf.Lerp(xAmplitude, 0, (attackTimer-attackDuration)/returnDuration), 0, Mathf.Lerp(zAmplitude, 0, (attackTimer-attackDuration)/returnDuration) );
		}
		// Phase flags switch after this frame's offset is computed, so the first frame past 0.5 s
		// still uses the outward formula.
		if(attackTimer > attackDuration && attackTimer <= attackDuration + returnDuration ) {
			attacking = false;
			returning = true;
		}
		else if(attackTimer > attackDuration + returnDuration ) {
			returning = false;
			offset = Vector3.zero;
			attackTimer = 0f;
			if(usingRArm) {
				TransformToMove = LArmTransform;
				initPosCurrMove = initLArmPos;
			}
			else {
				TransformToMove = RArmTransform;
				initPosCurrMove = initRArmPos;
			}
			usingRArm = !usingRArm;
			// Negating z makes the next swing reach -5 instead of 5, alternating with each arm.
			zAmplitude = -zAmplitude;
		}
		
		// On the frame the swing resets, both flags are false, so the arm is not moved.
		if(attacking || returning) {
			attackTimer += Time.deltaTime;
			TransformToMove.position = initPosCurrMove + offset + transform.position;
		}
	}
}
