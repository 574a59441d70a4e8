/*
 * Keeps a target transform at its starting offset from this object every frame. Pressing Space
 * runs a coroutine that pushes the target 5 units along z for one second, and the attacking flag
 * ignores further presses until it returns.
 */
using UnityEngine;
using System.Collections;

public class GuidedAttack : MonoBehaviour {
	
	private Vector3 offset = Vector3.zero;
	private Vector3 initPos;
	private bool attacking;
	
	public Transform TransformToMove;
	
	// Use this for initialization
	void Start () {
		initPos = TransformToMove.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Space) && !attacking) {
			StartCoroutine(TimedAttack());	
		}
		
		TransformToMove.position = initPos + offset + transform.position;
	}
	
	IEnumerator TimedAttack () {
		offset.z = 5;
		attacking = true;
		yield return new WaitForSeconds(1f);
		offset.z = 0;
		attacking = false;
	}
}
