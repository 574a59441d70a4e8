/*
 * Each frame lowers the cloth through LowerBackgroundCloth until it returns false, then calls
 * ClothReturner.MoveClothBack while the transform's z stays below 38.
 */
using UnityEngine;

[System.Serializable]
public class MoveBarImmediately : MonoBehaviour {
	
	public object LowerCloth;
	public bool cont = true;
	public object MoveCloth;
	public void Update () {
		if (cont)
		{
			// Nothing in this class sets cont back to true, so once lowering finishes the return
			// phase takes over for good.
			cont = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(UnityScript.Lang.UnityRuntimeServices.Invoke(LowerCloth, "LowerCloth", new object[] {}, typeof(MonoBehaviour)));
		}
		else
		{
			if (collider.transform.position.z >= 38) return;
			UnityScript.Lang.UnityRuntimeServices.Invoke(MoveCloth, "MoveClothBack", new object[] {}, typeof(MonoBehaviour));
			
		}
	}
	
	
	public virtual void Start () {
		// Start sets these references before the first Update uses them.
		LowerCloth = GetComponent(typeof(LowerBackgroundCloth));
		MoveCloth = GetComponent(typeof(ClothReturner));
	}
}
