/*
 * Each sword trigger from another layer sprays a 0.3 s particle burst and costs one of three
 * health points. The third hit destroys the hinge and marks the parent's rope cut if it is not
 * already.
 */
using UnityEngine;

public class HingeHealth : MonoBehaviour {
	private int Health = 3;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		void OnTriggerEnter(Collider sword)
	{
			if (sword.gameObject.layer != gameObject.layer && 
		sword.tag == "Sword")
		{
				Emit ();
				Health--;
		if (Health <=0){
			Destroy(gameObject);
			RopeCutFlag flagScript = transform.parent.gameObject.GetComponent<RopeCutFlag>();
			if(flagScript.flag == false) {
					flagScript.CutRope();
			}
		
		}
		}
		}

	void Emit(){
		GameObject explosion = (GameObject)Instantiate (GameObject.Find("HingeEmitter"), transform.position, Quaternion.identity);
		explosion.GetComponent<ParticleEmitter>().emit = true;
        Destroy (explosion, .3f);
		
		}
}
