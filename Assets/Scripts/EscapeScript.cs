/*
 * Survives scene loads and quits the application while Escape is held.
 */
using UnityEngine;

public class EscapeScript : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	
		if (Input.GetKey(KeyCode.Escape))
			Application.Quit();
	}
}
