using UnityEngine;

public class FixBoxTextures : MonoBehaviour {
	
	Vector2[] uvs;

	// Use this for initialization
	void Start () {
		uvs = GetComponent<MeshFilter>().mesh.uv;
		
		// These four vertices have their v coordinate flipped, e.g. 0.25 becomes 0.75.
		int[] verticesToInv = {6,7,10,11};
		foreach(int vIndex in verticesToInv) {
			uvs[vIndex].y = 1 - uvs[vIndex].y;
		}
		GetComponent<MeshFilter>().mesh.uv = uvs;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
