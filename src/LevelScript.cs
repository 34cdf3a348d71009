/*
 * Runs the level-select screen. Swipes on the first touch step selectedLevelnumber between 1 and
 * 3, shift levelSelector by 5 units and resize the numbered dot objects. unlockLevels reads won
 * flags from PlayerPrefs to show unlock markers and decide whether PLAY appears. OnGUI draws an
 * 800×600 layout scaled by ResizeGUI, and PLAY loads scene selectedLevelnumber+1.
 */
using UnityEngine;

[System.Serializable]
public class LevelScript : MonoBehaviour
{

	public string  selectedLevel;
	public int selectedLevelnumber;
	public bool  canSelectAllLevel;
	public bool  couldBeSwipe;
	
	public float  startTime;

	public int  Counter;
	public Texture2D[] Loading_Screen1;

	public Vector2  startPos;

	public GUIStyle  buttonStyle;

	public float  swipeDist;

	public float  minSwipeDist;
	public float  maxSwipeTime;

	public GameObject  levelSelector;
	public bool  loading_on;
	public int  imageIndex;
	
	public bool  showPlayButton;
	public bool  hideForInfoButton;

	public GUIStyle  headingStyle;
	public int  screenDPI;
	public GameObject  dots;
	public Texture2D  backgroundTexture;
	public Transform  initialTransform;
	
	public LevelScript (){
		selectedLevel = string.Empty;
		selectedLevelnumber = 1;
		
		minSwipeDist = 40;
		maxSwipeTime = .5f;		
		showPlayButton = true;
	}
	
	public virtual void  Start (){
		(GetComponent(typeof(StartControls)) as StartControls).needBackground = false;
		(GetComponent(typeof(StartControls)) as StartControls).hideAll();
		
		hideForInfoButton = true;
		
		selectedLevel = "California";
		
		canSelectAllLevel = true;
		
		screenDPI = (int)Screen.dpi;
		
		adjustFonts();
		dots = GameObject.Find("Dots");
	}
	
		
	public virtual void Update (){
		
		swipelistener();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		Application.Quit();
	}
	
	public virtual void  adjustFonts (){
		headingStyle.fontSize = 80;
		buttonStyle.fontSize = 15;
		
		//generic resize
		headingStyle.fontSize = (int)(Mathf.Round(headingStyle.fontSize*screenDPI/200));
		buttonStyle.fontSize = (int)(Mathf.Round(buttonStyle.fontSize*screenDPI/200));
		
		//the gui rect sizes are based on a screen width of 800 pixels so adjust font acordingly
		int screenWidth = Screen.width;
		
		// With a 1200-pixel-wide screen, 160 becomes 160*1200/600 = 320.
		headingStyle.fontSize = (int)(Mathf.Round((float)(headingStyle.fontSize*screenWidth/600)));
		buttonStyle.fontSize = (int)(Mathf.Round((float)(buttonStyle.fontSize*screenWidth/600)));
	}
	
	/// <summary>
	/// PLAY stays visible only for level 1, for level 2 once CaliforniaWon is nonzero, or for level
	/// 3 once ArizonaWon is nonzero; each win also swaps the locked renderer for its unlock
	/// counterpart.
	/// </summary>
	public virtual void  unlockLevels (){
		showPlayButton = false;
		
		if(selectedLevelnumber == 1)
		showPlayButton = true;
		
		if(PlayerPrefs.GetInt("CaliforniaWon") != 0)
		{
			GameObject.Find("Arizona").renderer.enabled = false;
			GameObject.Find("ArizonaUnlock").renderer.enabled = true;
			
			if(selectedLevelnumber == 2)
			showPlayButton = true;
		}
		
		if(PlayerPrefs.GetInt("ArizonaWon") != 0)
		{
			GameObject.Find("Georgia").renderer.enabled = false;
			GameObject.Find("GeorgiaUnlock").renderer.enabled = true;
			
			if(selectedLevelnumber == 3)
			showPlayButton = true;
		}
	}
	
	public virtual void  hideAll (){
		hideForInfoButton = false;
	}
	
