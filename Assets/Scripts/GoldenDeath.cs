/*
 * Destroys a gold hinge on its first sword hit from another layer, but only once the grandparent's
 * four limb ropes are cut. It then cuts the parent's gold rope, drops the arm guides only if that
 * rope was not already cut, and spawns a particle burst that lasts two seconds.
 */
using UnityEngine;

public class GoldenDeath : MonoBehaviour {
	private int Health =1;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		void OnTriggerEnter(Collider sword)
	{
			if (sword.gameObject.layer != gameObject.layer && 
		sword.tag == "Sword" &&  transform.parent.parent.gameObject.GetComponent<RopeStatus>().AllButHeadCut)
		{
				Health--;
		if (Health <=0){
			Destroy(gameObject);
				GoldRopeCutFlag flagScript = transform.parent.gameObject.GetComponent<GoldRopeCutFlag>();
		ArmGuideControllers arms = transform.parent.parent.gameObject.GetComponent<ArmGuideControllers>();
			if(flagScript.flag == false) {
					flagScript.CutRope();
					arms.DetachArmGuides();
			}
			Emit();
		
		}
		}
		}
		
		void Emit(){
		GameObject explosion = (GameObject)Instantiate (GameObject.Find("GoldenHingeEmitter"), transform.position, Quaternion.identity);
		explosion.GetComponent<ParticleEmitter>().emit = true;
        Destroy (explosion, 2.0f);
		
		}


}
