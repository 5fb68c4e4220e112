/*
 * Pins the right and left hands to IKTarget and IKTarget2 with weight IKWeight on each IK pass of
 * the Animator cached in Start. Unity calls OnAnimatorIK only when the layer's IK pass is enabled.
 */
using UnityEngine;

public class IKHandling : MonoBehaviour {

	private Animator anim;

	public  Transform IKTarget;
	public  Transform IKTarget2;

	public  Transform IKTargetRightLeg;
	public  Transform IKTargetLeftLeg;

	public float IKWeight = 1;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}

	void OnAnimatorIK(){
		
		anim.SetIKPositionWeight (AvatarIKGoal.RightHand, IKWeight);
		anim.SetIKPosition (AvatarIKGoal.RightHand, IKTarget.position);

		anim.SetIKPositionWeight (AvatarIKGoal.LeftHand, IKWeight);
		anim.SetIKPosition (AvatarIKGoal.LeftHand, IKTarget2.position);

	}
	// Update is called once per frame
	void Update () {
	
	}
}
