/*
 * Draws a status bar with a health meter and score, and a pause button that freezes time and mutes
 * the player's audio. All layout is written for an 800×600 grid and scaled to the real screen by
 * ResizeGUI. Awake stores the full health width, and Update then narrows the static health rect
 * from the health value on the PlayerContollerMovements of the same object.
 */
using UnityEngine;

[System.Serializable]
public class StatusBarControl : MonoBehaviour { 

		public Texture2D  GuiTexture;
		public Texture GGuiTexture1;
		public GUIStyle  TextStyle = new GUIStyle();
		public GUIStyle  PointStyle = new GUIStyle();

		public  int  gamePoint;
		public  float  initialHealthWidth ; 

		public GUIStyle pauseButtonStyle ;

		[System.NonSerialized]
		public  static Rect helthRect ;

		public bool  paused ;

		public GUIStyle pausedGui;

		public bool  showStatusBar = true;

		public GameObject player;

		public virtual void  OnGUI (){
				
				statusBar(showStatusBar);
		
				// The paused overlay appears only while the game is not over; otherwise the pause
				// button is offered only while the level is neither won nor lost.
				if ( paused &&  !gameObject.GetComponent<PlayerContollerMovements>().gameOver) {
					
					// Clicking anywhere in this wide band resumes the game by restoring timeScale
					// to 1 and unmuting the player.
					if (GUI.Button(ResizeGUI(  new Rect( 0 ,200,800,200) ) ,  string.Empty , pausedGui)) {
						paused = false ;
						Time.timeScale =  1;
						player.audio.mute = false;
					}
					
	        	} else if ( !  gameObject.GetComponent<PlayerContollerMovements>().levelWon &&  !gameObject.GetComponent<PlayerContollerMovements>().gameOver && GUI.Button(ResizeGUI(new Rect(635, 530 ,100,46) ),  string.Empty , pauseButtonStyle)) {
					
					// A timeScale of 0 stops physics and every other update that depends on time.
					paused = true ;
					Time.timeScale = 0;
					player.audio.mute = true;
				}
		}

		public virtual void  statusBar ( object show   ){
				
				if ((bool)show) { // show status bar
				
					  GUI.DrawTexture( ResizeGUI( new Rect( 20 ,20,755,30 )) , GGuiTexture1 );
						// helthRect is already in screen pixels, so it is drawn without ResizeGUI.
						GUI.DrawTexture( helthRect , GuiTexture);
						GUI.Label(this.ResizeGUI (new Rect(600, 12,120,40) ) ,  gamePoint.ToString() , PointStyle );
				}
		}
				
		public virtual void  Awake (){
				// helthRect is static, so every instance shares it and each Awake overwrites it.
				helthRect  = this.ResizeGUI(new Rect(51, 25 ,178,14));
				initialHealthWidth = StatusBarControl.helthRect.width;
				
		}

		public virtual Rect  ResizeGUI ( Rect  _rect   ){

			// Example: Rect(635, 530, 100, 46) on a 1600×1200 screen becomes (1270, 1060, 200,
			// 92).
			float rectWidth = _rect.width / 800 ;
			float newWidth = rectWidth * Screen.width;
			float rectHeight = (_rect.height / 600) ;
			float newHeight = rectHeight * Screen.height;
			float rectX = (_rect.x / 800) * Screen.width;
			float rectY = (_rect.y / 600) * Screen.height;

			return new Rect(rectX, rectY, newWidth, newHeight);
	}		

		public virtual void  Start (){
	
				TextStyle.normal.textColor = Color.green;
				TextStyle.fontSize = 12;
 	   		TextStyle.alignment =  TextAnchor.MiddleCenter ;
				TextStyle.fontStyle = (  FontStyle.Bold );
				PointStyle.normal.textColor = Color.yellow;
				PointStyle.fontSize = 12;
				// Example: a base size of 12 at 400 dpi gives 24, and on a 1200-pixel-wide screen
				// that becomes 48.
				var dpi =  Screen.dpi;
				     //Adjusting font size to be more or less the same on all devices
				PointStyle.fontSize = (int)Mathf.Round(PointStyle.fontSize * dpi / 200);
				    //Adjusting font size to be proportional to the screen resolution
				PointStyle.fontSize = (int)Mathf.Round(PointStyle.fontSize * Screen.width / 600);
				PointStyle.fontStyle = (  FontStyle.Bold );
				// The player is looked up by name so that pausing can mute its audio.
				player  = GameObject.Find("PlayerParent");
				PointStyle.alignment =  TextAnchor.MiddleCenter ;
		} 
		

		public virtual void  Update (){
				this.adjustHealthStatus();
		} 
	

		public virtual void  adjustHealthStatus (){
				 
				// Below 100 health, the width scales linearly: with a full width of 200, health 75
				// gives 200 - 2 × 25 = 150. At 100 or above, the width is left unchanged.
				if( gameObject.GetComponent<PlayerContollerMovements>().health < 100 )
						helthRect.width =  initialHealthWidth - ( initialHealthWidth/100 )*(  100- gameObject.GetComponent<PlayerContollerMovements>().health );
				
		}

}
