/*
 * Moves this object on the x/z plane from four keys while any limb rope is still uncut, keeping it
 * inside x ±15 and z ±5. While it moves, the two leg rigidbodies are driven around opposite-phase
 * ellipses relative to the body. Keys are checked independently, so opposite keys cancel and
 * diagonal keys move along both axes at once.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour {
	
	public float speed = 10.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	
	public Rigidbody leftLegRB;
	public Rigidbody rightLegRB;
	private Vector3 leftLegInitPos;
	private Vector3 rightLegInitPos;
	private Vector3 moveDirection = Vector3.zero;
	
	private float totalTime = 0f;
	private float legAmplitude = .75f;
	private float legFrequency = 1.5f;
	private bool moving;
	
	public KeyCode forwardKey = KeyCode.W;
	public KeyCode backKey = KeyCode.S;
	public KeyCode leftKey = KeyCode.A;
	public KeyCode rightKey = KeyCode.D;
	
	// Use this for initialization
	void Start () {
		leftLegInitPos = leftLegRB.position - transform.position;
		rightLegInitPos = rightLegRB.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		float dT = Time.deltaTime;
		// totalTime grows even while idle, so leg phase resumes from game time rather than
		// restarting.
		totalTime += dT;
		moving = false;
		if(!GetComponent<RopeStatus>().AllButHeadCut) {
			if (Input.GetKey(leftKey)) { 
				// The bound is tested before stepping, so a step may carry x slightly past -15.
				// The other three edges behave the same way.
				if(transform.position.x > -15) {
					// The target is one unit away, so the step is speed*dT capped at one unit. For
					// example, speed 10 and dT 0.02 move the object 0.2.
					transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.left, speed * dT);
					moving = true;
				}
			}
			if (Input.GetKey(rightKey)) {
				if(transform.position.x < 15) {
					transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.right, speed * dT);
					moving = true;
				}
			}
			if (Input.GetKey(backKey)) {
				if(transform.position.z > -5) {
					transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.back, speed * dT);
					moving = true;
				}
			}
			if (Input.GetKey(forwardKey)) { 
				if(transform.position.z < 5) {
					transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.forward, speed * dT);
					moving = true;
				}
			}
			
			if(moving) {
				UpdateLegPosition(totalTime);
			}
				
		}
		
    }
	
	void FixedUpdate() {
		
	}
	
	void UpdateLegPosition(float time) {
		// Angle is pi*1.5*time, giving a period of about 1.33 s. Each leg rises and falls 0.75 and
		// swings 1.5 forward and back, and x is left unchanged. The right leg's negated terms keep
		// it half a cycle opposite the left.
		leftLegRB.position = new Vector3(leftLegRB.position.x, leftLegInitPos.y + transform.position.y + legAmplitude * Mathf.Sin(Mathf.PI * legFrequency * time), leftLegInitPos.z + transform.position.z + legAmplitude * 2 * Mathf.Cos(Mathf.PI * legFrequency * time));
		rightLegRB.position = new Vector3(rightLegRB.position.x, rightLegInitPos.y + transform.position.y + legAmplitude * -Mathf.Sin(Mathf.PI * legFrequency * time), rightLegInitPos.z + transform.position.z + legAmplitude * 2 * -Mathf.Cos(Mathf.PI * legFrequency * time));
	}
}
