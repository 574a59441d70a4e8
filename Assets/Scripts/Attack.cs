/*
 * Finds the bottom hinge rigidbodies of the left and right hand ropes at start and records each
 * one's position relative to this object.
 */
using UnityEngine;

public class Attack : MonoBehaviour {
	
	Rigidbody  rArmRB, lArmRB;
	Vector3 lArmInitPos, rArmInitPos;

	void Start () {
		lArmRB = GameObject.Find("LHandRope/RopeBottomHinge").rigidbody;
		rArmRB = GameObject.Find("RHandRope/RopeBottomHinge").rigidbody;
		
		lArmInitPos = lArmRB.position - transform.position;
		rArmInitPos = rArmRB.position - transform.position;
	}
	
	void Update () {
	}
}
