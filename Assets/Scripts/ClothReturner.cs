/*
 * Moves the attached collider's transform down its local y axis at totalDist/moveTime units per
 * second, e.g. 6/40 = 0.15, per call.
 */
using UnityEngine;

[System.Serializable]
public class ClothReturner : MonoBehaviour {
	
	public float totalDist = 6.0F;
	public float moveTime = 40.0F;
	
	public virtual void MoveClothBack()
	{
		float vel = totalDist/moveTime;
		collider.transform.Translate(0, -1*vel*Time.deltaTime, 0);
	}
	
	
	public virtual void Main () {
	}
}
