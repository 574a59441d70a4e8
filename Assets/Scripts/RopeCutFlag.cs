using UnityEngine;

public class RopeCutFlag : MonoBehaviour {
	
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
		// One way only; nothing sets the flag back to false.
		internalFlag = true;
	}
}
