/*
 * Draws the menu in the assigned skin each GUI pass: three key hints stacked by GUILayout, then
 * the logo near the top.
 */
using UnityEngine;

[System.Serializable]
public class MenuText : MonoBehaviour {
	public GUISkin newSkin;
	public Texture2D logoTexture;
	public void OnGUI () {
		GUI.skin = newSkin;
		GUILayout.Label(" press h to start game");
		GUILayout.Label(" press j to view credts");
		GUILayout.Label(" press k to view instructions");
		// The x offset is half the 500 width, so the logo is centered; on a 1000-pixel screen it
		// spans 250 to 750.
		GUI.Label( new Rect( (Screen.width/2 - 250), Screen.height/7, 500, 168 ), logoTexture );
	}
	
	public virtual void Main () {
	}
}
