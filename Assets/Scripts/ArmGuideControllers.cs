/*
 * Caches both arm guide spring strengths in Start; Detach zeroes them and Attach restores the
 * cached values, so Attach called before Start would set zero.
 */
using UnityEngine;

public class ArmGuideControllers : MonoBehaviour {
	
	public SpringJoint RArmGuideJoint;
	public SpringJoint LArmGuideJoint;
	private float RInitSpring;
	private float LInitSpring;

	// Use this for initialization
	void Start () {
		RInitSpring = RArmGuideJoint.spring;
		LInitSpring = LArmGuideJoint.spring;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DetachArmGuides () {
		RArmGuideJoint.spring = 0f;
		LArmGuideJoint.spring = 0f;
	}
	
	public void AttachArmGuides () {
		RArmGuideJoint.spring = RInitSpring;
		LArmGuideJoint.spring = LInitSpring;
	}
}
