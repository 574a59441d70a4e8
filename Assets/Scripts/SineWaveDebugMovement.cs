using UnityEngine;

public class SineWaveDebugMovement : MonoBehaviour {

	public float amplitude = .5f;
	public float frequency = 1f;
	
	private float initialY;

	// Use this for initialization
	void Start () {
		initialY = rigidbody.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Uses real time since startup, so the bob does not follow Time.timeScale.
		rigidbody.position = new Vector3(rigidbody.position.x, initialY + amplitude * Mathf.Sin( Mathf.PI * frequency * Time.realtimeSinceStartup ), rigidbody.position.z);
	}
}
