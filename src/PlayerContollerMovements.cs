/*
 * Moves a character forward every frame and handles jumps, slides, 90-degree turns and snapping
 * onto nearby waypoints, counting distance and pickups as points. Trigger contacts lead to death,
 * level-won, damage and pickup handlers. Death and win both stop movement through the collided
 * flag, start the updateScore coroutine and set result flags that OnGUI draws as immediate-mode
 * panels. Scores are kept in PlayerPrefs as a monthly total and a rolled-over grand total, and a
 * stored user id decides which panels show and whether the total is sent to the leaderboard
 * endpoint. GUI rectangles are laid out for 800x600 and scaled to the screen by ResizeGUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class PlayerContollerMovements : MonoBehaviour
{
	 /// <summary>
	 /// Once true, playerMove stops moving the player. Both the death path and the level-won path
	 /// set it.
	 /// </summary>
	 public bool collided;
	
	 public GameObject target;
	
	 /// <summary>
	 /// Current heading, one of "F", "B", "L" or "R". turnLeft and turnRight step through this
	 /// cycle, and Update uses it to pick which axis to align with a waypoint.
	 /// </summary>
	 public string movementDirection = "F";
	
	 /// <summary>
	 /// Base forward speed in units per second. While a jump rises, 10 is added; while a slide
	 /// runs, 1 is added. Vertical jump speed is twice this value.
	 /// </summary>
	 public int moveSpeed = 2;
	
	 public bool blockMove;
	
	 public bool reachedFence;
	
	 public GameObject marker;
	
	 public GameObject character;
	
	 public bool jumpStart;
	
	 public bool jumpReturn;
	
	 public bool slideStart;
	
	 /// <summary>
	 /// Ground height read from the marker in Start. A jump ends once the player is more than 15
	 /// above it, and the landing snaps back to it.
	 /// </summary>
	 public float yOfPlayer;
	
	 /// <summary>
	 /// Holds realtimeSinceStartup from when the current slide began, or 0 when no slide is
	 /// running.
	 /// </summary>
	 public float startSlideX;
	
	 /// <summary>
	 /// Starts at 100. Crab hits take 33 and sand castles take 25, and the player dies once it
	 /// reaches 0 or below.
	 /// </summary>
	 public int health;
	
	 public bool fallActive;
	
	 public GameObject sandCastleAfter;
	
	 public AudioClip pointSound;
	
	 public AudioClip deadSound;
	
	 public bool gameOver;
	
	 public bool showRestartButton;
	
	 public GUIStyle labelStyle;
	
	 public bool levelWon;
	
	 public GUIStyle buttonStyle;
	
	 public bool showLevelWon;
	
	 public int rotationSpeed;
	
	 public Quaternion rot;
	
	 public bool startRotate;
	
	 public bool needToAdjust;
	
	 public Vector3 adjustPosition;
	
	 public Vector3 newPosition;
	
	 /// <summary>
	 /// Time since level load of the last accepted turn. A turn less than 0.6 s after it counts as
	 /// a crash.
	 /// </summary>
	 public float turnTimeGap;
	
	 public int levelNumber;
	
	 public int chaserSpeed;
	
	 public int screenDPI;
	
	 /// <summary>
	 /// Running path length of the target. lastDistanceTravelled lags behind it until the gap
	 /// exceeds 1, and then that gap is paid out as points.
	 /// </summary>
	 public float distanceTravelled;
	
	 public Vector3 lastPosition;
	
	 public float lastDistanceTravelled;
	
	 public GUIStyle fbStyle;
	
	 public Texture2D messageBGTexture;
	
	 public string val = "initial";
	
	 public SocialToolManager social;
	
	 public bool registered;
	
	 public GameObject myPlayer;
	
	 /// <summary>
	 /// Per-channel flags that let each share button grant the updateScoreSocial bonus only once,
	 /// until Start sets them again.
	 /// </summary>
	 public bool needToUpdateSocialScoreEmail = true;
	
	 public bool needToUpdateSocialScoreFacebook = true;
	
	 public bool needToUpdateSocialScoreTwitter = true;
	
	 public AudioClip damageSound;
	
	 public string baseUrl = "http://scores.example/LeaderBoard/api";
	
	 public AudioClip levelWonSound;
	
	 public AudioClip levelFailSound;
	
	 public bool showStat;
	
	 public WWW www1;
	
	 public bool showUnRegisteredFail;
	
	 public bool showUnRegisteredSuccess;
	
	 public bool showUnRegisteredSuccessFirstTime;
	
	 public GUIStyle headingStyle;
	
	 public GUIStyle textStyle;
	
	 public string joinTextUnregistered = string.Empty;
	
	 public string registeredMessage = string.Empty;
	
	 /// <summary>
	 /// Each share timestamp stores the press time plus 10, so Time.time + 10 minus the stored
	 /// value gives the seconds since the press.
	 /// </summary>
	 public float timeSinceSharekeyPressed;
	
	 public float timeSinceSharekeyPressedTwitter;
	
	 public float timeSinceSharekeyPressedEmail;
	
	 public GUIStyle emailStyle;
	
	 public GUIStyle twitterStyle;
	
	 public GUIStyle userMessageStyle;
	
	 public Texture2D levelNext1to2;
	
	 public Texture2D levelNext2to3;
	
	 public Texture2D levelNext3to4;
	
	 /// <summary>
	 /// Ensures showScreen lowers the GameOver object by 15 only once, even if death and win
	 /// screens are both triggered.
	 /// </summary>
	 public bool screenNotDone = true;
	
	public virtual void  Start (){
			// Sets registered before anything reads it. Both OnGUI and updateScore depend on this
			// flag.
			isRegistered();;
			((StartControls) GetComponent(typeof(StartControls))).needBackground = false;
			
			needToUpdateSocialScoreEmail = true;
			needToUpdateSocialScoreFacebook = true;
			needToUpdateSocialScoreTwitter = true;
			
			// Must come before adjustFonts, which scales by this value. If the DPI is reported as
			// 0, every scaled font size becomes 0.
			screenDPI = (int) Screen.dpi;
			
			if(target == null)
			target = GameObject.Find("PlayerParent");
			
			// Seeding lastPosition with the current position makes the first Update add no
			// distance, instead of the distance from the origin.
			lastPosition = target.transform.position;
			
			marker = GameObject.Find ("Marker");
			character = GameObject.Find ("Quadevia");
			// The marker's height becomes the ground level for jumps. This requires an object
			// named Marker in the scene; otherwise this line throws.
			yOfPlayer = marker.transform.position.y;
			((JumpSlide) GetComponentInChildren(typeof(JumpSlide))).jumpReturn();
			health = 100;
			rotationSpeed = 12;
			// Starting the turn clock at load time means a turn within the first 0.6 s of the
			// level counts as a crash.
			turnTimeGap = Time.timeSinceLevelLoad;
			
			allTexts();
			adjustFonts();
			social = (SocialToolManager)GetComponent(typeof(SocialToolManager));
			myPlayer = GameObject.Find("PlayerParent");
			
			// On scene 2, the instruction planes are removed once that level has been won before.
			if(Application.loadedLevel == 2)
			{
					if(PlayerPrefs.GetInt("CaliforniaWon") == 1)
					Destroy(GameObject.Find("Instructionplanes"));
			isRegistered();
			}

			
			
		}
	
	
	/// <summary>
	/// A missing UserId key reads as 0, so a player with no stored id is unregistered.
	/// </summary>
	public virtual  void  isRegistered (){
			if (PlayerPrefs.GetInt ("UserId", 0) == 0)
			registered = false;
			else
			registered = true;
		}
		
	
	/// <summary>
	/// Sets base sizes, scales them by DPI over 200, then by screen width over 600. For example, at
	/// 160 DPI and a width of 1200, the heading goes 80 to 64 to 128.
	/// </summary>
	public virtual  void  adjustFonts (){
			headingStyle.fontSize = 80;
			textStyle.fontSize = 18;
			labelStyle.fontSize = 15;
			buttonStyle.fontSize = 15;
			// The product and division are integer arithmetic, so the result is truncated before
			// Mathf.Round sees it. For example, 15*150/200 gives 11, not 11.25.
			headingStyle.fontSize = (int)Mathf.Round(headingStyle.fontSize*screenDPI/200);
			textStyle.fontSize = (int)Mathf.Round(textStyle.fontSize*screenDPI/200);
			labelStyle.fontSize = (int)Mathf.Round(labelStyle.fontSize*screenDPI/200);
			buttonStyle.fontSize = (int)Mathf.Round(buttonStyle.fontSize*screenDPI/200);
			
			int sw = Screen.width; 
			headingStyle.fontSize = (int)Mathf.Round(headingStyle.fontSize*sw/600);
			textStyle.fontSize = (int)Mathf.Round(textStyle.fontSize*sw/600);
			labelStyle.fontSize = (int)Mathf.Round(labelStyle.fontSize*sw/600);
			buttonStyle.fontSize = (int)Mathf.Round(buttonStyle.fontSize*sw/600);
		}

	
	public virtual  void  Update (){
			// Accumulates straight-line movement since the last frame. This includes jumps and
			// waypoint nudges, not just forward travel.
			distanceTravelled += Vector3.Distance(target.transform.position,lastPosition);
			lastPosition = target.transform.position;
			
			// Pays out only when more than 1 unit has built up. The cast truncates, so a gap of
			// 1.4 adds 1 point, and the 0.4 is lost because lastDistanceTravelled then catches up
			// fully.
			if((Mathf.Abs (distanceTravelled  - lastDistanceTravelled) <= 1 ) == false)
			{
			((StatusBarControl)GetComponent(typeof(StatusBarControl))).gamePoint =(int) (((StatusBarControl)GetComponent(typeof(StatusBarControl))).gamePoint + Mathf.Abs(distanceTravelled-lastDistanceTravelled));
			
			lastDistanceTravelled = distanceTravelled;
			}
			
			// Escape returns to scene 1 at any time, including mid-run.
			if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(1);

					// Movement runs before the rotation step, so during a turn the player keeps
					// translating along its current, partly rotated forward.
					playerMove(myPlayer);
					// Rotation eases toward rot at a rate of rotationSpeed times deltaTime. Once
					// it matches, the nearest waypoint is picked again for the new heading.
					if(myPlayer.transform.rotation != rot)
						myPlayer.transform.rotation = Quaternion.Slerp(myPlayer.transform.rotation, rot, rotationSpeed*Time.deltaTime);
					else if(startRotate == true)
					{
						assignTurnPosition();
						startRotate = false;						
					}
					
					// When moving along x (L/R), the z coordinate is pulled toward the waypoint;
					// along z (F/B), the x coordinate is pulled. The travel axis and height are
					// left free.
					if(needToAdjust)
					{
						if(movementDirection == "L" ||  movementDirection == "R")
						newPosition = new Vector3(target.transform.position.x,target.transform.position.y,adjustPosition.z);
						
						if(movementDirection == "F" ||  movementDirection == "B")
						newPosition = new Vector3(adjustPosition.x,target.transform.position.y,target.transform.position.z);
						
						// Each frame closes deltaTime*4 of the remaining gap. At 60 fps that is
						// about 6.7 percent per frame, so the player approaches the waypoint line
						// gradually rather than snapping to it.
						target.transform.position = Vector3.Lerp(target.transform.position,newPosition, Time.deltaTime*4);
					}
	}
	
	public virtual  void  OnCollisionStay ( Collision collision  ){
			ContactPoint[] tt  = collision.contacts;
			foreach(ContactPoint ct in tt  )
			{}
	}
	
	/// <summary>
	/// Every name check is a separate if on the exact object name. An object matching more than one
	/// check, or sharing the DeathCollider tag and name, runs every matching branch.
	/// </summary>
	public virtual  void  OnTriggerEnter ( Collider  _object   ){
		   
		  

			reachedFence=true;
			
			if(_object.tag == "DeathCollider")
			{
			playerDeadSoRestart();}
			
			string objName = _object.name;
			
			
			if(objName == "DeathCollider")
			{
			playerDeadSoRestart();}

			if(objName == "FallCollider")
			{
			fallActive = true;}
			
			if(objName == "WallCollider")
			{
			playerDeadSoRestart();}
			
			if(objName == "WallColliderLevelWon")
			{
			proceedToNextLevel();}
			
			if(objName == "Fence")
			{
			playerDeadSoRestart();}
			
			// Clearing isTrigger makes each crab hurt only once. From 100, three hits leave 1
			// health and a fourth reaches 0.
			if(objName == "CrabController")
			{
				if(_object.isTrigger)
				{
					AudioSource.PlayClipAtPoint(damageSound, transform.position);
					// Damage is skipped after game over, but the hit sound still plays.
					if(gameOver == false)
					health = health - 33 ;
					if(health <= 0)
					{
					health = 0;
					playerDeadSoRestart();
					}
					_object.isTrigger = false;
				}
			}
			
			// Sand castles deal 25 each, with no game-over check, so the fourth hit from 100 ends
			// the run. The castle object is destroyed whether or not the player dies.
			if(objName == "SandCastleCollider")
			{
				AudioSource.PlayClipAtPoint(damageSound, transform.position);
				health = health - 25 ;
				
				  Vector3 repPosition = _object.gameObject.transform.position;
				  Quaternion repRotation = _object.gameObject.transform.rotation;
	  var renderers  = _object.gameObject.GetComponentsInChildren(typeof(Renderer));
			
				
				if(health <= 0)
				{
				health = 0;
				playerDeadSoRestart();
				} 
				
				Destroy(_object.gameObject);
			}
			
			// Pickup values range from 10 to 80 and are matched by collider name; pointTaken adds
			// the value and removes the object.
			if(objName == "VMelonCollider")
			pointTaken(50,_object.gameObject);
			
			if(objName == "VSmallTomatoCollider")
			pointTaken(10,_object.gameObject);
			
			if(objName == "VWhiteOnionCollider")
			pointTaken(30,_object.gameObject);
			
			if(objName == "VOnionCollider")
			pointTaken(70,_object.gameObject);
			
			if(objName == "VCheeseCollider")
			pointTaken(40,_object.gameObject);
			
			if(objName == "VCapsicumCollider")
			pointTaken(20,_object.gameObject);
			
			if(objName == "VCabbageCollider")
			pointTaken(60,_object.gameObject);
			
			if(objName == "VBigTomatoCollider")
			pointTaken(80,_object.gameObject);
			

		}
	
	
	public virtual  void  playerDeadSoRestart1 (){
		
		}
	
	/// <summary>
	/// Ends a run. It stops movement, silences the target's audio, removes PlayerControls, saves
	/// and uploads the score, and shows the fail panel.
	/// </summary>
	public virtual  void  playerDeadSoRestart (){
			
			 // Must be set so playerMove stops touching the PlayerControls component destroyed
			 // below.
			 collided=true;

			AudioSource.PlayClipAtPoint(levelFailSound, transform.position);
       		
       		target.audio.Stop();
       		Destroy((PlayerControls)GetComponent(typeof(PlayerControls)));
  
			
			gameOver = true;
			isRegistered();
			
			// StartCoroutine runs updateScore up to its first yield immediately. The PlayerPrefs
			// total therefore already includes this run's points before the fail panel reads it.
			StartCoroutine(updateScore());
					

			((StartControls)GetComponent(typeof(StartControls))).showInfoButton = true;

			Destroy(character);
			
			showGameOver();
			
		}
		
	/// <summary>
	/// Chooses which success panel OnGUI shows. The first win on scene 2 or 3 records a won key and
	/// sets the first-time flag. The other blocks' else branches still set showUnRegisteredSuccess,
	/// but the first-time panel clears that flag while it is drawn.
	/// </summary>
	public virtual  void  proceedMessageToUser (){
		
	isRegistered();
		
		if(PlayerPrefs.GetInt("CaliforniaWon") == 0 && Application.loadedLevel == 2)
		{PlayerPrefs.SetInt("CaliforniaWon",1);
		showUnRegisteredSuccessFirstTime = true;
		}
    else
    showUnRegisteredSuccess = true;
    
    if(PlayerPrefs.GetInt("ArizonaWon") == 0 && Application.loadedLevel == 3)
		{PlayerPrefs.SetInt("ArizonaWon",1);
		showUnRegisteredSuccessFirstTime = true;
		}
    else
    showUnRegisteredSuccess = true;
    
    // For scene 4, both branches set only the plain success flag, so no first-time panel appears
    // there.
    if(PlayerPrefs.GetInt("GeorgiaWon") == 0 && Application.loadedLevel == 4)
		{PlayerPrefs.SetInt("GeorgiaWon",1);
		showUnRegisteredSuccess = true;
		}
    else
    showUnRegisteredSuccess = true;
    
	}
	
	
	/// <summary>
	/// Win counterpart of playerDeadSoRestart. It stops movement, saves and uploads the score,
	/// mutes the target, shows the won screen and sets the panel flags.
	/// </summary>
	public virtual  void  proceedToNextLevel (){
			
			 collided=true;
			
			Destroy(character);
			
			Destroy((PlayerControls)GetComponent(typeof(PlayerControls)));
			
			Destroy(character);
					
			// As on death, the coroutine updates PlayerPrefs synchronously up to its request, so
			// the panels drawn next see the new total.
			StartCoroutine(updateScore());
			
			AudioSource.PlayClipAtPoint(levelWonSound, transform.position);
			
			((AudioSource)target.GetComponent(typeof(AudioSource))).mute = true;
			
			levelWon =true;
			
			showLevelWonScreen();
			
			((StartControls)GetComponent(typeof(StartControls))).showInfoButton = true;
			

			proceedMessageToUser();
			
		}
	
	/// <summary>
	/// Rolls the monthly total into the grand total when the calendar month number changes, adds
	/// this run's gamePoint to the monthly total, then uploads it for registered users.
	/// </summary>
	public virtual  IEnumerator updateScore (){
			
			
			int month = DateTime.Now.Month;
			// On the first ever call, the stored month is seeded with the current one, so no
			// rollover happens then.
			if(PlayerPrefs.GetInt("lastUpdateMonth",0) == 0)
			PlayerPrefs.SetInt("lastUpdateMonth",month);
			
			if(month == PlayerPrefs.GetInt("lastUpdateMonth"))
			{}
				
				else
				{
					// Example: with stored month 3, current month 4, a grand total of 5000 and a
					// monthly total of 1200, the grand total becomes 6200 and the monthly total
					// resets to 0 before this run is added.
					PlayerPrefs.SetInt("lastUpdateMonth",month);
					
					
					int grandTotal =(int) PlayerPrefs.GetInt("UserGrandTotalScore",0) + PlayerPrefs.GetInt("UserTotalScore",0);
					PlayerPrefs.SetInt("UserGrandTotalScore",grandTotal);
					PlayerPrefs.SetInt("UserTotalScore",0);
					
					//monthly score reset here
				}

			// gamePoint is the score of the run just ended, so the monthly total grows by it once
			// per call.
			int totalScore =(int) PlayerPrefs.GetInt("UserTotalScore") + (((StatusBarControl)GetComponent(typeof(StatusBarControl))).gamePoint);
			
			PlayerPrefs.SetInt("UserTotalScore",totalScore);
			
			isRegistered();
			// Both the registered flag and a nonzero stored id are required before any request is
			// sent.
			if(registered)
			{
				Debug.Log("Update Score");
			int userId= PlayerPrefs.GetInt("UserId");
			if(userId !=  0)
			{
				// The full monthly total, not just this run's points, is placed in the request
				// path with the user id.
				string url = baseUrl + "/score/user/" + userId + "/score/" + totalScore + "?brandid=1";
				Debug.Log(url);
				www1 = new WWW(url);
				
				showStat = true;
				
				// Suspends until the request completes. Only success is logged, and the
				// leaderboard refresh below runs either way.
				yield return www1;

				if (www1.error == null)
					{print("Score updated");}


				if((StartControls) GetComponent(typeof(StartControls)) != null)
				{
					
					StartCoroutine(((StartControls)GetComponent(typeof(StartControls))).getLeaders());
				}

			}
			}

			
		}
	
	
	/// <summary>
	/// Adds the fixed 1000-point share bonus to the monthly total, then uploads it the same way
	/// updateScore does.
	/// </summary>
	public virtual  IEnumerator updateScoreSocial (){
			
			

			
			int totalScore =(int) PlayerPrefs.GetInt("UserTotalScore") + 1000;
			
			PlayerPrefs.SetInt("UserTotalScore",totalScore);
			
			// Reads registered as last set, without calling isRegistered again first.
			if(registered)
			{
			int userId= PlayerPrefs.GetInt("UserId");
			if(userId !=  0)
			{
				string url = baseUrl + "/score/user/" + userId + "/score/" + totalScore + "?brandid=1";
				
				www1 = new WWW(url);
				
				yield return www1;
				
				if (www1.error == null)
					{print("Score updated");}
					
			}
			}

			
		} // for registered users only
	
	
	/// <summary>
	/// Clears all three panel flags, so OnGUI draws none of the result panels.
	/// </summary>
	public virtual  void  hideAll (){
			showUnRegisteredFail = false;
			showUnRegisteredSuccess = false;
			showUnRegisteredSuccessFirstTime = false;
		}

	
	/// <summary>
	/// The registered flag picks fail and success panels that also show the monthly total. Each
	/// panel draws only while its own flag is true.
	/// </summary>
	public virtual  void  OnGUI (){
			
			
				if(registered)
				{
					registeredFail(showUnRegisteredFail);
					registeredSuccess(showUnRegisteredSuccess);
					unRegisteredSuccessFirstTime(showUnRegisteredSuccessFirstTime);
					
				}
				else
				{
					unRegisteredFail(showUnRegisteredFail);
					unregisteredSuccess(showUnRegisteredSuccess);
					unRegisteredSuccessFirstTime(showUnRegisteredSuccessFirstTime);
				}
			
			
			
		}
	
	
	/// <summary>
	/// Only spaces are encoded, for example "beat my score" becomes "beat%20my%20score". Other
	/// characters pass through unchanged.
	/// </summary>
	public virtual  string spaceify ( string message  ){
			 return message.Replace(" ", "%20");
		}
	
	
	/// <summary>
	/// Must be called from within OnGUI, since it draws buttons. The icon button and the text
	/// button do the same thing: open a mailto link and grant the share bonus once.
	/// </summary>
	public virtual  void  email (){
			string emailString = emailMessage();
			
			string emailTextE = "mailto:?subject=I challenge you to beat my score on Quadevia Run!&body="+emailString;
			
			emailTextE = "mailto:?subject="+spaceify("I challenge you to beat my score on Quadevia Run!")+"&body="+spaceify(emailString);
			
			if(GUI.Button (ResizeGUI(new Rect(220,440,58,25)), "",emailStyle) ) 
			{
                Application.OpenURL(emailTextE);
				
				if(needToUpdateSocialScoreEmail)
				{
					StartCoroutine(updateScoreSocial());
					needToUpdateSocialScoreEmail = false;
				}
				
				// Stores the press time plus 10 for the 5-second confirmation window checked
				// below.
				timeSinceSharekeyPressedEmail = Time.time + 10;
				
			}	
			
				if(GUI.Button (ResizeGUI(new Rect(270,445,400,20)),"EMAIL A FRIEND    ",textStyle) )
			{
                Application.OpenURL(emailTextE);
				
				if(needToUpdateSocialScoreEmail)
				{
					StartCoroutine(updateScoreSocial());
					needToUpdateSocialScoreEmail = false;
				}
				
				timeSinceSharekeyPressedEmail = Time.time + 10;
				
				}
			
			// Returns early when social.getResult() gives an empty string, so no confirmation is
			// drawn.
			val = social.getResult();
	       if( val == string.Empty )
	       return;
	            
            // Shows the confirmation only within 5 seconds of a press. For example, pressed at 100
            // and stored as 110: at 103, 113 minus 110 is 3, so it shows; at 106 it is 6, so it
            // does not. Before any press the stored 0 keeps it hidden.
            if( Time.time + 10 - timeSinceSharekeyPressedEmail < 5)
	         {
	         if(val.Length != 0)
	         GUI.Box(ResizeGUI(new Rect(30,430,700,20)),"Your message was sent.");
	         else
	         val = string.Empty;
	         }
			}


	
	/// <summary>
	/// Each share text embeds the monthly total from PlayerPrefs. That total already includes this
	/// run and any share bonuses granted so far.
	/// </summary>
	public virtual  string facebookMessage (){
	int ssss = PlayerPrefs.GetInt("UserTotalScore");
	
			return "I just scored "+ ssss + " points playing #QuadeviaRun App. Try to beat my score & enter to WIN FREE SUBS FOR A YEAR! http://www.game.example/play";
		}
	
	public virtual  string twitterMessage (){
		int ssss = PlayerPrefs.GetInt("UserTotalScore");
	
			return "I just scored "+ ssss + " points on @ExampleBrand #QuadeviaRun. Beat my score & enter to WIN FREE SUBS FOR A YEAR! http://www.game.example/play";
		}
	
	public virtual  string emailMessage (){
	 	int ssss = PlayerPrefs.GetInt("UserTotalScore");
	
			return "I just scored "+ ssss + " points on Quadevia Run App. Try to beat my score and enter to WIN FREE SUBS FOR A YEAR! http://www.game.example/play";
		}
		
	/// <summary>
	/// Same pattern as email, but sends through social.shareText, with its own bonus flag and
	/// confirmation timestamp.
	/// </summary>
	public virtual  void  facebook (){
			string fbString = facebookMessage();
			if(GUI.Button (ResizeGUI(new Rect(220,400,58,25)), "",fbStyle) ) 
			{
				 social.shareText(fbString);
				if(needToUpdateSocialScoreFacebook)
				{
					StartCoroutine(updateScoreSocial());
					needToUpdateSocialScoreFacebook = false;
				}
				
				timeSinceSharekeyPressed = Time.time + 10;
				
			}	
			
				if(GUI.Button (ResizeGUI(new Rect(270,405,400,20)), "SHARE YOUR SCORE",textStyle)  )
			{
				 social.shareText(fbString);
				if(needToUpdateSocialScoreFacebook)
				{
					StartCoroutine(updateScoreSocial());
					needToUpdateSocialScoreFacebook = false;
				}
				
				timeSinceSharekeyPressed = Time.time + 10;
				
				}
			
			val = social.getResult();
	       if( val == string.Empty )
	       return;
	            
            if( Time.time + 10 - timeSinceSharekeyPressed < 5)
	         {
	         if(val.Length != 0)
	         GUI.Box(ResizeGUI(new Rect(30,480,700,20)),"Your post was successful.",userMessageStyle);
	         else
	         val = string.Empty;
	         }
		}
	
	/// <summary>
	/// Same pattern again, through social.tweet, with the twitter-specific flag and timestamp.
	/// </summary>
	public virtual  void  twitter (){
			string twitString = twitterMessage();
			if(GUI.Button (ResizeGUI(new Rect(220,360,58,25)),"", twitterStyle) ) 
			{
				social.tweet(twitString);
				if(needToUpdateSocialScoreTwitter)
				{
					StartCoroutine(updateScoreSocial());
					needToUpdateSocialScoreTwitter = false;
				}
				
				timeSinceSharekeyPressedTwitter = Time.time + 10;
				
			}	
			
				if(GUI.Button (ResizeGUI(new Rect(270,360,400,20)), "TWEET YOUR SCORE",textStyle) )
			{
				 social.tweet(twitString);
				 if(needToUpdateSocialScoreTwitter)
				{
					StartCoroutine(updateScoreSocial());
					needToUpdateSocialScoreTwitter = false;
				}
				
				timeSinceSharekeyPressedTwitter = Time.time + 10;
				}
				
			val = social.getResult();
	       if( val == string.Empty )
	       return;
	            
            if( Time.time + 10 - timeSinceSharekeyPressedTwitter < 5)
	         {
	         if(val.Length != 0)
	         GUI.Box(ResizeGUI(new Rect(30,480,700,20)),"Your tweet was sent.",userMessageStyle);
	         else
	         val = string.Empty;
	         }
		}
	
	/// <summary>
	/// A missing UserAge reads as empty and so gets the full layout with share buttons. Only the
	/// exact stored string "13 or under" gets the logo-only layout without sharing.
	/// </summary>
	public virtual  void  unRegisteredFail ( object show   ){
			if(Convert.ToBoolean(show))
			{
				string score = "<color=yellow> <size=" + (textStyle.fontSize + 10)  + ">" + ((StatusBarControl) GetComponent(typeof(StatusBarControl))).gamePoint + "</size> POINTS</color>";
				
				if(PlayerPrefs.GetString("UserAge" , string.Empty) != "13 or under")
				{
				GUI.Label(ResizeGUI(new Rect(0,40,800,70)), "OUCH!",headingStyle);
				GUI.Label(ResizeGUI(new Rect(10,120,800,30)), "You came up short with",textStyle);
				GUI.Label(ResizeGUI(new Rect(10,150,800,30)), score,textStyle);
				
				 GUI.DrawTexture(ResizeGUI(new Rect(0,180,800,200)),messageBGTexture);
				   
				  facebook();
				  twitter();
				  email();
				}
				else
				{
				GUI.DrawTexture(ResizeGUI(new Rect(100,30,600,70)), ((StartControls)GetComponent(typeof(StartControls))).getquadeviaLogo());
					
				GUI.Label(ResizeGUI(new Rect(0,150,800,70)), "OUCH!",headingStyle);
				GUI.Label(ResizeGUI(new Rect(10,280,800,30)), "You came up short with",textStyle);
				GUI.Label(ResizeGUI(new Rect(10,300,800,30)), score,textStyle);	
				}
				
				// NEXT loads scene 1, ending the result screen.
				if(GUI.Button (ResizeGUI(new Rect(270,530,300,50)), "NEXT",buttonStyle) )
				{
					Application.LoadLevel(1);
				}
			}
			
		}


	
	/// <summary>
	/// Shows both this run's points and the monthly total, which updateScore has already raised by
	/// those points.
	/// </summary>
	public virtual  void  registeredFail ( object show   ){
			if(Convert.ToBoolean(show))
			{
				GUI.Label(ResizeGUI(new Rect(0,40,800,70)), "OOOOPS!",headingStyle);
				
				GUI.Label(ResizeGUI(new Rect(10,120,800,30)), "You came up short with",textStyle);
				string score = "<color=yellow> <size=" + (textStyle.fontSize + 10)  + ">" + ((StatusBarControl) GetComponent(typeof(StatusBarControl))).gamePoint + "</size> POINTS</color>";
				GUI.Label(ResizeGUI(new Rect(10,145,800,30)), score,textStyle);
				
				GUI.Label(ResizeGUI(new Rect(10,170,800,30)), "You now have a total of",textStyle);
				
				int newScore = PlayerPrefs.GetInt("UserTotalScore");
				string sssss = "<color=yellow > <size=" + (textStyle.fontSize + 10) + ">" +newScore+"</size> POINTS</color>";
						
				GUI.Label(ResizeGUI(new Rect(10,192,800,30)), sssss,textStyle);
				
				   GUI.DrawTexture(ResizeGUI(new Rect(0,180,800,200)),messageBGTexture);
				  
				  facebook();
				  twitter();
				  email();
				
				if(GUI.Button (ResizeGUI(new Rect(270,530,300,50)), "NEXT",buttonStyle) )
				{
					Application.LoadLevel(1);
				}
			}
			
		}


	
	/// <summary>
	/// Success layout for unregistered players, split by the same age check as unRegisteredFail.
	/// </summary>
	public virtual  void  unregisteredSuccess ( object show   ){
			if(Convert.ToBoolean(show))
			{
				int currentLevel  = Application.loadedLevel;
		int currentLevelNew = currentLevel  + 1;
		if(currentLevelNew == 5)
		currentLevelNew = 1;
		
			string score = "<color=yellow> <size=" + (textStyle.fontSize + 10)  + ">" + ((StatusBarControl) GetComponent(typeof(StatusBarControl))).gamePoint + "</size> POINTS</color>";
				
				if(PlayerPrefs.GetString("UserAge" , string.Empty) != "13 or under")
				{
				GUI.Label(ResizeGUI(new Rect(0,40,800,70)), "SUCCESS!",headingStyle);
				GUI.Label(ResizeGUI(new Rect(10,120,800,30)), "You made it to the store with",textStyle);
				GUI.Label(ResizeGUI(new Rect(10,150,800,30)), score,textStyle);
				
				 GUI.DrawTexture(ResizeGUI(new Rect(0,180,800,200)),messageBGTexture);
				   
				  facebook();
				  twitter();
				  email();
				}
				else
				{
					GUI.DrawTexture(ResizeGUI(new Rect(100,30,600,70)), ((StartControls)GetComponent(typeof(StartControls))).getquadeviaLogo());
				GUI.Label(ResizeGUI(new Rect(0,150,800,70)), "SUCCESS!",headingStyle);
				GUI.Label(ResizeGUI(new Rect(10,280,800,30)), "You made it to the store with",textStyle);
				GUI.Label(ResizeGUI(new Rect(10,300,800,30)), score,textStyle);	
				}
				
				
				
				
				if(GUI.Button (ResizeGUI(new Rect(270,530,300,50)), "NEXT",buttonStyle) )
				{
					Application.LoadLevel(1);
				}
			}
			
		}


	
	/// <summary>
	/// Registered success layout; like registeredFail, it adds the monthly total and share buttons.
	/// </summary>
	public virtual  void  registeredSuccess ( object show   ){
			if(Convert.ToBoolean(show))
			{
				int currentLevel  = Application.loadedLevel;
		int currentLevelNew = currentLevel  + 1;
		if(currentLevelNew == 5)
		currentLevelNew = 1;
		
				
				GUI.Label(ResizeGUI(new Rect(0,40,800,70)), "CONGRATS!",headingStyle);
				
				GUI.Label(ResizeGUI(new Rect(10,120,800,30)), "You made it to the store with",textStyle);
				string score = "<color=yellow> <size=" + (textStyle.fontSize + 10)  + ">" + ((StatusBarControl) GetComponent(typeof(StatusBarControl))).gamePoint + "</size> POINTS</color>";
				GUI.Label(ResizeGUI(new Rect(10,145,800,30)), score,textStyle);
				GUI.Label(ResizeGUI(new Rect(10,170,800,30)), "You now have a total of",textStyle);
				
				int newScore = PlayerPrefs.GetInt("UserTotalScore");
				string sssss = "<color=yellow><size=" + (textStyle.fontSize + 10)  + ">"  +newScore+"</size> POINTS</color>";
						
				GUI.Label(ResizeGUI(new Rect(10,192,800,30)), sssss,textStyle);
				   GUI.DrawTexture(ResizeGUI(new Rect(0,180,800,200)),messageBGTexture);
				
				  facebook();
				  twitter();
				  email();
				
				if(GUI.Button (ResizeGUI(new Rect(270,530,300,50)), "NEXT",buttonStyle) )
				{
					Application.LoadLevel(1);
				}
			}
			
		}
		
	public virtual  void  unRegisteredSuccessFirstTime ( object show   ){
			if(Convert.ToBoolean(show))
			{
				
				// Clearing this every frame keeps the plain success panel hidden while the
				// first-time panel is drawn.
				showUnRegisteredSuccess = false;
					
				GUI.Label(ResizeGUI(new Rect(0,40,800,70)), "SUCCESS!",headingStyle);
				
				GUI.Label(ResizeGUI(new Rect(10,120,800,30)), "You made it to the store with",textStyle);
				
				string score = "<color=yellow><size=" + (textStyle.fontSize + 10)  + ">"  + ((StatusBarControl) GetComponent(typeof(StatusBarControl))).gamePoint + "</size> POINTS</color>";
				GUI.Label(ResizeGUI(new Rect(10,150,800,30)), score,textStyle);
				
		int currentLevel  = Application.loadedLevel;
		int currentLevelNew = currentLevel  + 1;
				
		// The image follows the scene index plus one: scene 2 shows levelNext1to2, scene 3 shows
		// levelNext2to3 and scene 4 shows levelNext3to4.
		if(currentLevelNew == 3)
				GUI.DrawTexture( ResizeGUI(new Rect(10,170,750,250)),levelNext1to2);
				
				if(currentLevelNew == 4)
				GUI.DrawTexture( ResizeGUI(new Rect(10,170,750,250)),levelNext2to3);
				
				if(currentLevelNew == 5)
				GUI.DrawTexture( ResizeGUI(new Rect(10,170,750,250)),levelNext3to4);
				
				
				// From scene 4 the sum is 5, so neither the unlock label nor a NEXT button is
				// drawn here.
				if(currentLevelNew < 5)
				{
				GUI.Label(ResizeGUI(new Rect(10,400,750,30)), "You have also unlocked a new level to play",textStyle);

				
				
				
				// NEXT swaps to the plain success panel, whose own NEXT loads scene 1.
				if(GUI.Button (ResizeGUI(new Rect(270,530,300,50)), "NEXT",buttonStyle) )
				{
					showUnRegisteredSuccess = true;
					showUnRegisteredSuccessFirstTime = false;
						
				}
				
				}
				
				
			}
			
		}


	
	/// <summary>
	/// Fills the two message fields. registeredMessage describes the 1000-point share bonus granted
	/// by updateScoreSocial.
	/// </summary>
	public virtual  void  allTexts (){
		
		joinTextUnregistered = "You can add these points to your monthly total and enter <color=yellow>TO WIN FREE SUBS FOR A YEAR</color> by joining our eclub. Click the information tab below.";
		
	  registeredMessage = "Share this score with your friends to earn 1000 additional points towards your monthly total. Each 10000 you earn will get you 1 entry for the current month to earn free subs for a year.";
	}


	
	/// <summary>
	/// Hides the level, sets the fail flags read by OnGUI, and turns off the status bar.
	/// </summary>
	public virtual  void  showGameOver (){
			  showScreen();
			
			showRestartButton = true;
			showUnRegisteredFail = true;
			
			((StatusBarControl)GetComponent(typeof(StatusBarControl))).showStatusBar = false;
			
		}


	
	/// <summary>
	/// Hides the renderers of the level, removes the instruction planes and drops the GameOver
	/// object into view once.
	/// </summary>
	public virtual  void  showScreen (){
		Destroy(GameObject.Find("Instructionplanes"));
			GameObject[] allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
	
	        foreach(GameObject go in allObjects)
	        {
	        	
					
					// Only these three objects are exempt by name. Their children are still
					// matched on their own names and get their renderers disabled.
					if(go.name == "GameOver" || go.name == "PlayerParent" || go.name == "Main Camera")
				{
					
					continue;
					}
					
	       			 if (go.renderer != null) go.renderer.enabled = false;
	       }
	       
	       GameObject allTimeBest = GameObject.Find("GameOver");
							
	       // The 15-unit drop is guarded so that a second call, from death after a win or a
	       // repeated death, does not lower the object again.
	       if(screenNotDone)
	       {
	       screenNotDone = false;
			
       		
	        Vector3 v = allTimeBest.transform.position;

	        v.y =  allTimeBest.transform.position.y - 15;

       		 allTimeBest.transform.position = v;
	       }

			   
	}

	
	public virtual  void  showLevelWonScreen (){
			  showScreen();
			
			showLevelWon = true;
			
			((StatusBarControl)GetComponent(typeof(StatusBarControl))).showStatusBar = false;
			
		}


	
	/// <summary>
	/// Converts a rect laid out for 800x600 into screen pixels by scaling x and width by screen
	/// width, and y and height by screen height. For example, at 1600x1200, Rect(270,530,300,50)
	/// becomes (540,1060,600,100).
	/// </summary>
	public virtual  Rect  ResizeGUI ( Rect  _rect   ){
			 float FACTORX = _rect.width / 800;
			
			float FACTORWidth  = FACTORX * Screen.width;
			
			float FACTORY = _rect.height / 600;
			
			float FACTORHeight  = FACTORY * Screen.height;
			
			
			
		 	float FACTORScreenWidthOld = _rect.x/800 * Screen.width;
		 	
		  	float FACTORScreenHeightOld = _rect.y/600 * Screen.height;
		  	
		  		
		  	
		 	 Rect rect = new Rect(FACTORScreenWidthOld,FACTORScreenHeightOld,FACTORWidth,FACTORHeight);
		  	
		  	return rect;
		}
	
	
	/// <summary>
	/// Turning left steps the heading F to L, L to B, B to R and R to F. The new rot is applied
	/// gradually by Update, which leans on startRotate to realign once the turn completes.
	/// </summary>
	public virtual  void  turnLeft ( GameObject player  ){
			
			// Example: a turn at 10.0 s is accepted and recorded; the next at 10.4 s is 0.4 s
			// later, so it ends the run. The turn itself still proceeds.
			if(Time.timeSinceLevelLoad - turnTimeGap >= 0.6f)
			turnTimeGap = Time.timeSinceLevelLoad;
			else
			playerDeadSoRestart();
			
			
			// Picks the nearest waypoint before rotating, so the cross-axis nudge in Update starts
			// immediately.
			assignTurnPosition();
			if(movementDirection == "F")
			{
			rot = Quaternion.LookRotation(Vector3.left);
			movementDirection = "L";
			}
			else if(movementDirection == "R")
			{
			rot = Quaternion.LookRotation(Vector3.forward);
			movementDirection = "F";
			}
			else if(movementDirection == "L")
			{
			rot = Quaternion.LookRotation(Vector3.back);
			movementDirection = "B";
			}
			else if(movementDirection == "B")
			{
			rot = Quaternion.LookRotation(Vector3.right);
			movementDirection = "R";
			}
			
			
			startRotate = true;
		}
	
	
	/// <summary>
	/// Mirror of turnLeft: the heading steps L to F, F to R, R to B and B to L, with the same 0.6 s
	/// crash rule.
	/// </summary>
	public virtual  void  turnRight ( GameObject player  ){
			
			
			
			if(Time.timeSinceLevelLoad - turnTimeGap >= 0.6f)
			turnTimeGap = Time.timeSinceLevelLoad;
			else
			playerDeadSoRestart();
			
			assignTurnPosition();
			if(movementDirection == "L")
			{
			rot = Quaternion.LookRotation(Vector3.forward);
			movementDirection = "F";
			}
			else if(movementDirection == "F")
			{
			rot = Quaternion.LookRotation(Vector3.right);
			movementDirection = "R";
			}
			else if(movementDirection == "B")
			{
			rot = Quaternion.LookRotation(Vector3.left);
			movementDirection = "L";
			}
			else if(movementDirection == "R")
			{
			rot = Quaternion.LookRotation(Vector3.back);
			movementDirection = "B";
			}
			
			
			startRotate = true;
			
		}
	
	
	/// <summary>
	/// Applies jump, fall, slide and forward motion for one frame, all in the player's local space,
	/// so forward follows the current rotation.
	/// </summary>
	public virtual  void  playerMove ( GameObject myPlayer  ){
			
			// After death or a win, nothing here runs, including the access to the already removed
			// PlayerControls.
			if(collided == false)
			{
			
			
			int moveSpeedNew = moveSpeed;
			
			
			if(jumpStart == true)
			{
				moveSpeedNew = moveSpeed + 10;
				// With moveSpeed 2, the rise is 4 units per second and forward speed is 12. On the
				// frame the peak is passed, the return block below also runs.
				myPlayer.transform.Translate(Vector3.up*2*moveSpeed*Time.deltaTime );
				((JumpSlide) GetComponentInChildren(typeof(JumpSlide))).jump();
				if(myPlayer.transform.position.y > yOfPlayer + 15)
				{
				jumpStart = false;
				jumpReturn = true;
				}
			}
			// The descent uses 2*moveSpeed, but forward speed is back to base because the jump
			// bonus is added only while rising.
			if(jumpReturn == true)
			{
				myPlayer.transform.Translate(Vector3.down*2*moveSpeed*Time.deltaTime );
				if(myPlayer.transform.position.y <= yOfPlayer)
				{
				
				jumpReturn = false;
				((JumpSlide) GetComponentInChildren(typeof(JumpSlide))).jumpReturn();
				
				// Snaps the height exactly to ground level, so the last frame's overshoot below it
				// is removed.
				Vector3 v = myPlayer.transform.position;

       		float temp;
       		 v.y = temp =  yOfPlayer;

       		 myPlayer.transform.position = v;
				}
			}
			
			// Only the character object sinks, not the player parent. Once it is more than 15 from
			// the marker's height, the run ends.
			if(fallActive == true)
			{
				character.transform.Translate(Vector3.down*moveSpeedNew*Time.deltaTime );
				if(Mathf.Abs(character.transform.position.y - marker.transform.position.y) > 15)
				playerDeadSoRestart();
			}
			
			// A slide lasts one second of real time. It shifts the character up 2 and this object
			// down 2 on the first frame, then reverses both shifts and resets.
			if(slideStart == true)
			{
				moveSpeedNew = moveSpeed + 1;
				// A zero startSlideX marks the first slide frame. The offsets are applied once
				// here and undone once when the second has passed.
				if(startSlideX == 0)
				{
				startSlideX = Time.realtimeSinceStartup;
				
				Vector3 v = character.transform.position;

        		float temp;
       			 v.y = temp =  character.transform.position.y + 2;

       			character.transform.position = v;
				v = transform.position;

        		float temp2;
       			 v.y = temp2 =  transform.position.y - 2;

       			 transform.position = v;
				}
				((JumpSlide) GetComponentInChildren(typeof(JumpSlide))).slide();
				
				if(Time.realtimeSinceStartup >= startSlideX + 1)
				{
				
				Vector3 v = character.transform.position;
         		 float temp;
       			 v.y = temp =  character.transform.position.y - 2;

       			 character.transform.position = v;
				v = transform.position;

        		float temp2;
       			 v.y = temp2 =  transform.position.y + 2;

       			 transform.position = v;
				
				((JumpSlide) GetComponentInChildren(typeof(JumpSlide))).jumpReturn();
				startSlideX = 0;
				slideStart = false;
				}
			}
				// Forward motion is applied every frame, scaled by whatever bonus the jump or
				// slide states added above.
				myPlayer.transform.Translate(Vector3.forward*moveSpeedNew*Time.deltaTime );
				((PlayerControls) GetComponent(typeof(PlayerControls))).tiltActive = true;
				}
		}


	
	/// <summary>
	/// Finds the nearest object tagged WayPoint. If it is closer than 11, it stores that position
	/// and sets needToAdjust; otherwise the adjustment is switched off.
	/// </summary>
	public virtual  void  assignTurnPosition (){
			
			GameObject[] distObjects;
			
			distObjects = GameObject.FindGameObjectsWithTag("WayPoint");
			float closestDistance = 1000;
			GameObject closestObject = null;
			needToAdjust = false;
			foreach(GameObject distObject in distObjects)
			{
			float distance = Vector3.Distance(target.transform.position,distObject.transform.position);
			
			if(distance < closestDistance)
			{
			closestObject = distObject;
			closestDistance = distance;
			}
			}
			
			// With no tagged objects, or none nearer than 1000, closestDistance stays 1000, so no
			// adjustment happens. For example, waypoints at 8 and 20 choose the one at 8.
			if(closestDistance < 11 )
			{
			needToAdjust = true;
			
			adjustPosition = closestObject.transform.position ;
			}
			
		}


	
	/// <summary>
	/// Plays the pickup sound at the object, adds the fixed value to gamePoint and destroys the
	/// object, so the same pickup cannot score twice.
	/// </summary>
	public virtual  void  pointTaken ( int  point  ,  GameObject  hitObject   ){
		
		AudioSource.PlayClipAtPoint(pointSound, hitObject.transform.position);
		((StatusBarControl)GetComponent(typeof(StatusBarControl))).gamePoint =(int) ((StatusBarControl)GetComponent(typeof(StatusBarControl))).gamePoint + point;
		
		Destroy(hitObject);
	}
	
	public virtual  void  Main (){}
}
