/*
 * Turns touch swipes and accelerometer tilt into player actions. Each Update reads only the first
 * touch. Its start position and time are stored on Began, and on Ended a quick, long stroke
 * becomes a turn, jump or slide on the PlayerContollerMovements of this GameObject. With
 * tiltActive set, tiltListener then shifts the Player character sideways, bounded by the Marker
 * object.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerControls : MonoBehaviour
{
	
	
	public float startTime;
	public Vector2 startPos;
	public bool couldBeSwipe;
	public float minSwipeDist = 40;
	public float maxSwipeTime = 0.5f;
	public int jumbSlideXOffset = 20;
	public int leftRightYOffset = 20;
	
	public GameObject player ;
	
	public int rightTransCount;
	public int leftTransCount;
	public int transCount = 10;
	public bool tiltActive ;
	public string fenceReached= "NONE";
	
	public bool turnActive;

	public GameObject playerCharacter ;
	
    public GameObject blimpie;
	public AudioClip jumpSound;
	public AudioClip slideSound;

	// Use this for initialization
	public virtual void  Start (){
				
		// A player set in the inspector is kept; only an unassigned one is found by name, and it
		// is the object handed to the turn calls.
		if(player == null)
			player = GameObject.Find("PlayerParent");
	
		playerCharacter = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		swipelistener();
		
	if(tiltActive && !turnActive)
		tiltListener();
		
	}
	
	public virtual void  swipelistener (){
		
		// turnActive is true only while this method runs, so it is false again when Update checks
		// it before tiltListener.
		turnActive = true;
		if(Input.touchCount > 0){
			
			Touch touch =Input.touches[0];
		switch(touch.phase){
			
		case TouchPhase.Began:
			couldBeSwipe = true;
			startPos = touch.position;
			startTime = Time.time;
			break;
		
		case TouchPhase.Ended:
				
			float swipeTime = Time.time-startTime;
			float swipeDist = (touch.position -startPos).magnitude;
			
			// A swipe must end within maxSwipeTime seconds and cover more than minSwipeDist
			// pixels; a start of (100,100) and an end of (40,120) give about 63.2, which passes
			// the default 40.
			if ((couldBeSwipe && !(swipeTime >= maxSwipeTime) && !(swipeDist <= minSwipeDist))){
				
				float x = Mathf.Abs(touch.position.x - startPos.x);
				float y = Mathf.Abs(touch.position.y - startPos.y);
				
				// The larger axis decides the gesture. In that example x = 60 and y = 20, so it is
				// horizontal, and the negative sign turns left. When x equals y, neither branch
				// runs.
				if (!(x <= y)){
					
					float directionX = Mathf.Sign(touch.position.x - startPos.x);
					if (directionX == -1){
						onPlayerTurnLeft();
				}
					if (directionX == 1){
						onPlayerTurnRight();
				}
		
			}
				
				if (!(x >= y)){
					float directionY = Mathf.Sign(touch.position.y - startPos.y);
					
					if (directionY == -1){
						onPlayerSlide();
				}
					if (directionY == 1){
						onPlayerJump();
				}
			}
		}
		break;
		}
	}
		turnActive = false;
		
		
	}
	
	public virtual void  onPlayerJump (){
		
		AudioSource.PlayClipAtPoint(jumpSound, transform.position);
		// A PlayerContollerMovements must sit on this same GameObject; the jump is requested only
		// by setting its jumpStart flag.
		PlayerContollerMovements  pm = (PlayerContollerMovements) GetComponent(typeof(PlayerContollerMovements));
		pm.jumpStart = true;
	
	}
	
	public virtual void  onPlayerSlide (){
		AudioSource.PlayClipAtPoint(slideSound, transform.position);
		PlayerContollerMovements  pm = (PlayerContollerMovements) GetComponent(typeof(PlayerContollerMovements));
		pm.slideStart = true;
	}
	
	public virtual void  onPlayerTurnLeft (){
		
		PlayerContollerMovements  pm = (PlayerContollerMovements) GetComponent(typeof(PlayerContollerMovements));
		
		// A turn is dropped while a slide or jump flag is still set.
		if(!pm.slideStart && !pm.jumpStart)
		pm.turnLeft(player);
	}
		
	public virtual void  onPlayerTurnRight (){
		
		PlayerContollerMovements  pm = (PlayerContollerMovements) GetComponent(typeof(PlayerContollerMovements));
		
		if(!pm.slideStart && !pm.jumpStart)
		pm.turnRight(player);
		return;
		
	}
	
	public virtual void  tiltListener (){
		Vector3 right = Vector3.right;
		Vector3 left = Vector3.left;
		
		// The accelerometer x is the tilt: a positive tilt (to the right) moves right and a negative
		// tilt moves left.
		float tilt = Input.acceleration.x;
		
		// Marker is looked up by name on every call and must exist, since its transform is read
		// below.
		GameObject marker = GameObject.Find("Marker");
		float  dist;
		
		if (((PlayerContollerMovements) GetComponent(typeof(PlayerContollerMovements))).gameOver) {
		return;
		}
		if(((StatusBarControl) GetComponent(typeof(StatusBarControl))).paused){
			return;
		}
		if(turnActive) return;
		// The step is the raw tilt in local space per call, so a tilt of 0.3 moves 0.3 units each
		// frame.
		if(tilt > 0){
			
			dist = Vector3.Distance(playerCharacter.transform.position,marker.transform.position);
			
			// Within 3 units of the marker the character moves freely with the tilt; from 3 units
			// out, it moves only back toward the marker, on the side that AngleDir reports.
			if(dist < 3)
				playerCharacter.transform.Translate(right*Mathf.Abs(tilt));
			else
			if(AngleDir(playerCharacter,marker) == "RIGHT")
				playerCharacter.transform.Translate(right*Mathf.Abs(tilt));
			
		}
		if(tilt < 0){
			
		    dist = Vector3.Distance(playerCharacter.transform.position,marker.transform.position);
			
			
			if(dist < 3)	
				playerCharacter.transform.Translate(left*Mathf.Abs(tilt));
			else
			if(AngleDir(playerCharacter,marker) == "LEFT")
				playerCharacter.transform.Translate(left*Mathf.Abs(tilt));
		}
		
		
			
	}
	
	public virtual string  AngleDir ( GameObject player ,  GameObject marker  ){
		Vector3 posToTarget = player.transform.position - marker.transform.position;
		Vector3 myForward = transform.forward;
		Vector3 up =  transform.up;
		Vector3 cross =  Vector3.Cross(myForward, posToTarget);
		float direction = Vector3.Dot(cross,up);
		
		// posToTarget runs from marker to player, and this object's axes decide the side. With
		// forward (0,0,1) and up (0,1,0), a player 1 unit along +x gives a cross of (0,1,0) and a
		// dot of 1, so LEFT; a negative dot gives RIGHT and zero gives STRAIGHT.
		return direction<=0?direction>=0?"STRAIGHT":"RIGHT":"LEFT";
	}
}
