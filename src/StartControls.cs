/*
 * Runs the start scene's immediate-mode menus. Start loads the display texts, scales fonts to the
 * screen's DPI and width, and starts two web requests: one fills the leaderboard list, the other
 * resends stored registration details when no user id is saved. Each OnGUI pass draws every screen
 * whose show flag is true. Buttons switch screens by clearing flags, often through hideAll, and
 * setting the next flag. Layout uses an 800 by 600 design space that ResizeGUI maps to the real
 * screen. Registration results are kept in PlayerPrefs keys such as UserAge and UserId, which
 * later screens and isRegistered read back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Looks up PlayerContollerMovements and LevelScript on its own GameObject, and whether they are
/// present decides where the back and info buttons lead.
/// </summary>
public class StartControls : MonoBehaviour {
	
	/// <summary>
	/// Static, so every instance shares it and it keeps its value across scene loads. Start sets it
	/// false, and the registration success NEXT button sets it true when level 1 starts loading.
	/// </summary>
	public static bool loading_on = false;
	
	public Texture2D[] Loading_Screen1;//need not be included only requiredfor background use
	public int Counter;//set as index of the firstt image 0-number of images
	public int imageIndex;
	
	public GUIStyle buttonStyle;	//variables
	public GUIStyle infoStyle;
	public bool showInstruction = false;
	public GUIStyle labelStyle;
	
	public GUIStyle textStyle;
	public GUIStyle fieldStyle;
	
	
	public GUIStyle toggleStyle;
	public GUIStyle headingStyle;
	/// <summary>
	/// Screen flags like this one are read only by OnGUI. Setting one to true is how any button
	/// opens the matching screen on the next pass.
	/// </summary>
	public bool showStartButton = false;
	public bool showWelcomeScreen = false;
	
	/// <summary>
	/// Whole-number copy of Screen.dpi taken in Start. Font scaling multiplies by it and divides by
	/// 200, so 200 DPI leaves sizes unchanged and a value of 0 scales every size to 0.
	/// </summary>
	public int screenDPI;
	
	
	public int toggleFontSize;
	public int buttonFontSize;
	
	/// <summary>
	/// Prefix for every request URL. Start must set it before starting either coroutine, because
	/// each builds its URL in the part that runs immediately.
	/// </summary>
	public string baseUrl;
	public GUISkin skin;
	public Texture2D checkedImage;
	public Texture2D uncheckedImage;
	
	/// <summary>
	/// Registration fields bound to the text boxes. confirmUserRegistered reloads them from
	/// PlayerPrefs at start. age is never typed; it is copied from the chosen age toggle.
	/// </summary>
	public string firstName = string.Empty;
	public string lastName = string.Empty;
	public string age = string.Empty;
	public string gender = string.Empty;
	public string zip = string.Empty;
	public string favLoc = string.Empty;
	public string confirmEmail = string.Empty;
	public string userDetailsText = string.Empty;
	public int toolbarInt = 0;
    public string[] toolbarStrings = new string[] {"Toolbar1", "Toolbar2", "Toolbar3"};
	
	
    // DropDown, List Popup
	private bool showList = false;
	private bool showListFavLst = false;
	private int listEntry;
	private int listEntryFavLst;
	/// <summary>
	/// The eight age-range labels built by createAgeGroups. Their text becomes the age value, so
	/// the string comparisons with the first label elsewhere rely on that text staying the same.
	/// </summary>
	private GUIContent[] list;
	
	/// <summary>
	/// This style and listButtonStyle come from setListPopupStyles rather than the skin, with
	/// backgrounds made at runtime.
	/// </summary>
	private GUIStyle listStyle;				// for popup menu
	private GUIStyle listButtonStyle;	// for button to open popup
	private bool picked = false;	
	private bool pickedFavLst = false;	
	
	private GUIContent[] favLst;
	/// <summary>
	/// Each element is the string[7] built by getLeaders. Indices 0 to 3 are the shown columns, and
	/// index 4 marks the current user's row. leaderBoard's foreach casts every element back to
	/// string[], so any other element type would throw there.
	/// </summary>
	public UnityScript.Lang.Array leaders = new UnityScript.Lang.Array();
	public WWW www1;
	
	
	public Texture2D backgroundTexture;
	public Texture2D blueScreen;
	
	public bool showHowToPlay = false;
	public bool showLegal = false;
	public bool showPrivacy = false;
    public bool showContestRules = false;
	public bool showCredits = false;
	
	
	
	public bool needBackground = true;
	public bool showRegistrationSuccess;
	
	public Texture2D upArrow;
	public Texture2D downArrow;
	public Texture2D leftArrow;
	public Texture2D rightArrow;
	public Texture2D tiltArrow;
	
	public bool showAgeVerificationScreen = false;
	
	public bool showInfoButton = false;
	
	/// <summary>
	/// Shared by the legal, privacy, contest rules and credits scroll views. A page left scrolled
	/// therefore opens the next of these pages at the same offset.
	/// </summary>
	public Vector2 scrollPosition = new Vector2(200, 200);
	public GUIStyle legalStyle;
	public GUIStyle blankButtonStyle;
	
	public bool showLeaderBoard = false;
	public Texture2D leaderBoardBackground;
	public GUIStyle leaderStyle;
	
	public string legalText;
	public string contestRulesText;
	/// <summary>
	/// welcomeText, registerText and emailText are typed object but hold strings from allTexts. The
	/// screens call ToString on them.
	/// </summary>
	public object welcomeText;
	public object registerText;
	public object emailText;
	
	public bool showEmailScreen = false;
	
	public GUIStyle yesButtonStyle;
	public GUIStyle noThanksButtonStyle;
	public Texture2D quadeviaLogo;
	public Texture2D eclubLogo;	
	public string email = string.Empty;
	
	/// <summary>
	/// Bound to the agreement toggle on the email screen. That screen's NEXT button appears only
	/// while this is true.
	/// </summary>
	public bool legalAgreed;
	public string legalAgreedText = string.Empty;
	
	public GUIStyle radioStyle;
	public GUIStyle textFieldStyle;
	public bool showUserDetailsScreen = false;
	
	public GUIStyle backButtonStyle;
	
		
	/// <summary>
	/// One flag per entry of list, in the same order. ageVerificationScreen keeps at most one of
	/// them true, so they act as a radio group.
	/// </summary>
	public bool ageGroup1;
	public bool ageGroup2;
	public bool ageGroup3;
	public bool ageGroup4;
	public bool ageGroup5;
	public bool ageGroup6;
	public bool ageGroup7;
	public bool ageGroup8;
	
	public WWW www;
	public WWW www2;
	/// <summary>
	/// Kept as a plain array and copied into stateCodes the first time the details screen draws.
	/// </summary>
	public string[] stateCodesArray = new string[] { "AK", "AL", "", "AR", "", "AZ", "", "CA", "", "CO", "", "CT", "", "CZ", "", "DC", "", "DE", "", "FL", "", "GA", "", "HI", "", "IA", "", "ID", "", "IL", "", "IN", "", "KS", "", "KY", "", "LA", "", "MA", "", "MD", "", "ME", "", "MI", "", "MN", "", "MO", "", "MS", "", "MT", "", "NE", "", "NC", "", "ND", "", "NH", "", "NJ", "", "NM", "", "NY", "", "NV", "", "OH", "", "OK", "", "OR", "", "PA", "", "PR", "", "RI", "", "SC", "", "SD", "", "TN", "", "TX", "", "UT", "", "VA", "", "VI", "", "VT", "", "WA", "", "WI", "", "WV", "", "WY" };
	/// <summary>
	/// Filled once from stateCodesArray, empty entries included. The Count check in
	/// userDetailsScreen stops it being filled again.
	/// </summary>
	public ArrayList stateCodes = new ArrayList();
	
	public string creditText = string.Empty;
	
	
	/// <summary>
	/// Order matters here. StartCoroutine runs each coroutine up to its first yield at once, so the
	/// texts and baseUrl must be set before the coroutines start. screenDPI must be read before
	/// adjustFonts and setListPopupStyles scale by it.
	/// </summary>
	public virtual void  Start (){
		allTexts();
		
		this.baseUrl = "http://leaderboard.example/LeaderBoardService/api/";
		this.checkedImage = Resources.Load("check.png") as Texture2D;
		this.uncheckedImage = Resources.Load("uncheck.png") as Texture2D;
		
		// Sends the request now but fills the list in a later frame. Until then, or if the request
		// fails, the leaderboard shows no rows.
		StartCoroutine(this.getLeaders());
		
		
		Counter = 1;
		imageIndex = 0; // initalize index
		
		loading_on = false;
		
		// The cast drops the fraction, so 326.4 DPI is stored as 326.
		screenDPI = (int)Screen.dpi;
		
		// Sends a request only when no UserId is stored yet; otherwise it ends at once.
		StartCoroutine(this.confirmUserRegistered());
		
		this.ResizeGUI(new Rect( 490, 530, 300, 50));
		GameObject welcomeQuad = GameObject.FindGameObjectWithTag("ScreePlane");
		
		adjustFonts();
		
		
		// Must run before the first OnGUI pass that shows the age screen, which reads list[0]
		// through list[7].
		createAgeGroups();
		setListPopupStyles();
		
		createFavLoc();
		
	}
	
	
	
	/// <summary>
	/// Eight entries, indices 0 to 7, matching ageGroup1 to ageGroup8 in order.
	/// </summary>
	public virtual void  createAgeGroups (){
		list = new GUIContent[8];
		list[0] = new GUIContent("13 or under");
		list[1] = new GUIContent("14-17");
		list[2] = new GUIContent("18-24");
		list[3] = new GUIContent("25-34");
		list[4] = new GUIContent("35-44");
		list[5] = new GUIContent("45-54");
		list[6] = new GUIContent("55-64");
		list[7] = new GUIContent("65 or above");
	}
	
	/// <summary>
	/// Fills a fixed array of 51 GUIContent labels by index from 0 to 50.
	/// </summary>
	public virtual void  createFavLoc (){
		favLst = new GUIContent[51];
		favLst[0] = new GUIContent("Alaska");
		favLst[1] = new GUIContent("Alabama");
		favLst[2] = new GUIContent("Arkansas");
		favLst[3] = new GUIContent("Arizona");
		favLst[4] = new GUIContent("California");
		favLst[5] = new GUIContent("Colorado");
		favLst[6] = new GUIContent("Connecticut");
		favLst[7] = new GUIContent("District of Columbia");
		favLst[8] = new GUIContent("Delaware");
		favLst[9] = new GUIContent("Florida");
		favLst[10] = new GUIContent("Georgia");
		favLst[11] = new GUIContent("Hawaii");
		favLst[12] = new GUIContent("Iowa");
		favLst[13] = new GUIContent("Idaho");
		favLst[14] = new GUIContent("Illinois");
		favLst[15] = new GUIContent("Indiana");
		favLst[16] = new GUIContent("Kansas");
		favLst[17] = new GUIContent("Kentucky");
		favLst[18] = new GUIContent("Louisiana");
		favLst[19] = new GUIContent("Massachusetts");
		favLst[20] = new GUIContent("Maryland");
		favLst[21] = new GUIContent("Maine");
		favLst[22] = new GUIContent("Michigan");
		favLst[23] = new GUIContent("Minnesota");
		favLst[24] = new GUIContent("Missouri");
		favLst[25] = new GUIContent("Mississippi");
		favLst[26] = new GUIContent("Montana");
		favLst[27] = new GUIContent("North Carolina");
		favLst[28] = new GUIContent("North Dakota");
		favLst[29] = new GUIContent("Nebraska");
		favLst[30] = new GUIContent("New Hampshire");
		favLst[31] = new GUIContent("New Jersey");
		favLst[32] = new GUIContent("New Mexico");
		favLst[33] = new GUIContent("Nevada");
		favLst[34] = new GUIContent("New York");
		favLst[35] = new GUIContent("Ohio");
		favLst[36] = new GUIContent("Oklahoma");
		favLst[37] = new GUIContent("Oregon");
		favLst[38] = new GUIContent("Pennsylvania");
		favLst[39] = new GUIContent("Rhode Island");
		favLst[40] = new GUIContent("South Carolina");
		favLst[41] = new GUIContent("South Dakota");
		favLst[42] = new GUIContent("Tennessee");
		favLst[43] = new GUIContent("Texas");
		favLst[44] = new GUIContent("Utah");
		favLst[45] = new GUIContent("Vermont");
		favLst[46] = new GUIContent("Virginia");
		favLst[47] = new GUIContent("Washington");
		favLst[48] = new GUIContent("Wisconsin");
		favLst[49] = new GUIContent("West Virginia");
		favLst[50] = new GUIContent("Wyoming");
	}
	
	/// <summary>
	/// Builds the list styles in code. Solid 2x2 white and black textures serve as backgrounds, and
	/// hovering an entry switches it to black with white text. The 12-point base font is then
	/// scaled by DPI and screen width in the same way as adjustFonts.
	/// </summary>
	public virtual void  setListPopupStyles (){
		// a desperately needed simpleton
		listStyle = new GUIStyle();
		listStyle.normal.textColor = Color.black;
		
		// build some textures
		var p = new Texture2D( 2, 2 );
		// SetPixels takes exactly width times height colors, four for a 2x2 texture. Apply then
		// uploads them so the texture actually shows them.
		p.SetPixels( new Color[] {
			Color.white,
			Color.white,
			Color.white,
			Color.white } );
		
		p.Apply();
		
		var _p = new Texture2D( 2, 2 );
		_p.SetPixels( new Color[] {
			Color.black,
			Color.black,
			Color.black,
			Color.black } );
		
		_p.Apply();
		
		listButtonStyle = new GUIStyle();
		listButtonStyle.normal.background = p;
		listButtonStyle.normal.textColor = Color.black;
		
		// The chained assignment sets all four padding sides to 4.
		listButtonStyle.padding.left = listButtonStyle.padding.right = listButtonStyle.padding.top = listButtonStyle.padding.bottom = 4;
		
		
		// customize lists
		listStyle.normal.background = p;
		listStyle.hover.background = _p;
		listStyle.hover.textColor = Color.white;
		listStyle.onHover.background = p;
		listStyle.padding.left = listStyle.padding.right = listStyle.padding.top = listStyle.padding.bottom = 4;
		
		listStyle.fontSize =  12;
		listButtonStyle.fontSize =  12;
		
		// Both operands are ints, so the division truncates before Mathf.Round sees the value. At
		// 160 DPI, 12*160/200 gives 9, and on an 800-wide screen 9*800/600 brings it back to 12.
		listStyle.fontSize = (int)Mathf.Round(listStyle.fontSize * screenDPI/200);
		listButtonStyle.fontSize = (int)Mathf.Round(listButtonStyle.fontSize * screenDPI/200);
		
		// to take into account changes of resolution
		int sWidth = Screen.width;
		
		listStyle.fontSize = (int)Mathf.Round(listStyle.fontSize * sWidth/600);
		listButtonStyle.fontSize = (int)Mathf.Round(listButtonStyle.fontSize * sWidth/600);
		
		
	}
	
	
	/// <summary>
	/// Fetches the scoreboard for Global.BrandId. Only when the response has no error does it
	/// replace the leaders list, with one string[7] per entry of the response's leaders array. On
	/// error the list keeps whatever it held before.
	/// </summary>
	public virtual IEnumerator  getLeaders (){
		
        WWW handle;
        var specificUrl = string.Empty;
        string url;

        specificUrl = "brand/" + Global.BrandId + "/scoreboard";
        url = baseUrl + specificUrl;
        handle = new WWW(url);
        // Suspends until the download finishes; everything after this runs in a later frame.
        yield return handle;

        if (handle.error == null)
        {
            string s = handle.text;
            json j = json.fromString(s);
            json[] ja = j.getArray("leaders");
            // Cleared only after the response has been parsed into an array, so a failed parse or
            // request keeps any list filled earlier.
            leaders.Clear(); 
            foreach (json jc in ja)
            {
                // Index 4 holds the current_user value that leaderBoard compares with Y to
                // highlight a row. Indices 5 and 6 read firstname and state again.
                string[] vals = new string[7];
                vals[0] = j.getChildValue(jc, "league_ordinal");
                vals[1] = j.getChildValue(jc, "score_date");
                vals[2] = j.getChildValue(jc, "firstname");
                vals[3] = j.getChildValue(jc, "state");
                vals[4] = j.getChildValue(jc, "current_user");
                vals[5] = j.getChildValue(jc, "firstname");
                vals[6] = j.getChildValue(jc, "state");
                
			UnityScript.Lang.Array a = new UnityScript.Lang.Array();
			if(string.Equals(vals[4], "Y"))
			{
				a.Push(vals[0]);
				a.Push(vals[5]);
				a.Push(vals[2]);
				a.Push(vals[6]);
			}
			// Pushes the string[] itself, which is the element type leaderBoard expects.
			leaders.Push(vals);
            }
        }
		 
    }
	
	/// <summary>
	/// Sets every style back to a fixed base size before scaling, so calling this again does not
	/// compound the scaling. Each size is multiplied by DPI/200, then by width/600, with integer
	/// truncation at each step. At 320 DPI on a 1280-wide screen, text becomes 18*320/200 = 28,
	/// then 28*1280/600 = 59.
	/// </summary>
	public virtual void  adjustFonts (){
		
		// Significant change - Whatever font size we set out, we will (used to) distort them based on resolution
		// This is important, as user does not have freedom to change resolution every time
		
		headingStyle.fontSize = 80;
		textStyle.fontSize = 18;
		labelStyle.fontSize = 15;
		buttonStyle.fontSize = 15;
		yesButtonStyle.fontSize = 15;
		noThanksButtonStyle.fontSize = 15;
		// toggleFontSize gets a base value here but, unlike the styles, is not scaled below.
		toggleFontSize = 15;
		textFieldStyle.fontSize = 18;
		blankButtonStyle.fontSize = 25;
		// Changes the toggle style of the assigned skin. That style is what the email and age
		// screens' toggles draw with.
		skin.toggle.fontSize = 22;
		legalStyle.fontSize = 12;
		leaderStyle.fontSize = 10;
		
		
		//Adjust to the DPI 
		headingStyle.fontSize = (int)Mathf.Round(headingStyle.fontSize * screenDPI/200);
		textStyle.fontSize = (int)Mathf.Round(textStyle.fontSize * screenDPI/200);
		labelStyle.fontSize = (int)Mathf.Round(labelStyle.fontSize * screenDPI/200);
		buttonStyle.fontSize = (int)Mathf.Round(buttonStyle.fontSize * screenDPI/200);
		yesButtonStyle.fontSize = (int)Mathf.Round(yesButtonStyle.fontSize * screenDPI/200);
		noThanksButtonStyle.fontSize = (int)Mathf.Round(noThanksButtonStyle.fontSize * screenDPI/200);
		textFieldStyle.fontSize = (int)Mathf.Round(textFieldStyle.fontSize * screenDPI/200);
		blankButtonStyle.fontSize = (int)Mathf.Round(blankButtonStyle.fontSize * screenDPI/200);
		skin.toggle.fontSize = (int)Mathf.Round(skin.toggle.fontSize * screenDPI/200);
		legalStyle.fontSize = (int)Mathf.Round(legalStyle.fontSize * screenDPI/200);
		leaderStyle.fontSize = (int)Mathf.Round(leaderStyle.fontSize * screenDPI/200);
		
		// to take into account changes of resolution
		int sWidth = Screen.width;
		
		headingStyle.fontSize = (int)Mathf.Round(headingStyle.fontSize * sWidth/600);
		textStyle.fontSize = (int)Mathf.Round(textStyle.fontSize * sWidth/600);
		labelStyle.fontSize = (int)Mathf.Round(labelStyle.fontSize * sWidth/600);
		buttonStyle.fontSize= (int)Mathf.Round(buttonStyle.fontSize * sWidth/600);
		yesButtonStyle.fontSize = (int)Mathf.Round(yesButtonStyle.fontSize * sWidth/600);
		noThanksButtonStyle.fontSize = (int)Mathf.Round(noThanksButtonStyle.fontSize * sWidth/600);
		textFieldStyle.fontSize = (int)Mathf.Round(textFieldStyle.fontSize * sWidth/600);
		blankButtonStyle.fontSize = (int)Mathf.Round(blankButtonStyle.fontSize * sWidth/600);
		skin.toggle.fontSize = (int)Mathf.Round(skin.toggle.fontSize * sWidth/600);
		legalStyle.fontSize = (int)Mathf.Round(legalStyle.fontSize * sWidth/600);
		leaderStyle.fontSize = (int)Mathf.Round(leaderStyle.fontSize * sWidth/600);
		
		
		
	}
	
	
	
	/// <summary>
	/// Escape loads scene index 1 synchronously from any screen, including midway through
	/// registration.
	/// </summary>
	public virtual void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(1);
		
	}
	
	
	
	/// <summary>
	/// Unity can call this several times per frame for layout and input events. Every screen whose
	/// flag is set is drawn in the fixed order below, so later screens paint over earlier ones.
	/// More than one can be visible at once, such as START together with the info button.
	/// </summary>
	public virtual void  OnGUI (){
		
		
		// The skin and cursor color are reapplied on every pass, before any control is drawn.
		GUI.skin = skin;
		GUI.skin.settings.cursorColor = Color.black;
		
		// Uses the full 800x600 design rect, so the background covers the whole screen at any
		// resolution.
		if ( needBackground )
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.backgroundTexture);
		
		if ( showAgeVerificationScreen )
			this.ageVerificationScreen(showAgeVerificationScreen);
		
		if ( showWelcomeScreen )
			this.welcomeScreen(showWelcomeScreen);
		
		if ( showEmailScreen )
			this.emailScreen(showEmailScreen);
		
		// userDetailsScreen is an iterator and runs only through StartCoroutine. Each pass starts
		// a new coroutine whose drawing happens immediately, up to a yield that is reached only
		// after a SUBMIT click.
		if (showUserDetailsScreen)
			StartCoroutine(this.userDetailsScreen(showUserDetailsScreen));
		
		if (showInstruction )	
			this.instructionMenu(showInstruction);
		
		if (showStartButton)
			this.startButton(showStartButton);
		
		if ( showHowToPlay )	
			this.howToPlay(showHowToPlay);
		
		if ( showInfoButton )	
			this.infoButton(showInfoButton);
		
		if ( showLeaderBoard )	
			this.leaderBoard(showLeaderBoard);
		
		if ( showLegal )
			this.legal(showLegal);
		
		if ( showContestRules )
			this.contestRules(showContestRules);
		
		if ( showPrivacy )	
			this.privacypolicy(showPrivacy);
		
		if ( showCredits )	
			this.credits(showCredits);
		
		if ( showRegistrationSuccess )
			this.registrationSuccess(showRegistrationSuccess);
			
	}
	
	
	
	/// <summary>
	/// Clears ten screen flags. showLegal, showPrivacy, showContestRules and showCredits are left
	/// alone; each of those screens clears its own flag when closed.
	/// </summary>
	public virtual void hideAll()
	{
		this.showRegistrationSuccess = false;
		this.showWelcomeScreen = false;
		this.showEmailScreen = false;
		this.showUserDetailsScreen = false;
		this.showInstruction = false;
		this.showStartButton = false;
		this.showHowToPlay = false;
		this.showInfoButton = false;
		this.showLeaderBoard = false;
		this.showAgeVerificationScreen = false;
	}
	
	
	public virtual void howToPlay( object show )
	{
		// OnGUI passes the bool flag boxed as object, and Convert.ToBoolean unboxes it. Every
		// screen method checks its argument the same way.
		if ( System.Convert.ToBoolean(show) ) {
			GUI.DrawTexture(this.ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(this.ResizeGUI(new Rect( 100, 30, 600, 70)), this.quadeviaLogo);
			
			GUI.Label(this.ResizeGUI(new Rect(10, 90, 780, 50)), "Collect sub toppings to earn additional points before you reach the store.", this.textStyle);
			GUI.Label(this.ResizeGUI(new Rect(10, 180, 780, 50)), "While running avoid obstacles by sliding, jumping, or tilting to dodge them. Beware, there are also animals and creatures that will chase and injure you.", this.textStyle);
			GUI.Label(this.ResizeGUI(new Rect(30, 240, 700, 50)), new GUIContent(" Swipe Left to turn Left.", this.leftArrow), this.textStyle);
			GUI.Label(this.ResizeGUI(new Rect(50, 280, 700, 50)), new GUIContent(" Swipe Right to turn Right.", this.rightArrow), this.textStyle);
			GUI.Label(this.ResizeGUI(new Rect(100, 320, 500, 50)), new GUIContent(" Swipe Up to Jump.", this.upArrow), this.textStyle);
			GUI.Label(this.ResizeGUI(new Rect(70, 360, 600, 50)), new GUIContent(" Swipe Down to Slide.", this.downArrow), this.textStyle);
			GUI.Label(this.ResizeGUI(new Rect(100, 400, 600, 50)), new GUIContent(" Tilt to move Left or Right.", this.tiltArrow), this.textStyle);
			GUI.Label(this.ResizeGUI(new Rect(10, 450, 780, 50)), "You can beat and replay each level as many times as you like.", this.textStyle);
			
			// The wide blank button and the smaller back button overlap at the bottom left and do
			// the same thing, so a tap anywhere in the larger area counts as back. The same pair
			// appears on each sub-screen.
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				this.hideAll();
				this.showInstruction = true;
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				this.hideAll();
				this.showInstruction = true;
			}
			
		}
	}
	
	
	public virtual void startButton( object show )
	{
		// Draws START and sets showInfoButton on every pass it runs, so the info button is always
		// drawn next to START.
		if ( System.Convert.ToBoolean(show) ) {
			// LoadLevelAsync returns at once, so this screen keeps drawing while scene 1 loads.
			if(GUI.Button(ResizeGUI(new Rect( 250, 540, 300, 50)),"START",this.buttonStyle))
				Application.LoadLevelAsync(1);
			
			this.showInfoButton = true;
		}
	}
	
	
	/// <summary>
	/// Opens the instruction menu from any screen. It clears this component's flags and, when
	/// present on the same GameObject, calls hideAll on PlayerContollerMovements and LevelScript so
	/// their screens do not draw over the menu.
	/// </summary>
	public virtual void infoButton( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			if(GUI.Button(ResizeGUI(new Rect( 660, 530, 100, 75)),"",this.blankButtonStyle)){
				this.hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null )
					this.GetComponent<PlayerContollerMovements>().hideAll();
				
				if( this.GetComponent<LevelScript>() != null )
					this.GetComponent<LevelScript>().hideAll();
				
				this.showInstruction = true;
				
			}
			
			// Smaller styled button inside the blank area, with the same effect.
			if(GUI.Button(ResizeGUI(new Rect( 700, 550, 50, 25)), "" ,this.infoStyle)){
				this.hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null )
					this.GetComponent<PlayerContollerMovements>().hideAll();
				
				if( this.GetComponent<LevelScript>() != null )
					this.GetComponent<LevelScript>().hideAll();
				
				this.showInstruction = true;
			}
		}
	}
	
	
	/// <summary>
	/// Scrolling privacy text reached from the email screen, and closing it returns there.
	/// privacypolicy shows the same text but returns to the instruction menu.
	/// </summary>
	public virtual void legal( object show )
	{
		if(System.Convert.ToBoolean(show)){
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 30, 600, 70)), this.quadeviaLogo);
			
			// The area's position is scaled, but the scroll view's size uses raw screen pixels. On
			// a 600-tall screen the view is 420 pixels high and as wide as the screen.
			GUILayout.BeginArea(this.ResizeGUI(new Rect(0, 100, 800, 600)));
	
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height - 180));
			GUILayout.Label(this.legalText,this.legalStyle);
			GUILayout.Space(20);
			GUILayout.EndScrollView();
			GUILayout.EndArea();
			
						
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				showLegal = false;
				showEmailScreen = true;
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				showLegal = false;
				showEmailScreen = true;
			}
		}
	}
	
	
	/// <summary>
	/// Hub screen listing the sub-screens. The back controls choose where to return from the
	/// components on the same GameObject. With PlayerContollerMovements, the info button comes back
	/// and any pending win or game-over message is shown again. With LevelScript, its
	/// hideForInfoButton is set. Otherwise START comes back.
	/// </summary>
	public virtual void instructionMenu( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 30, 600, 70)), this.quadeviaLogo);
			
			// Unlike the other entries, this one does not call hideAll, so only the three flags
			// named here change.
			if(GUI.Button(this.ResizeGUI(new Rect( 0, 100 , 800, 50)), "HOW TO PLAY", this.blankButtonStyle)){
				this.showHowToPlay = true;
				this.showInstruction=false;
				this.showStartButton = false;
			}
			if(GUI.Button(this.ResizeGUI(new Rect( 0, 140 , 800, 50)), "PRIVACY POLICY", this.blankButtonStyle)){
				this.hideAll();
				this.showPrivacy = true;
			}


            if (GUI.Button(this.ResizeGUI(new Rect(0, 180, 800, 50)), "CREDITS", this.blankButtonStyle)) {
                this.hideAll();
                this.showCredits = true;
            }
			
			// Email sign up is hidden once a UserId is stored, or when the saved age is the first
			// range label, which is the same string the age screen stores.
			if(!this.isRegistered()  && PlayerPrefs.GetString("UserAge", string.Empty) != "13 or under"){
				if(GUI.Button(this.ResizeGUI(new Rect( 0, 220 , 800, 50)), "EMAIL SIGN UP", this.blankButtonStyle)){
					this.hideAll();
					this.showEmailScreen = true;
				}
				
				
			}
			
			// Opens the list drawn from leaders, which holds whatever the last successful
			// getLeaders response gave.
			if(GUI.Button(this.ResizeGUI(new Rect( 0, 260 , 800, 50)), "LEADERBOARD", this.blankButtonStyle)){
				this.hideAll();
				this.showLeaderBoard = true;
			}
				
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				this.hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null ){
					this.hideAll();
					this.showInfoButton = true;
					if( this.GetComponent<PlayerContollerMovements>().levelWon )
						this.GetComponent<PlayerContollerMovements>().proceedMessageToUser();
					if( this.GetComponent<PlayerContollerMovements>().gameOver )
						this.GetComponent<PlayerContollerMovements>().showGameOver();
				} else if( GetComponent<LevelScript>() != null ){
					this.hideAll();
					this.GetComponent<LevelScript>().hideForInfoButton = true;
				} else  
					this.showStartButton = true;
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				this.hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null ){
					this.hideAll();
					this.showInfoButton = true;
					if( this.GetComponent<PlayerContollerMovements>().levelWon )
						this.GetComponent<PlayerContollerMovements>().proceedMessageToUser();
					if( this.GetComponent<PlayerContollerMovements>().gameOver )
						this.GetComponent<PlayerContollerMovements>().showGameOver();
				} else if( GetComponent<LevelScript>() != null ){
					this.hideAll();
					this.GetComponent<LevelScript>().hideForInfoButton = true;
				} else 
					this.showStartButton = true;
			}
		}
	}
	
	
	public virtual Texture2D getquadeviaLogo() {
		return this.quadeviaLogo;
	}
	
	
	
	/// <summary>
	/// Draws the current leaders rows over a background. The LEADERBOARD button is used only as a
	/// styled heading, and its click result is ignored.
	/// </summary>
	public virtual void leaderBoard( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 30, 600, 70)), this.quadeviaLogo);
			
			
			GUI.Button(this.ResizeGUI(new Rect( 0, 90 , 800, 50)), "LEADERBOARD", this.blankButtonStyle);
			
			GUI.DrawTexture(this.ResizeGUI(new Rect(0, 50, 800,600)),this.leaderBoardBackground);
			GUI.Label(this.ResizeGUI(new Rect(155,560,800,50)), "This is the Leaderboard for the month.\nPlease use our email sign up on the \ninformation tab to be included.", this.leaderStyle);
			
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				this.hideAll();
				
				
				// From the leaderboard, back restores the info button when
				// PlayerContollerMovements is present and shows any win or game-over message
				// again. Otherwise it reopens the instruction menu.
				if( this.GetComponent<PlayerContollerMovements>() != null ){
					
					this.showInfoButton = true;
					
					if( this.GetComponent<PlayerContollerMovements>().levelWon )
						this.GetComponent<PlayerContollerMovements>().proceedMessageToUser();
					if( this.GetComponent<PlayerContollerMovements>().gameOver )
						this.GetComponent<PlayerContollerMovements>().showGameOver();
				} else 
					this.showInstruction = true;
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				this.hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null ){
					
					this.showInfoButton = true;
					
					if( this.GetComponent<PlayerContollerMovements>().levelWon )
						this.GetComponent<PlayerContollerMovements>().proceedMessageToUser();
					if( this.GetComponent<PlayerContollerMovements>().gameOver )
						this.GetComponent<PlayerContollerMovements>().showGameOver();
				} else 
					this.showInstruction = true;
			}
			
			
			// Rows start at design y 200, because a grows by 20 before the first row is drawn.
			// With 20 entries the last row sits at 580.
			int a = 180;
			// leaderStyle is shared, so its color is saved here and restored after the loop.
			// Without that, the alternating colors would carry into the next pass.
			Color styleColor = leaderStyle.normal.textColor;
			foreach(string[] vals in leaders){
				a = a + 20;
				
				// Alternates yellow and white per row. The first row is yellow unless the style's
				// starting color was already yellow.
				if(leaderStyle.normal.textColor == Color.yellow)
					leaderStyle.normal.textColor = Color.white;
				else
					leaderStyle.normal.textColor = Color.yellow;
					
				// The current user's row is drawn green. The alternating color is then put back so
				// the next row still flips from it.
				if(vals[4] == "Y"){
					Color o = leaderStyle.normal.textColor;
					leaderStyle.normal.textColor = Color.green;
					GUI.Label(ResizeGUI(new Rect(50,a,800,50)), vals[0], this.leaderStyle);
					GUI.Label(ResizeGUI(new Rect(250,a,800,50)), vals[1], this.leaderStyle);
					GUI.Label(ResizeGUI(new Rect(450,a,800,50)), vals[2], this.leaderStyle);
					GUI.Label(ResizeGUI(new Rect(610,a,800,50)), vals[3], this.leaderStyle);
					leaderStyle.normal.textColor = o;
				}
				else{
					GUI.Label(ResizeGUI(new Rect(50,a,800,50)), vals[0], this.leaderStyle);
					GUI.Label(ResizeGUI(new Rect(250,a,800,50)), vals[1], this.leaderStyle);
					GUI.Label(ResizeGUI(new Rect(450,a,800,50)), vals[2], this.leaderStyle);
					GUI.Label(ResizeGUI(new Rect(610,a,800,50)), vals[3], this.leaderStyle);
				}
			}
			leaderStyle.normal.textColor = styleColor;
		}
	}
	
	
	/// <summary>
	/// Maps a rect in the 800x600 design space to screen pixels: x and width scale by
	/// Screen.width/800, y and height by Screen.height/600. On a 1600x1200 screen,
	/// Rect(490,530,300,50) becomes Rect(980,1060,600,100). The axes scale separately, so layouts
	/// stretch on screens whose shape is not 4:3.
	/// </summary>
	public virtual Rect ResizeGUI(Rect _rect)
	{
		var FilScreenWidth = _rect.width / 800;
		var rectWidth = FilScreenWidth * Screen.width;
		var FilScreenHeight = _rect.height / 600;
		var rectHeight = FilScreenHeight * Screen.height;
		var rectX = _rect.x / 800 * Screen.width;
		var rectY = _rect.y / 600 * Screen.height;
		return new Rect( rectX,  rectY,  rectWidth, rectHeight );
	}
	
	
	/// <summary>
	/// Moves the object named Instruction to y 0.5. GameObject.Find returns null when no active
	/// object has that name, and the position access then throws.
	/// </summary>
	public virtual void showScreen()
	{
		GameObject go = GameObject.Find("Instruction");
		float yPos = 0.5f;
		Vector3 pos = go.transform.position;
		pos.y = yPos;
		go.transform.position = pos;
	}
	
	/// <summary>
	/// Counterpart of showScreen: parks the same object at y 10.
	/// </summary>
	public virtual void hideScreen()
	{
		
		GameObject go = GameObject.Find("Instruction");
		float yPos = 10;
		Vector3 pos = go.transform.position;
		pos.y = yPos;
		go.transform.position = pos;
	}
	
	
	
	/// <summary>
	/// Entry into registration. It shows the Instruction object and opens the age screen first; the
	/// welcome screen follows only after an age above the first range.
	/// </summary>
	public virtual void forWelcomeScreen()
	{
		this.showScreen();
		this.showStartButton = false;
		this.showInstruction = false;
		this.showAgeVerificationScreen = true;
	}
	
	/// <summary>
	/// Skips registration and goes straight to the START button.
	/// </summary>
	public virtual void forNoWelocmeScreen()
	{
		this.showStartButton = true;
		this.showWelcomeScreen = false;
	}
	
	
	/// <summary>
	/// YES moves on to the email screen. NO THANKS opens the instruction menu when
	/// PlayerContollerMovements is present, and otherwise shows START.
	/// </summary>
	public virtual void welcomeScreen( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 100, 600, 70)), this.quadeviaLogo);
			GUI.Label(ResizeGUI(new Rect(0,20,800,500)) ,"WELCOME TO" , this.headingStyle);
			// allTexts must have run first, because calling ToString on a null field throws.
			GUI.Label(ResizeGUI(new Rect(10,140,780,250)) , this.welcomeText.ToString() ,this.textStyle);
			GUI.Label(ResizeGUI(new Rect(10,80,780,410)) ,this.registerText.ToString(),this.textStyle);
			
			if(GUI.Button(ResizeGUI(new Rect( 20, 530, 300, 50)),"YES",this.yesButtonStyle)){
				showWelcomeScreen=false;
				showEmailScreen = true;
			}
			
			if(GUI.Button(ResizeGUI(new Rect( 490, 530, 300, 50)),"NO THANKS!",this.noThanksButtonStyle)){
				hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null )
					this.showInstruction = true;
				else {
					showWelcomeScreen=false;
					showStartButton = true;
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Collects the email and the privacy agreement. NEXT to the details screen appears only when
	/// the toggle is on and validateEmail passes. PRIVACY POLICY switches to the legal screen,
	/// which returns here.
	/// </summary>
	public virtual void emailScreen( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 80, 10, 620, 65)), this.eclubLogo);
			GUI.Label(ResizeGUI(new Rect(10,80,780,100)) ,this.emailText.ToString(),this.textStyle);
			GUI.Label(ResizeGUI(new Rect(50,200,700,20)), "Email" ,this.labelStyle);
			// TextField returns the edited text, which has to be stored back into the field.
			// Otherwise each pass would redraw the old value and typing would be lost.
			this.email = GUI.TextField(ResizeGUI(new Rect( 50, 215, 700, 30)), this.email ,this.textFieldStyle);
			
			if(GUI.Button(ResizeGUI(new Rect( 250, 370, 300, 50)),"PRIVACY POLICY",this.blankButtonStyle)){
				// move to legal
				this.showEmailScreen = false;
				this.showLegal = true;
				
			}
			
			// Back goes to the instruction menu when either companion component is present, and to
			// START otherwise.
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				this.hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null )
					this.showInstruction = true;
				else if( GetComponent<LevelScript>() != null )
					this.showInstruction = true;
				else {
					showEmailScreen = false;
					showStartButton = true;
				}
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				this.hideAll();
				if( this.GetComponent<PlayerContollerMovements>() != null )
					this.showInstruction = true;
				else if( GetComponent<LevelScript>() != null )
					this.showInstruction = true;
				else {
					showEmailScreen = false;
					showStartButton = true;
				}
			}
			
			
			
			// Checked on every pass, so NEXT disappears again as soon as the address fails
			// validation or the box is unticked.
			if(this.legalAgreed && this.validateEmail()){
				if(GUI.Button(ResizeGUI(new Rect( 270, 530, 300, 50)),"NEXT",this.buttonStyle)){
					showEmailScreen = false;
					showUserDetailsScreen = true;
				}
			}
			
			
			// this is ugly but neccessary because the text toggle style is not resizing.
			Rect ovFill = this.ResizeGUI(new Rect(0,0,50,12));  
			// On an 800x600 screen these give left -50, right -580, and top and bottom -12. The
			// values follow screen size because they come from ResizeGUI.
			Rect ovSize = this.ResizeGUI(new Rect(0,0,580,12));
			GUI.skin.toggle.overflow.left = (int)(0 - ovFill.width);
			GUI.skin.toggle.overflow.right = (int)(0 - ovSize.width);
			GUI.skin.toggle.overflow.top = (int)(0 - ovSize.height);
			GUI.skin.toggle.overflow.bottom = (int)(0 - ovSize.height);
			// The overflow values set just above apply here because GUI.skin is the skin assigned
			// in OnGUI.
			this.legalAgreed = GUI.Toggle(this.ResizeGUI(new Rect(40,300,700,50)), this.legalAgreed, this.legalAgreedText);

					
					
		}
	}
	
	
	/// <summary>
	/// Shows the same legalText as legal, with more space at the end, and closes back to the
	/// instruction menu.
	/// </summary>
	public virtual void privacypolicy( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 30, 600, 70)), this.quadeviaLogo);
			
			
			
			GUILayout.BeginArea(this.ResizeGUI(new Rect(0, 100, 800, 500)));
	
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height - 180));
			GUILayout.Label(legalText,this.legalStyle);
			GUILayout.Space(80);
			GUILayout.EndScrollView();
			GUILayout.EndArea();
			
			
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				this.showPrivacy = false;
				this.showInstruction = true;
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				this.showPrivacy = false;
				this.showInstruction = true;
			}
		}
	}

    /// <summary>
    /// Shows contestRulesText in the shared scroll view. hideAll does not clear showContestRules;
    /// only this screen's back controls do.
    /// </summary>
    public virtual void contestRules(object show) {
        if (System.Convert.ToBoolean(show)) {

            GUI.DrawTexture(ResizeGUI(new Rect(0, 0, 800, 600)), this.blueScreen);
            GUI.DrawTexture(ResizeGUI(new Rect(100, 30, 600, 70)), this.quadeviaLogo);



            GUILayout.BeginArea(this.ResizeGUI(new Rect(0, 100, 800, 500)));

            scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height - 180));
            GUILayout.Label(contestRulesText, this.legalStyle);
            GUILayout.Space(80);
            GUILayout.EndScrollView();
            GUILayout.EndArea();


            if (GUI.Button(this.ResizeGUI(new Rect(20, 535, 200, 60)), "", this.blankButtonStyle)) {
                this.showContestRules = false;
                this.showInstruction = true;
            }

            if (GUI.Button(this.ResizeGUI(new Rect(40, 555, 100, 30)), "", this.backButtonStyle)) {
                this.showContestRules = false;
                this.showInstruction = true;
            }
        }
    }
	/// <summary>
	/// Credits use textStyle rather than legalStyle, and closing returns to the instruction menu.
	/// </summary>
	public virtual void credits( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 30, 600, 70)), this.quadeviaLogo);
			
			
			
			GUILayout.BeginArea(this.ResizeGUI(new Rect(0, 100, 800, 500)));
	
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height - 180));
			GUILayout.Label(creditText,this.textStyle);
			GUILayout.Space(80);
			GUILayout.EndScrollView();
			GUILayout.EndArea();
			
			
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				this.showCredits = false;
				this.showInstruction = true;
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				this.showCredits = false;
				this.showInstruction = true;
			}
		}
	}
	
	
	
	/// <summary>
	/// Clears all eight age flags. ageVerificationScreen calls it before setting back the one it
	/// just found checked.
	/// </summary>
	public virtual void resetAllAgeVars()
	{
		this.ageGroup1 = false;
		this.ageGroup2 = false;
		this.ageGroup3 = false;
		this.ageGroup4 = false;
		this.ageGroup5 = false;
		this.ageGroup6 = false;
		this.ageGroup7 = false;
		this.ageGroup8 = false;
	}
	
	
	/// <summary>
	/// Radio-style age picker. Each toggle found checked clears all flags, sets itself again, and
	/// stores its label as age and under UserAge. The clicked toggle always ends up the only one
	/// set. A later toggle's reset clears an earlier one. When an earlier toggle is clicked, its
	/// reset clears the later one before that one is drawn.
	/// </summary>
	public virtual void ageVerificationScreen( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 30, 600, 70)), this.quadeviaLogo);
			
			GUI.Label(ResizeGUI(new Rect(50,95,700,20)), "Select your age.", this.textStyle);
			
			// this is ugly but neccessary because the text toggle style is not resizing.
			Rect ovFill = this.ResizeGUI(new Rect(0,0,150,12));  
			Rect ovSize = this.ResizeGUI(new Rect(0,0,480,12));
			GUI.skin.toggle.overflow.left = (int)(0 - ovFill.width);
			GUI.skin.toggle.overflow.right = (int)(0 - ovSize.width);
			GUI.skin.toggle.overflow.top = (int)(0 - ovSize.height);
			GUI.skin.toggle.overflow.bottom = (int)(0 - ovSize.height);
			
			// Cleared on every pass and written again only while a toggle is on. Unticking the
			// chosen age therefore empties UserAge and hides NEXT.
			PlayerPrefs.SetString("UserAge",string.Empty);
			
			this.ageGroup1 = GUI.Toggle(this.ResizeGUI(new Rect(40,125,700,50)), this.ageGroup1, list[0]);
			if(this.ageGroup1){
				this.resetAllAgeVars();
				this.ageGroup1 = true;
				this.age = list[0].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			this.ageGroup2 = GUI.Toggle(this.ResizeGUI(new Rect(40,175,700,50)), this.ageGroup2, list[1]);
			if(this.ageGroup2){
				this.resetAllAgeVars();
				this.ageGroup2 = true;
				this.age = list[1].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			this.ageGroup3 = GUI.Toggle(this.ResizeGUI(new Rect(40,225,700,50)), this.ageGroup3, list[2]);
			if(this.ageGroup3){
				this.resetAllAgeVars();
				this.ageGroup3 = true;
				this.age = list[2].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			this.ageGroup4 = GUI.Toggle(this.ResizeGUI(new Rect(40,275,700,50)), this.ageGroup4, list[3]);
			if(this.ageGroup4){
				this.resetAllAgeVars();
				this.ageGroup4 = true;
				this.age = list[3].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			this.ageGroup5 = GUI.Toggle(this.ResizeGUI(new Rect(40,325,700,50)), this.ageGroup5, list[4]);
			if(this.ageGroup5){
				this.resetAllAgeVars();
				this.ageGroup5 = true;
				this.age = list[4].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			this.ageGroup6 = GUI.Toggle(this.ResizeGUI(new Rect(40,375,700,50)), this.ageGroup6, list[5]);
			if(this.ageGroup6){
				this.resetAllAgeVars();
				this.ageGroup6 = true;
				this.age = list[5].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			this.ageGroup7 = GUI.Toggle(this.ResizeGUI(new Rect(40,425,700,50)), this.ageGroup7, list[6]);
			if(this.ageGroup7){
				this.resetAllAgeVars();
				this.ageGroup7 = true;
				this.age = list[6].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			// The label here is a literal, but age still takes list[7].text.
			this.ageGroup8 = GUI.Toggle(this.ResizeGUI(new Rect(40,475,700,50)), this.ageGroup8, "65 or above");
			if(this.ageGroup8){
				this.resetAllAgeVars();
				this.ageGroup8 = true;
				this.age = list[7].text;
				PlayerPrefs.SetString("UserAge",age);
			}
			
			
			
			// NEXT appears only once some age has been stored under UserAge during this pass.
			if(PlayerPrefs.GetString("UserAge",string.Empty) != string.Empty){
				if(GUI.Button(ResizeGUI(new Rect( 270, 530, 300, 50)),"NEXT",this.buttonStyle)){
					
					// The first age range skips the welcome and email screens and goes straight to
					// START.
					if(this.age == "13 or under"){
						this.hideAll();
						showStartButton = true;
					} else {
						this.hideAll();
						this.showWelcomeScreen = true;
					}
				}
			}
			
		}
	}
	
	
	/// <summary>
	/// Only requires a non-empty string containing @. "a@b" passes, "name.example" fails, and "@"
	/// alone passes.
	/// </summary>
	public virtual bool validateEmail(){
		return !string.Equals(this.email, string.Empty) && this.email.Contains("@");
	}
	
	
	/// <summary>
	/// Checks, in order: first name, last name, age, zip and confirmation are present, then that
	/// the confirmation equals email exactly, case included. favLoc and gender are not required.
	/// age is set only by the age screen.
	/// </summary>
	public virtual bool validateDetails(){
		if(string.Equals(this.firstName, string.Empty))
			return false;
		else if(string.Equals(this.lastName, string.Empty))
			return false;
		else if(string.Equals(this.age, string.Empty))
			return false;
		else if(string.Equals(this.zip, string.Empty))
			return false;
		else if(string.Equals(this.confirmEmail, string.Empty))
			return false;
		else if(!string.Equals(this.confirmEmail, this.email))
			return false;
		else
			return true;
	}
	
	
	/// <summary>
	/// Runs through OnGUI's StartCoroutine, so all drawing before the yield happens inside that GUI
	/// pass. After SUBMIT, the code past the yield runs in a later frame and only sets preferences
	/// and flags, so it makes no GUI call.
	/// </summary>
	public virtual IEnumerator userDetailsScreen( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			
			
			// Fills stateCodes once; later passes see a non-zero Count and skip this.
			if(this.stateCodes.Count == 0) {
				
				for(int i = 0; i < stateCodesArray.Length; i++)
					this.stateCodes.Add(stateCodesArray[i]);
			
			}
			
			
			
			
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 80, 10, 620, 65)), this.eclubLogo);
			// userDetailsText is already a string; ToString just returns it.
			GUI.Label(ResizeGUI(new Rect(10,30,780,100)) ,this.userDetailsText.ToString(),this.textStyle);
			
			GUI.Label(ResizeGUI(new Rect(50,135,700,20)),"FIRST NAME" ,this.labelStyle);
			this.firstName = GUI.TextField(ResizeGUI(new Rect( 50, 150, 700, 30)), this.firstName ,this.textFieldStyle);
			
			GUI.Label(ResizeGUI(new Rect(50,190,700,20)),"LAST NAME" ,this.labelStyle);
			this.lastName = GUI.TextField(ResizeGUI(new Rect( 50, 205, 700, 30)), this.lastName ,this.textFieldStyle);
			
			GUI.Label(ResizeGUI(new Rect(50,245,700,20)),"ZIP" ,this.labelStyle);
			this.zip = GUI.TextField(ResizeGUI(new Rect( 50, 260, 700, 30)), this.zip ,this.textFieldStyle);
			
			GUI.Label(ResizeGUI(new Rect(50,300,700,20)),"CONFIRM EMAIL" ,this.labelStyle);
			this.confirmEmail = GUI.TextField(ResizeGUI(new Rect( 50, 315, 700, 30)), this.confirmEmail ,this.textFieldStyle);
						
			if(GUI.Button(this.ResizeGUI(new Rect( 20, 535, 200, 60)),"",this.blankButtonStyle)){
				showUserDetailsScreen = false;
				showEmailScreen = true;
			}
			
			if(GUI.Button(this.ResizeGUI(new Rect( 40, 555, 100, 30)),"",this.backButtonStyle)){
				showUserDetailsScreen = false;
				showEmailScreen = true;
			}
			
			// SUBMIT appears only while validateDetails passes.
			if (this.validateDetails()) 
			{
				if(GUI.Button(ResizeGUI(new Rect( 270, 530, 300, 50)),"SUBMIT",this.buttonStyle)){
				
					// Written before the request is sent, so these values persist even if it
					// fails. UserTotalScore is reset to 0.
					PlayerPrefs.SetString("UserFirstname",this.firstName);
					PlayerPrefs.SetString("UserLastname",this.lastName);
					PlayerPrefs.SetString("UserZip",this.zip);
					PlayerPrefs.SetString("UserFavloc",this.favLoc);
					PlayerPrefs.SetInt("UserTotalScore", 0);
					
					// Each value is escaped so spaces and symbols survive in the query string.
					// brandid is fixed at 1 here, while getLeaders uses Global.BrandId.
					string specificUrl = "user?brandid=1&email=" + WWW.EscapeURL(this.email) + "&firstname=" + WWW.EscapeURL(this.firstName) + "&lastname=" + WWW.EscapeURL(this.lastName) + "&age=" + WWW.EscapeURL(this.age) + "&zip=" + WWW.EscapeURL(this.zip) + "&favloc=" + WWW.EscapeURL(this.favLoc);
					string url =  this.baseUrl + specificUrl;
					Debug.Log(this.baseUrl + "user");
					this.www = new WWW(url);
					
					// Waits for the response in a later frame. The www field holds the latest
					// request, and addUser also yields on it.
					yield return this.www;
					
					
					if (www.error == null) {
						PlayerPrefs.SetString("UserEmail", this.email);
						
						string s = this.www.text;
						json j = json.fromString(s);
						// Takes the id from the first element of the response. An id that is not
						// an integer makes int.Parse throw, which stops the coroutine after
						// UserEmail is saved but before UserId is stored or the screen changes.
						json p = j._get(0);
						string id = p.getString("id");
						// Once UserId is non-zero, isRegistered returns true and the instruction
						// menu stops offering email sign up.
						PlayerPrefs.SetInt("UserId", int.Parse(id));
					}
					
					// move to next screen
					if (this.www.isDone && this.www.error == null && string.Equals(this.confirmEmail, this.email)) {
						this.showUserDetailsScreen = false;
						this.showRegistrationSuccess = true;
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Final registration screen. NEXT clears its flag, starts loading scene 1 asynchronously and
	/// raises loading_on.
	/// </summary>
	public virtual void registrationSuccess( object show )
	{
		if ( System.Convert.ToBoolean(show) ) {
			
			GUI.DrawTexture(ResizeGUI(new Rect( 0, 0, 800, 600)), this.blueScreen);
			GUI.DrawTexture(ResizeGUI(new Rect( 110, 40, 580, 65)), this.eclubLogo);
			
			GUI.DrawTexture(ResizeGUI(new Rect( 100, 110, 600, 70)), this.quadeviaLogo);
			
			GUI.Label(ResizeGUI(new Rect(0,210,800,70)), "SUCCESS!", this.headingStyle);
			GUI.Label(ResizeGUI(new Rect(10,260,780,100)), "<size=30>Thanks for joining! You can look forward to a \nWELCOME message in your inbox shortly.</size>" ,this.blankButtonStyle);
			GUI.Label(ResizeGUI(new Rect(10,390,750,100)), "We respect your privacy and will never rent or sell your information. Must be 13 years or older to join/participate. By providing your email address you are opting-in to receive emails from our company and you may ask to stop receiving emails from us at any time." ,this.textStyle);
			
			if(GUI.Button(ResizeGUI(new Rect( 270, 530, 300, 50)),"NEXT",this.buttonStyle)){
				this.showRegistrationSuccess = false;
				Application.LoadLevelAsync(1);
				loading_on = true;
				if(Application.isLoadingLevel)
					loading_on = true;
			}
		}
	}
	
	
	/// <summary>
	/// Runs once from Start. When no UserId is stored, it reloads the saved fields and, if an email
	/// was saved, sends the same request as SUBMIT to get and store the id.
	/// </summary>
	public virtual IEnumerator confirmUserRegistered()
	{
		if( !isRegistered() ){
			this.firstName = PlayerPrefs.GetString("UserFirstname",firstName);
			this.lastName = PlayerPrefs.GetString("UserLastname",lastName);
			this.age = PlayerPrefs.GetString("UserAge",age);
			this.zip = PlayerPrefs.GetString("UserZip",zip);
			this.favLoc = PlayerPrefs.GetString("UserFavloc",favLoc);
			this.email = PlayerPrefs.GetString("UserEmail",email);
			// Falls back to the email just loaded when UserConfirmEmail is absent. In that case
			// the check below only requires the email to be non-empty.
			this.confirmEmail = PlayerPrefs.GetString("UserConfirmEmail",email);
			
			if(string.Equals(this.confirmEmail, this.email) && !string.Equals(this.email,string.Empty)){
				string specificUrl = "user?brandid=1&email=" + WWW.EscapeURL(this.email) + "&firstname=" + WWW.EscapeURL(this.firstName) + "&lastname=" + WWW.EscapeURL(this.lastName) + "&age=" + WWW.EscapeURL(this.age) + "&zip=" + WWW.EscapeURL(this.zip) + "&favloc=" + WWW.EscapeURL(this.favLoc);
				string url =  this.baseUrl + specificUrl;
				Debug.Log(this.baseUrl + "user");
				this.www2 = new WWW(url);
				
				yield return this.www2;
				
				// On error nothing is stored, so the next start tries again because UserId is
				// still missing.
				if (www2.error == null) {
					Debug.Log(www2.text);
					PlayerPrefs.SetString("UserEmail", this.email);
					
					string s = this.www2.text;
					json j = json.fromString(s);
					json p = j._get(0);
					string id = p.getString("id");
					PlayerPrefs.SetInt("UserId", int.Parse(id));
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// A missing UserId reads as 0, so having no key and having a stored 0 both count as not
	/// registered.
	/// </summary>
	public virtual bool isRegistered() {
		if(PlayerPrefs.GetInt("UserId", 0) == 0)
			return false;
		
		return true;
	}
	
	
	/// <summary>
	/// Waits on whatever request www currently holds. If www is null, the coroutine resumes on the
	/// next frame.
	/// </summary>
	public virtual IEnumerator addUser()
	{
		yield return www;
	}
	
	
	/// <summary>
	/// Fills the display strings. Several use Unity rich text tags for color and size, which render
	/// only in styles with rich text enabled. legalText is shown by both legal and privacypolicy.
	/// </summary>
	public virtual void allTexts() {
		
		this.welcomeText = "Thank you for downloading Quadevia Run™. Quadevia Run™ gives players an opportunity to win free subs for a year. In order to get a chance to <color=yellow> WIN FREE SUBS FOR A YEAR</color> and other offers through Quadevia Run™ you must sign up for our e-club and register your app. Click <color=yellow> YES </color> to confirm your participation. If you decline you have an opportunity to sign up later in the options section.";
		this.registerText = "Register to <color=yellow> WIN FREE SUBS FOR A YEAR</color>";
		this.emailText = "Enter your email address and  confirm that you have read and understood the privacy policy.";
		this.legalAgreedText = "<size=25>I HAVE READ AND AGREED \nTO THE PRIVACY POLICY.</size>";
		this.userDetailsText = "Join our E-Club and enter to win free subs for a year by entering your information below and clicking on Join";
		
		this.legalText = "Quadevia Run™ Application\nPrivacy Statement\n\nQuadevia® (also referred to in this Privacy Statement as “we”, “us” and “our”) is committed to protecting our customers (also referred to in this Privacy Statement as “you” or “your”) privacy and security online. We strive to do everything we can to respect the trust customers have in our brand and our commitment to your privacy is no exception.\n\nPlease carefully read this Privacy Statement so that you will fully understand how your personal information will be treated as you use the Quadevia Run application. This Privacy Statement outlines our information practices. Once you choose to provide us with personally identifiable information (any information by which you can be identified, including, but not limited to, cookies and information obtained from the device that you are using to access the Quadevia Run application), it will be subject to the terms of our Privacy Statement.\n\nBy providing Quadevia with your personal information, you signify that you agree with the terms of our current Privacy Statement as posted here. If you do not agree with any term in this Privacy Statement, please do not provide any personal information. However, if you choose not to provide your personal information as required by the “Quadevia Run™ Contest II” (“Contest”) registration, you will be ineligible to enter the Contest.\n\nWhat kind of personally identifiable information do we collect, and who is collecting it?\n\nQuadevia gathers personal information when voluntarily submitted by you and also certain information from the device you are using to access the Quadevia Run application. If you wish to participate in the Contest, you must supply your email address, first name, last name, age, zip code and state of residence. Additionally, Quadevia gathers score totals in connection with the Contest, which are updated daily. Score totals will be displayed on the “LEADERBOARD” screen and will include the first name, last initial, and state of\nthe corresponding entrant. Furthermore, Quadevia may collect information about the type of device (i.e., smartphone or tablet) and operating system (i.e., Apple® iOS or Android®) on which you are using the Quadevia Run application.\n\nCompanies have been and may be engaged by Quadevia to perform a variety of functions, such as assisting with promotions or providing technical services for the Quadevia Run application. These companies may have access to your personal information, if needed, to perform such functions. However, these companies are only authorized to use such personal information for the\npurpose of performing such functions and improving services. Please be aware that the information collected by these partners is not covered under this Privacy Statement and is also subject to the information practices of such partners. This provision includes, but is not limited to, the Quadevia Run application developer, TalnoNex USA LLC.\n\nHow do we use the information we get, and with whom may it be shared?\n\nQuadevia collects information in order to facilitate the Contest, validate potential Contest prize winners, provide a means for quality control, marketing and business research and development purposes. Quadevia may share personal information within the Quadevia family, including its parent, subsidiaries, and affiliates.\n\nFurther, the information collected through the Quadevia Run application is considered a trade secret of Quadevia. As the owner of such information, we may disclose or sell such information as an asset of the company in conjunction with the sale of our company, our assets or a portion of our assets to a third party.\n\nIn addition to the foregoing, Quadevia reserves the right to use or disclose any of your personal information for any other purpose not listed above when we have your express permission or in special circumstances, such as when we have a good faith belief that such disclosure is necessary to comply with a legal requirement, regulation or legal request, to protect the integrity of the Quadevia Run application, to fulfill your requests, to cooperate in any law enforcement investigation or an investigation on a matter of public safety, or to respond to claims that any files or data violate the rights of third-parties, or protect the rights, property, or personal safety of Quadevia, its users or the public. For example, Quadevia will make such disclosures necessary under the reporting procedures of the Digital Millennium Copyright Act.\n\nChoice/Opt-Out\n\nRegistering for the Contest opts entrants into Quadevia eClub™ that disseminates promotional material. If you are getting promotional email from us and would like to be removed from our list, simply click the link at the bottom of any email you receive to unsubscribe. You can opt into or out of emails from us by logging into your account and updating your preferences. Please note: if you opt out of receiving emails from us, you will no longer be eligible to participate in the Contest.\n\nHow does Quadevia protect your information?\n\nWhen you submit any information or access your account, Quadevia uses a secure server. The secure server software (SSL) encrypts all the information that you provide before it is sent to us. Additionally, we take reasonable measures to prevent unauthorized access to all of your data.\n\nYour Quadevia account is password-protected so that only you have access to this personal information. We recommend that you do not divulge your password to anyone. Quadevia will never ask you for your password in an unsolicited phone call or in an unsolicited e-mail.\n\nUnfortunately, no data transmission can ever be 100% secure. While we try to protect your personal information, we cannot ensure or warrant the security of the personal information that your transmit. You transmit such information at your own risk. Once we receive such information we will use our best efforts to maintain security on our system.\n\nHow do we address the privacy of children?\n\nCompliance with the Children’s Online Privacy Protection Act (COPPA), 16 C.F.R. §§ 312.1–13 Quadevia is committed to protecting the online privacy of children. In compliance with the COPPA, we do NOT collect from children ages 13 and under (“Child”) any personal information, with the exception of cookies, which may be collected in connection with COPPA compliance. In connection with the Quadevia Run application, Quadevia will not collect, use, or disclose a child’s personal information and we do not enable a child to make personal information publicly available. Quadevia will respond to all inquiries from parents concerning our privacy statement and the use of a Child’s information. Inquiries may be emailed to players@game.example. We encourage parents of children under 18 to regularly check and monitor their children's use of e-mail and other activities on line.\n\nWhen do we make changes to our Privacy Statement?\n\nFrom time to time, it may be necessary for Quadevia to change this Privacy Statement. We will notify you of material changes to the Privacy Statement. We also suggest that you periodically review the privacy statement available at players@game.example for updates. Your use of the Quadevia Run application shall confirm your agreement to be bound by the terms of the revised Privacy Statement.\n\nDoes Quadevia allow customers to update or change their personally identifiable information?\n\nUsers of the Quadevia Run application may, at any time, request the personally identifiable information they have provided about themselves and make changes to that information. Users can also request that their account be closed. Furthermore, users can request that Quadevia delete all account information from our databases by writing to members@signup.example. We welcome your questions and comments about privacy. Please send e-mail to members@signup.example, or contact us at:\n\nQuadevia Headquarters\nAttn: Social Media Manager\n100 Example Road\nAnytown, ST 00000\n555-0100 phone\n555-0101 fax\n\n\n\n";
		
		this.creditText = "Avery Stone\nDevelopment, Project Lead\n\nBlake Rivers\nIT & Development, Project Lead\n\nCasey Hollow\nTechnical Director\n\nDana Fields\nMarketing, Digital & Interactive Strategy, Project Lead\n\nEmery Brooks\nCreative & Marketing, Game Designer & Audio, Project Lead\n\nFinley Marsh\nDevelopment, Senior Programmer\n\nGray Holt\nDevelopment, Senior Programmer\n\nHarper Vale\nDevelopment, Technical Advisor\n\nIndigo Lane\nDevelopment, Creative Head\n\n\n\nJordan Pike\nCreative, Game Designer\n\nKendall Shore\nMarketing, Promotion & Support\n\nLogan Reed\nMarketing, Promotion & Support\n\nMorgan Ash\nLegal, Intern\n\nNoel Birch\nCreative, Game Designer\n\nOakley Crane\nMarketing, Support\n\nParker Dell\nMarketing, Vice President of Marketing\n\nQuinn Ellery\nIT, Vice President of Information Technology\n\nRiley Forde\nMarketing, Social Media & Support\n\nSawyer Glen\nMarketing, Support\n\nTaylor Heath\nCreative, Game Designer\n\nUma Ives\nMarketing & Creative, Support\n\nVal Jasper\nLegal, Associate General Counsel\n\nWren Keller\nIT, Web Applications\n\nXan Lowell\nMarketing, Social Media Director & Support\n\nYael Monroe\nCreative, Game Designer\n\nZion North\nMarketing, Promotion & Support\n\nAri Oakes\nCreative, Director of Creative Services\n";
	}
}
