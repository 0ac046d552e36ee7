/*
 * Draws a level-selection screen: a framed panel of eight mission buttons in two rows of four, and
 * a back button to the MainMenu scene. Start caches the screen size, lays out rectangles and gives
 * each button style unlocked or locked art from the saved "Level" value. OnGUI reads that value
 * again on each event, so only buttons below it can be clicked. A click loads that button's scene,
 * after which a loading strip is drawn.
 */
using UnityEngine;
[System.Serializable]
public class SelectionMenuScript : MonoBehaviour {
	 public GUITexture BackgroundGUITex;

	 Texture2D TitleTex;
	 Texture2D FrameTex;
	  Texture2D LevelActiveTex;
	  Texture2D  LockTex;
	 public Texture2D[] LevelTexArr;
	public  Texture2D []LevelHoverTexArr;
	public  Texture2D []LevelLockTexArr;
	
	public  GUIStyle LevelBtnsGUIStyle;
	public GUIStyle BackBtnGUIStyle;
	public GUIStyle TextGUIStyle;
	public GUIStyle[] BtnTexture;

	
	bool DrawHover;
	 Vector2 TouchPos;
	
	Texture2D LoadingTex;
	
	float w;
	float h;
	
	 Rect menuRect;
	 Rect TitleRect;
	 Rect FrameRect;
	
	bool showLoading;
	
	public Rect[] BtnRects;
	public Rect[] LockRects;
	
