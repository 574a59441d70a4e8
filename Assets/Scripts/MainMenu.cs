/*
 * Draws a main menu with Unity's immediate-mode GUI, then an intro screen, and loads the "Stage"
 * scene from the intro. OnGUI picks what to draw from the start flag: while it is true the menu
 * shows, and the instructions or credits flag adds a full-screen panel chosen by key presses.
 * Enter clears start, after which the intro is drawn, the music is swapped once, and a new Enter
 * press loads the stage.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// True while the menu is shown; it is cleared on Enter and never set back, so the intro cannot
	/// return to the menu.
	/// </summary>
	bool start = true;
	int fadeDir = -1;
	float fadeSpeed = .5f;
	/// <summary>
	/// Guards the music switch so Stop and Play run only on the first intro GUI call.
	/// </summary>
	private bool introplay;
	public GUIStyle menuStyle;
	public GUIStyle startStyle;
	public GUIStyle introStyle;
	public GUIStyle instructionsStyle;
	public GUIStyle creditsStyle;
	public GUIStyle logo;
	public GUIStyle toJamLogo;
	/// <summary>
	/// The key handling keeps instructions and credits from both being true; with both false only
	/// the bare menu shows.
	/// </summary>
	bool instructions;
	bool credits;
	bool keypressed=false;
	/// <summary>
	/// Both sources are used in the intro without null checks, so they must be assigned before
	/// Enter is pressed.
	/// </summary>
	public AudioSource menuMusic;
	public AudioSource introMusic;
	Texture2D current;
	float alpha;

	

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

      }
	
	void OnGUI(){

		if (start) {
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, menuStyle);
				GUI.Box (new Rect (Screen.width * .25f, Screen.height * .1f, Screen.width/2, Screen.height/3.5f), string.Empty, logo);


				// Centering example: on a 1920-wide screen, x = 960 - 500 = 460. The space is
				// added once rather than per row, so only the first gap is widened.
				int w = 1000;
				int h = 72;
				float x = Screen.width * .5f - w/2;
				float y = Screen.height *.5f - h/2;
				int space = 10;
				GUI.TextArea (new Rect (x, y, w, h), "Press Enter", startStyle);
				GUI.TextArea (new Rect (x, y + h + space, w, h), "Press F or RightShift for Instructions", startStyle);
				GUI.TextArea (new Rect (x, y + (h*2) + space, w, h), "Press G or / for Credits", startStyle);
				
			// ResetInputAxes keeps the Enter that is still held from counting again in the intro.
			if (Input.GetKey (KeyCode.Return)){
					start = false;
					Input.ResetInputAxes ();
				}
			else if (Input.GetKeyDown (KeyCode.F) || Input.GetKeyDown (KeyCode.RightShift)) {
					instructions = true;
					credits = false;
				} else if (Input.GetKeyDown (KeyCode.V) || Input.GetKeyDown (KeyCode.Comma)) {
					instructions = false;
					credits = false;
				}	
				else if (Input.GetKeyDown (KeyCode.G) || Input.GetKeyDown (KeyCode.Slash)) {
					credits = true;
					instructions = false;
				}	
		
			// Drawn after the menu in the same call, so the full-screen box covers it.
			if (instructions){
				w = 1000;
				h = 72;
				x = Screen.width * .5f - w/2;
				y = Screen.height *.25f - h/2;
				space = 10;
			
				
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, instructionsStyle);

				
				GUI.TextArea (new Rect (x, y, w, h), "Player One:", startStyle);
				GUI.TextArea (new Rect (x, y + h + space, w, h), "Attack: G - Jump: F", startStyle);
				GUI.TextArea (new Rect (x, y + (h*2) + space, w, h), "Move: WASD", startStyle);
				
				// Starting at h*4 leaves one empty row between the two players' lines.
				GUI.TextArea (new Rect (x, y + (h*4) + space, w, h), "Player Two:", startStyle);
				GUI.TextArea (new Rect (x, y + (h*5) + space, w, h), "Attack: RightShift - Jump: /", startStyle);
				GUI.TextArea (new Rect (x, y + (h*6) + space, w, h), "Move: Arrow Keys", startStyle);
				
				// The prompt's left edge sits at the screen centre instead of being centred like
				// the rows above.
				GUI.TextArea (new Rect (Screen.width * .5f, Screen.height * .8f, w, h), "Press V for Menu", startStyle);
									
				
			}
			
				if (credits){
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, creditsStyle);
				
				w = 1000;
				h = 72;
				x = Screen.width * .5f - w/2;
				y = Screen.height *.25f - h/2;
				space = 10;
			
					GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, creditsStyle);

				GUI.TextArea (new Rect (x, y + space, w, h), "Jordan Blake", startStyle);
				GUI.TextArea (new Rect (x, y + h + space, w, h), "Casey Hart", startStyle);
				GUI.TextArea (new Rect (x, y + (h*2) + space, w, h), "Riley Stone", startStyle);
				GUI.TextArea (new Rect (x, y + (h*3) + space, w, h), "Morgan Ellis", startStyle);
				GUI.TextArea (new Rect (x, y + (h*4) + space, w, h), "Avery Quinn", startStyle);
				GUI.TextArea (new Rect (x, y + (h*5) + space, w, h), "Taylor Brooks", startStyle);
				GUI.TextArea (new Rect (x, y + (h*6) + space, w, h), "Robin Carter", startStyle);
				GUI.TextArea (new Rect (x, y + (h*7) + space, w, h), "Drew Palmer", startStyle);
				GUI.TextArea (new Rect (x, y + (h*8) + space, w, h), "Sky Walsh", startStyle);
				GUI.TextArea (new Rect (x, y + (h*9) + space, w, h), "Kim Harper", startStyle);
	
				
				GUI.TextArea (new Rect (Screen.width * .5f, Screen.height * .8f, w, h), "Press V for Menu", startStyle);
				
				// Placed one row below the last name, at y + 10h + space.
				GUI.Box (new Rect (Screen.width * .1f, y + (h*10) + space, 300, 150), string.Empty, toJamLogo);
				
				}
				
			
		} else {
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, introStyle);
			GUI.TextArea (new Rect (Screen.width * .7f, Screen.height * .9f, 500, 72), "Press Enter to Continue", startStyle);
			
			
			// The music is switched once, on the first intro frame.
			if (!introplay){
					
				menuMusic.Stop ();
				introMusic.Play ();
					introplay = true;
				}
						
		// GetKeyDown is used here, so the same Enter press that left the menu does not also skip
		// the intro.
		if (Input.GetKeyDown (KeyCode.Return))
			{
				// The scene is looked up by name, so it has to be in the build settings.
				Application.LoadLevel("Stage");
			}
			
			
			

		}
	}	
	
}	
