using UnityEngine;

/// <summary>
/// Gathers the five rope flags of one puppet into combined states.
/// </summary>
public class RopeStatus : MonoBehaviour {
	
	public RopeCutFlag RHandRope;
	public RopeCutFlag LHandRope;
	public RopeCutFlag RLegRope;
	public RopeCutFlag LLegRope;
	public RopeCutFlag HeadRope;
	
	

	public bool RHandCut { get { return RHandRope.flag; } }
	public bool LHandCut { get { return LHandRope.flag; } }
	public bool RLegCut { get { return RLegRope.flag; } }
	public bool LLegCut { get { return LLegRope.flag; } }
	public bool HeadCut { get { return HeadRope.flag; } }
	
	/// <summary>
	/// True only when both hand and both leg ropes are cut. Movement, jumping and swinging stop
	/// once this holds, and the gold hinge takes damage only after it.
	/// </summary>
	public bool AllButHeadCut { get { return (RHandCut && LHandCut && RLegCut && LLegCut); } }
	public bool AllRopesCut { get { return (AllButHeadCut && HeadCut); } }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