	public virtual void Start(){
		
		
		
		// Writes 1 under the "banner" key each time this screen starts; this class never reads it.
		PlayerPrefs.SetInt("banner",1);
		 w = Screen.width; 
		 h = Screen.height;	
		
		  showLoading = false;
		
		BackgroundGUITex.pixelInset = new Rect(0,0,w,h);
		
		// On a 1000x600 screen the panel spans x 100..900 and y 15..575: its top is 0.55 of the
		// height minus 0.315 of the width, and its height is 0.7 of its width.
		menuRect = new Rect(w*0.1f,h*0.55f - w*0.3150f,w*0.8f,w*0.8f*0.7f);
		TitleRect = new Rect(0,0,menuRect.width,menuRect.width*0.048f);
		FrameRect = new Rect(0,menuRect.height*0.1f,menuRect.width,menuRect.width*0.6f);
		
		//Load textures
		TitleTex = (Texture2D)Resources.Load("SelectionMenu/mission-strip");
		FrameTex = (Texture2D)Resources.Load("SelectionMenu/dialog");
		LevelActiveTex = (Texture2D)Resources.Load("SelectionMenu/hover");
		
		LockTex = (Texture2D)Resources.Load("SelectionMenu/lock");
		
		//Load textures
		BackBtnGUIStyle.normal.background = (Texture2D)Resources.Load ("SelectionMenu/back_off");
		BackBtnGUIStyle.hover.background = (Texture2D)Resources.Load ("SelectionMenu/back_on");
		BackBtnGUIStyle.active.background = (Texture2D)Resources.Load ("SelectionMenu/back_on");
		
		
		LoadingTex = (Texture2D)Resources.Load ("SelectionMenu/Loading");
		
		//Button rects
		 BtnRects = new Rect[8];
			
			// Screen-space boxes, four per row at 0.31 and 0.61 of the height, each column shifted
			// by the 0.1w panel margin; DrawLevelButton tests the screen-space TouchPos against
			// them.
			BtnRects[0] = new Rect(w*0.036f + w*0.1f, h*0.31f,w*0.15f,w*0.15f*0.85f);
			BtnRects[1] = new Rect(w*0.281f + w*0.1f, h*0.31f,w*0.15f,w*0.15f*0.85f);
			BtnRects[2] = new Rect(w*0.526f + w*0.1f, h*0.31f,w*0.15f,w*0.15f*0.85f);
			BtnRects[3] = new Rect(w*0.77f + w*0.1f, h*0.31f,w*0.15f,w*0.15f*0.85f);
			BtnRects[4] = new Rect(w*0.036f + w*0.1f, h*0.61f,w*0.15f,w*0.15f*0.85f);
			BtnRects[5] = new Rect(w*0.281f + w*0.1f, h*0.61f,w*0.15f,w*0.15f*0.85f);
			BtnRects[6] = new Rect(w*0.526f + w*0.1f, h*0.61f,w*0.15f,w*0.15f*0.85f);
			BtnRects[7] = new Rect(w*0.77f + w*0.1f, h*0.61f,w*0.15f,w*0.15f*0.85f);
				
				//lock Rects
			LockRects = new Rect[8];
			
			LockRects[0] = new Rect(w*(0.09f),h*(0.29f),w*(0.06f),h*(0.12f));
			LockRects[1] = new Rect(w*(0.33f),h*(0.29f),w*(0.06f),h*(0.12f));
			LockRects[2] = new Rect(w*(0.52f),h*(0.29f),w*(0.06f),h*(0.12f));
			LockRects[3] = new Rect(w*(0.75f),h*(0.29f),w*(0.06f),h*(0.12f));
			LockRects[4] = new Rect(w*(0.09f),h*(0.55f),w*(0.06f),h*(0.12f));
			LockRects[5] = new Rect(w*(0.33f),h*(0.55f),w*(0.06f),h*(0.12f));
			LockRects[6] = new Rect(w*(0.52f),h*(0.55f),w*(0.06f),h*(0.12f));
			LockRects[7] = new Rect(w*(0.75f),h*(0.55f),w*(0.06f),h*(0.12f));
				
		//level set textures
		for(int i=0;i<8;i++){
			// Button i is level i+1: a saved Level of 3 gives buttons 0..2 normal art and 3..7
			// locked art, and a missing key reads as 0, which locks all eight.
			if(i+1<=PlayerPrefs.GetInt("Level"))
				BtnTexture[i].normal.background = LevelTexArr[i];
			else
				BtnTexture[i].normal.background = LevelLockTexArr[i];
			// Hover art is set for every button, but locked buttons are drawn by DrawTexture in
			// OnGUI, which uses only the normal background.
			BtnTexture[i].hover.background = LevelHoverTexArr[i];
			
		}
	}
	
	
	public virtual void OnGUI(){
		
		if (Input.GetMouseButton(0)) {
			
			DrawHover= true;
	        // Unity's mouse position counts y from the bottom, while GUI counts it from the top,
	        // so y is flipped; the point stays in screen coordinates, as BtnRects are.
	        TouchPos = new Vector2(Input.mousePosition.x, h - Input.mousePosition.y);
		}else DrawHover = false;
		
		
		if (GUI.Button(new Rect(w*0.025f,h*0.1f,w*0.075f,w*0.075f*0.7f), string.Empty , BackBtnGUIStyle))
			Application.LoadLevel("MainMenu");
		
		
		//draw level buttons
		
		float x = 0.03f;
		// x and y are fractions of Screen.width; because drawing happens inside the menuRect
		// group, the resulting positions are relative to the panel's corner.
		float y = 0.20f;
		
		int level = PlayerPrefs.GetInt("Level");
		
		
		
		GUI.BeginGroup(menuRect);
				
		GUI.DrawTexture(FrameRect, FrameTex);
				for(int i=0;i<8;i++){
					// i < level is the same condition as i+1 <= Level in Start, so the clickable
					// buttons are exactly those given unlocked art.
					if(i<level){
						
						if(GUI.Button(new  Rect(Screen.width*x,Screen.width*y,Screen.width*0.15f,Screen.width*0.1f*0.5f),  string.Empty , BtnTexture[i]))
						{
							// The flag is set before loading build index i+1, so the strip below
							// is drawn later in this same pass.
							showLoading = true;
							Application.LoadLevel(i+1);
						}
					}
							
					else 
						 GUI.DrawTexture(new  Rect(Screen.width*x,Screen.width*y,Screen.width*0.15f,Screen.width*0.1f*0.5f), BtnTexture[i].normal.background);

					x+=0.195f;
					// After the fourth button x resets and y drops by 0.15, so button 4 starts at
					// (0.03, 0.35) of the width.
					if(i==3){
						y+=0.15f;
						x = 0.03f;
					}
				}
		
		GUI.EndGroup();
		
		if(showLoading)
				 GUI.DrawTexture(new Rect(w*0.69f,h-h*0.06f,w*0.27f,h*0.03f),LoadingTex);
	}
	
	
	/// <summary>
	/// level is 1-based and indexes the arrays at level-1; the tile is locked when the saved Level
	/// is below it.
	/// </summary>
	public virtual void DrawLevelButton(int level,float x,float y){
		
		
		Rect LevelRect = new Rect(x*menuRect.width,y*menuRect.height,menuRect.width*0.2f,menuRect.width*0.2f*0.85f);
		bool LevelLocked = false;
		
		if(PlayerPrefs.GetInt("Level")>=(level))
			LevelLocked=false;
		else LevelLocked=true;

		
		//set fontsize
		TextGUIStyle.fontSize  = AppLevelData.GetFontSize(32);
		
		
		if(!LevelLocked){
			//set texture for button
			LevelBtnsGUIStyle.normal.background = LevelTexArr[level-1];
			
			 GUI.DrawTexture(LevelRect, LevelTexArr[level-1]);
			
			// Pressing, not releasing, starts the level: any event with the button held over this
			// level's BtnRects box draws the hover art and loads scene index level.
			if(DrawHover && BtnRects[level-1].Contains(TouchPos)){
				//draw hover
				GUI.DrawTexture(LevelRect,LevelHoverTexArr[level-1]);
				
				//start level
				showLoading = true;
				Application.LoadLevel(level);
			}
		
			
			 GUI.BeginGroup(LevelRect);
			GUI.EndGroup();
		}else{
			
			LevelBtnsGUIStyle.normal.background = LevelLockTexArr[level-1];
			GUI.DrawTexture(LevelRect, LevelLockTexArr[level-1]);
			
			
			
			
			if(DrawHover && BtnRects[level-1].Contains(TouchPos)){
				//draw hover
				GUI.DrawTexture(LevelRect,LevelLockTexArr[level-1]);
			}
		
			GUI.BeginGroup(LevelRect);
			
			
			GUI.EndGroup();

			
		}
		
	}
}