	public virtual void  OnGUI (){

		// hideAll clears this flag, which switches off all drawing in this method.
		if(hideForInfoButton)
		{
			if(loading_on)
			{
				showScreen();
				showPlayButton = false;
				GUI.Label(ResizeGUI(new Rect(0, 90, 800, 500)), "LOADING...", headingStyle);
			}
			else
			{
				GUI.DrawTexture(ResizeGUI(new Rect(0, 0, 800, 600)), backgroundTexture);

				(GetComponent(typeof(StartControls)) as StartControls).infoButton(true);
			}
			
			if(showPlayButton)
			{
				if(GUI.Button(ResizeGUI(new Rect(250, 540, 300, 50)), "PLAY", buttonStyle))
				{
					Destroy(dots);
					// The scene index is one past the level number, so level 2 loads scene 3;
					// loading_on makes later frames show LOADING and hide PLAY.
					Application.LoadLevel(selectedLevelnumber+1);
					
					loading_on = true;
					
					//Bug free loading
					if(Application.isLoadingLevel)
					loading_on = true;
				}
			}
		}
	}
	
	public virtual void  showScreen (){
	}
	
	public virtual void swipelistener(){

		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];
			// Only the first touch is tracked; Began records where and when the touch started so
			// that Ended can measure it.
			switch (touch.phase) {
			case TouchPhase.Began:
				couldBeSwipe = true;
				startPos = touch.position;
				startTime = Time.time;
				break;
			case TouchPhase.Ended:
				float swipeTime = Time.time - startTime;
			float swipeDist = (touch.position - startPos).magnitude;
							
			// A swipe counts only if it ends within maxSwipeTime (0.5 s) and travels more than
			// minSwipeDist (40 pixels).
			if ((couldBeSwipe) && (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist)) {
				// It's a swipe
				float swipeValueX = Mathf.Abs(touch.position.x-startPos.x);
				float swipeValueY = Mathf.Abs(touch.position.y-startPos.y);

				// Mostly vertical swipes are ignored; a horizontal one goes left or right by the
				// sign of its x movement.
				if(swipeValueX > swipeValueY)
				{	
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					
					if (swipeValue == -1)
						onLevelLeft();
					if(swipeValue == 1)
						onLevelRight();
				}
			}
			break;
		}
		}
	}
	
	//the moving of the levels right-left
	public virtual void onLevelLeft ()
	{
		// A left swipe advances to the next level, up to 3. unlockLevels still runs at the limit
		// so that PLAY is refreshed.
		if(selectedLevelnumber != 3)
		{
			// reduceDot runs before the number changes and expandDot after, because both find the
			// dot named by the current number; going from 1 to 2 shrinks "1" to 0.3 and grows "2"
			// to 0.5.
			reduceDot();
			selectedLevelnumber += 1;
			levelSelector.transform.position = new Vector3(levelSelector.transform.position.x - 5, levelSelector.transform.position.y, levelSelector.transform.position.z);
			expandDot();
			Debug.Log(selectedLevelnumber);
		}
		
		unlockLevels();
	}
	
	public virtual void onLevelRight ()
	{
		// A right swipe goes back one level, down to 1, and moves the selector 5 units the other
		// way.
		if(selectedLevelnumber != 1)
		{
			reduceDot();
			selectedLevelnumber -= 1;
			levelSelector.transform.position = new Vector3(levelSelector.transform.position.x + 5, levelSelector.transform.position.y, levelSelector.transform.position.z);
			expandDot();
			Debug.Log(selectedLevelnumber);
		}
		
		unlockLevels();
	}
	
	public virtual void reduceDot ()
	{
		GameObject dotRef = GameObject.Find(selectedLevelnumber.ToString());
		Vector3 dotScale = dotRef.transform.localScale;
		dotScale.x = .3f;
		dotScale.y = .3f;
		dotScale.z = .3f;
		dotRef.transform.localScale = dotScale;
	}
	
	public virtual void expandDot ()
	{
		GameObject dotRef = GameObject.Find(selectedLevelnumber.ToString());
		Vector3 dotScale = dotRef.transform.localScale;
		dotScale.x = .5f;
		dotScale.y = .5f;
		dotScale.z = .5f;
		dotRef.transform.localScale = dotScale;
	}
	
	/// <summary>
	/// Maps a rect in the 800×600 layout to the real screen; on a 1600×1200 screen,
	/// (250,540,300,50) becomes (500,1080,600,100).
	/// </summary>
	public virtual Rect ResizeGUI (Rect _rect)
	{
		var FinalRect = new Rect ();
		var ratiow = (_rect.width/800); 
		FinalRect.width = ratiow * Screen.width;
		var ratioh = (_rect.height/600); 
		FinalRect.height = ratioh* Screen.height;
		var ratiox = (_rect.x/800);
		FinalRect.x = ratiox*Screen.width;
		var ratioy = (_rect.y/600);
		FinalRect.y = ratioy*Screen.height;		
		return FinalRect;
	}
}
