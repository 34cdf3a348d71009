/*
 * Draws a bouncing arrow texture, plus a text hint for one named object, while the tagged Player
 * is within 20 units, and destroys itself when any collider enters its trigger. Positions and
 * sizes use an 800 by 600 reference screen that ResizeGUI scales.
 */
using UnityEngine;
using System;

[Serializable]
public class PopUpWarning : MonoBehaviour
{
	
	
	public Transform othertransform;
	public Texture2D GuiTexture ;
	public Rect arrowRect;
	public int Counter;
	public int xPosition;
	public int yPosition;
	public int initxPosition;
	public int inityPosition;
	
	public bool isHroizontal;
	
	public GameObject player;
	public GameObject myPlayer;
	
	public GUIStyle textStyle;
	// Use this for initialization
	public virtual void Start (){
		othertransform = GameObject.FindWithTag("Player").transform;
		Counter = 1;
		initxPosition = xPosition;
		inityPosition = yPosition; 
	   
		myPlayer = GameObject.Find("Player");
		
		
		arrowRect = ResizeGUI(new Rect(xPosition,yPosition, 150, 100));
		adjustFonts();
	}
	
	public virtual void  adjustFonts (){
		float dpi = Screen.dpi;
		
		textStyle.fontSize = 18;
		
		// Font size scales from 18 by dpi/200 and then by width/600. The second step divides
		// integers, so 37 on a 1000-pixel screen gives 61, and a dpi of 0 gives 0.
		textStyle.fontSize = (int)Mathf.Round(textStyle.fontSize * dpi/200);
		  
		int width = Screen.width; 
		
		textStyle.fontSize = (int)Mathf.Round(textStyle.fontSize * width/600);
		 
		
	}

	public virtual void  OnGUI (){
		if(((StatusBarControl) myPlayer.GetComponent(typeof(StatusBarControl))).paused){
			return;
		}
		if (Vector3.Distance(transform.position, othertransform.position) < 20){
		if(transform.name == "TiltInstructionPlane")
			GUI.Label (ResizeGUI(new Rect(0, 0, 800, 500)), "TILT TO AVOID WATER", textStyle);

		arrowRect = ResizeGUI(new Rect(xPosition,yPosition, 150, 100));
		if (isHroizontal) {
			GUI.DrawTexture(arrowRect,GuiTexture);
			Counter++;
			
			// At Counter 5 the offset gains 10, and at 10 it gains and loses 10. The arrow
			// therefore alternates between its start and start + 10 every five calls.
			if(Counter%5 == 0)
				xPosition += 10;
			if(Counter%10 == 0)
				xPosition -= 10;
	
		}
		else{
			GUI.DrawTexture (arrowRect, GuiTexture);
			Counter++;
			if(Counter%5 == 0)
				yPosition += 10;
			if(Counter%10 == 0)
				yPosition -= 10;
		}
		if(  yPosition > (inityPosition + 30))
			yPosition = inityPosition;
		
		if(xPosition > (initxPosition + 30))
			xPosition = initxPosition;
				}
	}
	
	public virtual void  OnTriggerEnter ( Collider  _object  ){
		
		Destroy(transform.gameObject);
	}
	
	public virtual void  UpDate (){
	}
	
	public virtual Rect  ResizeGUI ( Rect _rect  ){
		// For example, Rect(0,0,800,500) on a 1600 by 1200 screen becomes (0,0,1600,1000).
		float FilWid = (_rect.width / 800);
        float rectWidth = FilWid * Screen.width;
		float FilHei = (_rect.height / 600);
        float rectHeight = FilHei * Screen.height;
		float rectX = (_rect.x / 800) * Screen.width;
		float rectY = (_rect.y / 600) * Screen.height;
		Rect rect = new Rect(rectX , rectY, rectWidth  , rectHeight  );
		return rect;
	}
} // class
