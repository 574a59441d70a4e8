using UnityEngine;
public class BackdropMover : MonoBehaviour {
	private Transform tf;
	private Vector3 destination;
	
	// Use this for initialization
	void Start () {
		tf = transform;
		// Slides the backdrop 2 units along z in total, at 2 units per second, so it stops after
		// one second.
		destination = tf.position + new Vector3(0,0,2);
	}
	
	// Update is called once per frame
	void Update () {
		tf.position = Vector3.MoveTowards(tf.position, destination, 2 * Time.deltaTime);
	}
}
