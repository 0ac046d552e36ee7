/*
 * Draws a mission-selection screen of eight labelled tiles in two rows of four inside a framed,
 * titled panel, plus a back button to MainMenu. OnGUI opens a group at menuRect and calls
 * DrawLevelButton once per level with fractional positions. Each call reads the saved "Level"
 * value to decide whether the tile is a clickable button or a locked image with a lock icon.
 */
using UnityEngine;
[System.Serializable]
public class SelectionMenuScript1 : MonoBehaviour {
	 public GUITexture BackgroundGUITex;

	 Texture2D TitleTex;
	 Texture2D FrameTex;
	  Texture2D LevelActiveTex;
	  Texture2D  LockTex;
	 public Texture2D[] LevelTexArr;

	
	 public GUIStyle LevelBtnsGUIStyle;
	public GUIStyle BackBtnGUIStyle;
	public GUIStyle TextGUIStyle;

	
	bool DrawHover;
	 Vector2 TouchPos;
	
	Texture2D LoadingTex;
	
	float w;
	float h;
	
	 Rect menuRect;
	 Rect TitleRect;
	 Rect FrameRect;
	
	bool showLoading;
	
	public virtual void Start(){
		 w = Screen.width; 
		 h = Screen.height;	
		
		  showLoading = false;
		
		BackgroundGUITex.pixelInset = new Rect(0,0,w,h);
		
		// The panel is 0.9 of the width and 0.8 of the height, centred: its top is 0.5h - 0.4h =
		// 0.1h.
		menuRect = new Rect(w*0.05f,h*0.5f - h*0.40f,w*0.9f,h*0.8f);
		TitleRect = new Rect(0,0,menuRect.width,menuRect.width*0.048f);
		FrameRect = new Rect(0,menuRect.height*0.1f,menuRect.width,menuRect.width*0.6f);
		
		//Load textures
		TitleTex = (Texture2D)Resources.Load("SelectionMenu/TitleFrame");
		FrameTex = (Texture2D)Resources.Load("SelectionMenu/dialog");
		LevelActiveTex = (Texture2D)Resources.Load("SelectionMenu/hover");
		
		LockTex = (Texture2D)Resources.Load("SelectionMenu/lock");
		
		//Load textures
		BackBtnGUIStyle.normal.background = (Texture2D)Resources.Load ("SelectionMenu/back_off");
		BackBtnGUIStyle.hover.background = (Texture2D)Resources.Load ("SelectionMenu/back_on");
		BackBtnGUIStyle.active.background = (Texture2D)Resources.Load ("SelectionMenu/back_on");
		
		
		LoadingTex = (Texture2D)Resources.Load ("SelectionMenu/Loading");
	}
	
	
	public virtual void OnGUI(){
		
		if (Input.GetMouseButton(0)) {
			
			DrawHover= true;
	        // Subtracting menuRect's origin after flipping y puts TouchPos in the same
	        // group-relative space as LevelRect, so the Contains tests below need no conversion.
	        TouchPos = new Vector2(Input.mousePosition.x - menuRect.x, h - Input.mousePosition.y - menuRect.y);
		}else DrawHover = false;
		
		
		if (GUI.Button(new Rect(w*0.01f,w*0.01f,w*0.1f,w*0.038f), string.Empty , BackBtnGUIStyle))
			Application.LoadLevel("MainMenu");
		
		GUI.BeginGroup(menuRect);
				
		GUI.DrawTexture(TitleRect, TitleTex);
		GUI.DrawTexture(FrameRect, FrameTex);
		
		
		DrawLevelButton(1,0.045f,0.23f);
		DrawLevelButton(2,0.28f,0.23f);
		DrawLevelButton(3,0.515f,0.23f);
		DrawLevelButton(4,0.75f,0.23f);
		DrawLevelButton(5,0.045f,0.60f);
		DrawLevelButton(6,0.28f,0.60f);
		DrawLevelButton(7,0.515f,0.60f);
		DrawLevelButton(8,0.75f,0.60f);
		
		
		GUI.EndGroup();
		
		if(showLoading)
				 GUI.DrawTexture(new Rect(w*0.69f,h-h*0.06f,w*0.27f,h*0.03f),LoadingTex);
	}
	
	
	public virtual void DrawLevelButton(int level,float x,float y){
		
		
		// The tile is 0.21 by 0.15 of the panel width, placed at fractions x and y of the panel;
		// level is 1-based and indexes LevelTexArr at level-1.
		Rect LevelRect = new Rect(x*menuRect.width,y*menuRect.height,menuRect.width*0.21f,menuRect.width*0.15f);
		bool LevelLocked = false;
		
		// The default of 1 keeps level 1 unlocked when no progress is saved; a saved Level of 3
		// unlocks levels 1 to 3.
		if(PlayerPrefs.GetInt("Level",1)>=(level))
			LevelLocked=false;
		else LevelLocked=true;

		
		//set fontsize
		TextGUIStyle.fontSize  = AppLevelData.GetFontSize(32);
		
		
		if(!LevelLocked){
			//set texture for button
			LevelBtnsGUIStyle.normal.background = LevelTexArr[level-1];
			
			if(GUI.Button(LevelRect,"",LevelBtnsGUIStyle))
			{
				//start level
				showLoading = true;
				Application.LoadLevel(level);
			}
			
			// The active overlay is drawn only while the mouse is held over the tile; loading
			// itself waits for GUI.Button to report a click.
			if(DrawHover && LevelRect.Contains(TouchPos)){
				//draw hover
				GUI.DrawTexture(LevelRect,LevelActiveTex);
				
				
			}
		
			
			GUI.BeginGroup(LevelRect);
			
			//level name
			GUI.Label(new Rect(LevelRect.width*0.13f,LevelRect.height*0.8f,LevelRect.width,LevelRect.height*0.2f),"Mission - "+level,TextGUIStyle);
			
			
			GUI.EndGroup();
		}else{
			
			LevelBtnsGUIStyle.normal.background = LevelTexArr[level-1];
			GUI.DrawTexture(LevelRect, LevelTexArr[level-1]);
			
			
			
			
			if(DrawHover && LevelRect.Contains(TouchPos)){
				//draw hover
				GUI.DrawTexture(LevelRect,LevelActiveTex);
				
				
			}
		
			GUI.BeginGroup(LevelRect);
			
			
			GUI.Label(new Rect(LevelRect.width*0.13f,LevelRect.height*0.8f,LevelRect.width,LevelRect.height*0.2f),"Mission - "+level,TextGUIStyle);
			
			
			GUI.EndGroup();

			// The lock icon is a square 0.08 of the panel width, offset by (0.063, 0.05) from the
			// tile's fractions: for level 5 at x 0.045 it starts at 0.108 of the panel width.
			GUI.DrawTexture(new Rect((x+0.063f)*menuRect.width,(y+0.05f)*menuRect.height,menuRect.width*0.08f,menuRect.width*0.08f),LockTex);
			
		}
		
	}
}
