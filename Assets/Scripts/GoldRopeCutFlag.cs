/*
 * Marks a gold rope as cut and ends the match. The object's layer decides the winner, a victory
 * sound interrupts whatever is playing, and the matching win scene loads five seconds later.
 */
using UnityEngine;
using System.Collections;

public class GoldRopeCutFlag : MonoBehaviour {
	private bool internalFlag = false;
	public bool flag { get { return internalFlag; } }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CutRope()
	{
		internalFlag = true;
		// A cut rope on the Player1 layer means player 2 wins, so it uses sound 4 and the
		// Player2Wins scene.
		if(gameObject.layer == LayerMask.NameToLayer("Player1")) {
			StartCoroutine(Player2WinSequence());
			Camera.main.GetComponent<PuppeteerSounds>().PlaySoundOverride(4);
		} else {
			StartCoroutine(Player1WinSequence());
			Camera.main.GetComponent<PuppeteerSounds>().PlaySoundOverride(5);
		}
	}
		IEnumerator Player1WinSequence(){
			
				
				yield return new WaitForSeconds(5);
				Application.LoadLevel("Player1Wins");
}
	IEnumerator Player2WinSequence(){
			
				
				yield return new WaitForSeconds(5);
				Application.LoadLevel("Player2Wins");
}
}
