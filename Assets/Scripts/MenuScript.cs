/*
 * Draws a full-screen texture whose alpha drifts toward 0 or 1 on each GUI call, and handles keys:
 * H disables the menu scripts and enables the character-control scripts, while J and K start
 * fading to opaque and load scene 1 or 2 one second later.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class MenuScript : MonoBehaviour {
	
	
	// used for the scene transition	
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.5f;
	public int drawDepth = -1000;
	private float alpha = 1f;
	private int fadeDir = -1;
	public void OnGUI () {
		
		//scene transition
		alpha+= fadeDir * fadeSpeed*Time .deltaTime;
		// Clamping keeps alpha in [0,1]; with fadeSpeed 0.5 and fadeDir -1, going from 1 to 0
		// takes two seconds of accumulated deltaTime.
		alpha = Mathf.Clamp01(alpha);
		
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect (0,0,Screen.width,Screen.height), fadeOutTexture);
		if (Event.current.Equals(Event.KeyboardEvent("H")))
		{
			// Components are found by name string and toggled through the late-bound property
			// setter.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("MenuScript"), "enabled", false);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("CharacterMotor"), "enabled", true);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("MouseLook"), "enabled", true);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("MenuText"), "enabled", false);
		}
		
		if (Event.current.Equals(Event.KeyboardEvent("J")))
		{
			fadeOut();
			StartCoroutine(changeScene(1));
		}
		
		if (Event.current.Equals(Event.KeyboardEvent("K")))
		{
			fadeOut();
			StartCoroutine(changeScene(2));
		}
	}	
	
	public  virtual IEnumerator changeScene (object scene) {
		// The one-second wait lets the fade-out progress before Application.LoadLevel is invoked
		// late-bound with the scene argument.
		yield return new WaitForSeconds (1);
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(Application), "LoadLevel", new object[] {scene}, typeof(MonoBehaviour));
	}

	
	public  virtual void fadeIn () {
		fadeDir = -1;
	}

	
	public  virtual void fadeOut () {
		fadeDir = 1;
	}

	
	public virtual void Start () {
		// Starting at full alpha with fadeDir -1 makes the scene fade in from the texture.
		alpha = 1;
		fadeIn();
	}
	
	public virtual void Main () {
	}
}
