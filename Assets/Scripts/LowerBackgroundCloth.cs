/*
 * Steps the collider's transform along local z toward finalHeight and reports whether its world y
 * position still differs from finalHeight.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LowerBackgroundCloth : MonoBehaviour {
	public int finalHeight = 64;
	public int speed = 30;
	
	public bool LowerCloth(){
		float iniHeight = collider.transform.position.y;
		float remainingDist = iniHeight - finalHeight;
		// Caps the step at the remaining distance; e.g. y=70, speed 30, deltaTime 0.1 gives min(6,
		// 3) = 3.
		float posHeight = Mathf.Min( remainingDist, speed * Time.deltaTime ) ;
		collider.transform.Translate( 0, 0, posHeight );

		
		return iniHeight != finalHeight;
	}
	public virtual void Main () {
	}
}
