/*
 * Pushes the ball with device tilt through its Rigidbody and turns its transform to match the
 * distance it rolled.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour {
	public Vector3 tilt  ;
   

	public float speed  ;
	
	private float circ  ;
	private Vector3 previousPosition  ;
	
	public RollABall (){
		    tilt = Vector3.zero;
	}

	public virtual void  Start (){
		// Circumference is taken from the collider's x extent as the radius; a radius of 0.5 gives
		// about 3.14.
		circ = (Mathf.PI * 2) * this.collider.bounds.extents.x;
        previousPosition = this.transform.position;
	}
	
	public virtual void  Update (){
		// The phone's y axis drives world x (sign flipped), and its x axis drives world z.
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		this.rigidbody.AddForce(tilt * speed * Time.deltaTime);		
	}

	public virtual void  LateUpdate (){
		// rotate coin
        var rot = this.transform.position - previousPosition;
        // A move of (dx, dz) gives axis components (dz, 0, -dx); moving one full circumference
        // gives a 360 degree turn.
        rot = new Vector3(rot.z, 0, -rot.x);
        this.transform.Rotate(rot / circ * 360, Space.World);
        previousPosition = this.transform.position;
	}
}
