using UnityEngine;

public class DebugSoundTriggers : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Z and X play sound slots 0 and 1 on the PuppeteerSounds of this same object.
		if(Input.GetKeyDown(KeyCode.Z)) {
			GetComponent<PuppeteerSounds>().PlaySound(0);
		}
		else if(Input.GetKeyDown(KeyCode.X)) {
			GetComponent<PuppeteerSounds>().PlaySound(1);
		}
	}
}
