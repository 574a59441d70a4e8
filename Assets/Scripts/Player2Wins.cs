using UnityEngine;
using System.Collections;

/// <summary>
/// Win screen for player 2. It draws a full-screen box and a prompt, plays this object's audio, and
/// returns to OpeningMenu after 60 seconds or as soon as Return is held.
/// </summary>
public class Player2Wins : MonoBehaviour {
	
	public GUIStyle style;
	public GUIStyle textStyle;

	// Use this for initialization
	void Start () {
		StartCoroutine(DelayAudio());
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey(KeyCode.Return))
			Application.LoadLevel("OpeningMenu");
	}
	
	void OnGUI(){
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, style);
		// The prompt box sits at 70% of the screen width and 90% of its height, with a fixed 500
		// by 72 size.
		GUI.TextArea (new Rect (Screen.width * .7f, Screen.height * .9f, 500, 72), "Press Start to Continue", textStyle);
	}
	
		IEnumerator DelayAudio(){
		audio.Play ();
		yield return new WaitForSeconds (60);
		Application.LoadLevel("OpeningMenu");
	}
}
