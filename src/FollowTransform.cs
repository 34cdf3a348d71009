/*
 * Each frame, moves this object onto the target's position, and also copies the target's forward
 * direction while faceForward is on.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {

	public Transform targetTransform  ;
	public bool faceForward  ;
	private Transform thisTransform  ;
	
	public virtual void  Start (){
		thisTransform = this.transform;	
	} 

	public virtual void  Update (){
		thisTransform.position = targetTransform.position;	
		if(faceForward) 
			thisTransform.forward = targetTransform.forward; 
	} 
}
