/*
 * Draws the gameplay touch HUD with Unity's immediate-mode GUI and runs a small state machine held
 * in the static gameState. On each GUI event, OnGUI first asks the weapon script whether the
 * mission is complete and whether health has reached zero. It then dispatches on the state to draw
 * either the weapon buttons or a full-screen paused, failed or accomplished dialog. Start must run
 * before OnGUI because it caches the screen size, the button rectangles, the helicopter rank and
 * every button texture. Progress, currency and several UI flags are written to PlayerPrefs for
 * other code to read.
 */
using UnityEngine;

[System.Serializable]
public class GamePlayGUI : MonoBehaviour
{
    //<summary>
    //Reference to the Helicopter_Script
    //</summary>
    public HelicopterControlScript HelicopterScript;

    //<summary>
    //Reference to the Helicoper_Weapon_Script
    //</summary>
    public Helicopter_Weapon_Script HelicopterWeaponScript;

    //<summary>
    //Width of the screen
    //</summary>
    private float w;

    //<summary>
    //Height of the screen
    //</summary>
    private float h;

    //<summary>
    //Rectangle of the Missile Button
    //</summary>
    private Rect MissileBtnRect;

    //<summary>
    //Rectangle of the DropBomb Button 
    //</summary>
    private Rect DropBombBtnRect;

    //<summary>
    //Style for Forward Btn
    //</summary>
    public GUIStyle ForwardBtnStyle;

    //<summary>
    //Style for Backward Btn
    //</summary>
    public GUIStyle BackwardBtnStyle;

    //<summary>
    //Style for next Btn
    //</summary>
    public GUIStyle NextBtnStyle;

    //<summary>
    //Style for Gun Btn
    //</summary>
    public GUIStyle GunBtnStyle;

    //<summary>
    //Style for Missile Btn
    //</summary>
    public GUIStyle MissileBtnStyle;

    //<summary>
    //Style for Rockets Btn
    //</summary>
    public GUIStyle RocketsBtnStyle;

    //<summary>
    //Style for DropBombs Btn
    //</summary>
    public GUIStyle DropBombsBtnStyle;

    //<summary>
    //Audio Clip for DropBombs Audio
    //</summary>
    public AudioClip TargetLockedClip;

    //<summary>
    //Style for Pause Btn
    //</summary>
    public GUIStyle PauseBtnStyle;

    /// <summary>
    /// Static, so it survives scene reloads; Start sets it back to PLAY every time the scene loads.
    /// </summary>
    [System.NonSerialized]
    public static GameStates gameState = GameStates.PLAY;

    //<summary>
    //Rect of the Dialog_box
    //</summary>
    private Rect DialogBoxRect;

    //<summary>
    //Background Texture of the Dialog_Box
    //</summary>
    private Texture2D DialogBgTex;

    //<summary>
    //Accomplished Texture of the Dialog_Box
    //</summary>
    private Texture2D AccomplishedTex;

    //<summary>
    //Failed Texture of the Dialog_Box
    //</summary>
    private Texture2D FailedTex;

    //<summary>
    //Paused Texture of the Dialog_Box
    //</summary>
    private Texture2D PausedTex;

    //<summary>
    //Style for Restart Btn
    //</summary>
    public GUIStyle RestartBtnStyle;

    //<summary>
    //StyleW for Menu Btn
    //</summary>
    public GUIStyle MenuBtnStyle;

    //<summary>
    //Style for resume Btn
    //</summary>
    public GUIStyle ResumeBtnStyle;

    private Texture2D MissionCompleteTex;

    private Texture2D TapToFinishTex;

    public GUIStyle TransparentStyle;

    /// <summary>
    /// Set by OnGUI once the weapon script reports no targets left; it starts Update's timers and
    /// the tap-to-finish overlay.
    /// </summary>
    private bool MissionCompleted = false;

    /// <summary>
    /// Seconds since completion, used to show the completion banner for the first two seconds only.
    /// </summary>
    private float MissionCmpltTimer = 0f;

    private float TapTimer = 0f;

    private float TapTimerDelay = 0.4f;

    /// <summary>
    /// Selects the extra weapon buttons: 2 adds drop bombs, 3 or 4 add drop bombs and guided
    /// missiles, and any other value adds neither.
    /// </summary>
    private int HelicopterRank;

    /// <summary>
    /// Lets the "finish" flag be written only once after health reaches zero, even though OnGUI
    /// repeats on every GUI event.
    /// </summary>
    private bool ShowAd;

    public bool once;

    public bool oncecomplete;

    public virtual void Start ()
    {
      PlayerPrefs.SetInt("banner", 0);
      // Screen size is read once here and every HUD rectangle is a fraction of it, so a later
      // resolution change is not picked up.
      w = Screen.width;
      h = Screen.height;
      // Reloading the scene from the paused dialog arrives with timeScale at zero, so it is
      // restored here.
      Time.timeScale = 1;
      gameState = GameStates.PLAY;
      ShowAd = false;

      // The rank is looked up by the player helicopter's name and cast to int.
      HelicopterRank = (int)AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter];

      // Both buttons are squares sized from the width only; on 1280x720 the missile button is
      // 128x128 at (985.6, 400) and the bomb button sits one button width to its right at x
      // 1113.6.
      MissileBtnRect = new Rect(w*0.77f, h - w*0.25f, w*0.1f, w*0.1f);
      DropBombBtnRect = new Rect(w*0.87f,h - w*0.25f, w*0.1f, w*0.1f );


      // Each style gets an off texture for normal and an on texture for hover and active, so the
      // button lights while pressed.
      NextBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/next_off");
      NextBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/next_on");
      NextBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/next_on");

      ForwardBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Forward_Off");
      ForwardBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Forward_On");
      ForwardBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Forward_On");

      BackwardBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Backward_Off");
      BackwardBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Backward_On");
      BackwardBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Backward_On");

      GunBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/MachineGun_Off");
      GunBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/MachineGun_On");
      GunBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/MachineGun_On");

      RocketsBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Rockets_Off");
      RocketsBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Rockets_On");
      RocketsBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Rockets_On");

      DropBombsBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/DropBombs_Off");
      DropBombsBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/DropBombs_On");
      DropBombsBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/DropBombs_On");

      MissileBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Missiles_Off");
      MissileBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Missiles_On");
      MissileBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Missiles_On");

      PauseBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Pause_Off");
      PauseBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/Pause_On");
      PauseBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/Pause_On");

      DialogBoxRect = new Rect(w*0.15f, h*0.2f, w*0.7f, h*0.6f) ;
      DialogBgTex = (Texture2D)Resources.Load("GamePlay/dialog_bg");
      AccomplishedTex = (Texture2D)Resources.Load("GamePlay/Accomplished_title");
      FailedTex = (Texture2D)Resources.Load("GamePlay/Failed_title");

      PausedTex = (Texture2D)Resources.Load("GamePlay/Pause_title");

      RestartBtnStyle.normal.background= (Texture2D)Resources.Load("GamePlay/restart_off");
      RestartBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/restart_on");
      RestartBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/restart_on");

      MenuBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/home_off");
      MenuBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/home_on");
      MenuBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/home_on");

      ResumeBtnStyle.normal.background = (Texture2D)Resources.Load("GamePlay/resume_off");
      ResumeBtnStyle.hover.background = (Texture2D)Resources.Load("GamePlay/resume_on");
      ResumeBtnStyle.active.background = (Texture2D)Resources.Load("GamePlay/resume_on");
      MissionCompleteTex = (Texture2D)Resources.Load("GamePlay/MissionComplete");

      TapToFinishTex = (Texture2D)Resources.Load("GamePlay/TapToFinish");

      // The tap-to-finish hit area uses a transparent texture so it catches taps without hiding
      // the prompt drawn beneath it.
      TransparentStyle.normal.background = (Texture2D)Resources.Load("GamePlay/Transparent");
      TransparentStyle.active.background = (Texture2D)Resources.Load("GamePlay/Transparent");
    }

    public virtual void Update ()
    { 
      // Time.deltaTime is scaled, so both timers stand still while timeScale is zero.
      if(MissionCompleted)
      {
        MissionCmpltTimer += Time.deltaTime;
        TapTimer += Time.deltaTime;
      }  
    }

    public virtual void OnGUI()
    {
      // Both sides differ only by TargetObjects.Length, so this holds exactly when TargetObjects
      // is empty.
      if(HelicopterWeaponScript.No_of_Targets == (HelicopterWeaponScript.No_of_Targets - HelicopterWeaponScript.TargetObjects.Length))
      {
        // Raises the saved level only when it is lower than the next scene index; finishing scene
        // 3 with Level 2 stores 4 and also sets the MI24 key, while replaying an earlier scene
        // leaves Level unchanged.
        if(PlayerPrefs.GetInt("Level") < Application.loadedLevel + 1)
        {
          int temp = Application.loadedLevel + 1;
          print(temp);
          PlayerPrefs.SetInt("Level", temp);
          if(Application.loadedLevel == 3)
            PlayerPrefs.SetInt(AppLevelData.MI24_HELI_KEY, 1);

        }
        MissionCompleted = true;
      }

      // Checked before the switch on every GUI event, so zero health forces FAILED and freezes
      // time whatever the current state, paused or completed included.
      if(HelicopterWeaponScript.HealthValue <= 0)
      {
        if(!ShowAd){
          ShowAd = true;
          PlayerPrefs.SetInt("finish", 1);
        }
        Time.timeScale = 0;
        gameState = GameStates.FAILED;
      }

      // PLAY draws the HUD and re-applies timeScale 1, which is how resuming from pause unfreezes
      // time; the other states mute this object's AudioSource and draw their dialog.
      switch(gameState)
      {
        case GameStates.PLAY:
              audio.mute = false;
              Time.timeScale = 1;
              GamePlayButtons();
              break;

       case GameStates.PAUSED:
              audio.mute = true;
              PausedDialog();
              break;

       case GameStates.FAILED:
              audio.mute = true;
              FailedDialog();
              break;

       case GameStates.COMPLETED:
              audio.mute = true;
              AccomplishedDialog();
              break;
        default:
              break;
      }  
    }

    //<summary>
    //GamePlay buttons
    //</summary>
    public virtual void GamePlayButtons()
    { 
      //pause
      if(GUI.Button(new Rect(w*0.94f,h*0.01f,w*0.05f,w*0.0427f),"",PauseBtnStyle))
      { 
    	// Pausing sets the "banner" flag and one more PlayerPrefs flag, then freezes time until
    	// the PLAY branch restores it.
    	PlayerPrefs.SetInt("banner", 1);
        PlayerPrefs.SetInt("heyzap", 1);
        gameState = GameStates.PAUSED;
        Time.timeScale = 0;
        
      }
      if(GUI.RepeatButton(new Rect(w*0.02f,h*0.72f,w*0.15f,h*0.25f),"",ForwardBtnStyle))
      {

      }

      if(GUI.RepeatButton(new Rect(w*0.18f,h*0.8f,w*0.1f,h*0.17f),"",BackwardBtnStyle))
      {
      }

      // Repeat buttons return true on every GUI event while held, so the gun and rockets are fired
      // repeatedly, possibly several times per frame.
      if(GUI.RepeatButton(new Rect(w*0.85f,h*0.78f,w*0.12f,w*0.12f),"" ,GunBtnStyle))
      {HelicopterWeaponScript.FireGun();}

      if(GUI.RepeatButton(new Rect(w*0.73f,h*0.82f,w*0.1f,w*0.1f),"",RocketsBtnStyle))
      {HelicopterWeaponScript.FireRockets();}

      if(HelicopterRank == 2)
      {
        // Inside the group, coordinates are relative to the button's rectangle, so the button
        // fills it from (0,0).
        GUI.BeginGroup(DropBombBtnRect);

        if(GUI.Button(new Rect(0,0,DropBombBtnRect.width, DropBombBtnRect.height),"",DropBombsBtnStyle))
        {
          // Plays the target-locked clip at 70% volume before calling AlliedAttack.
          audio.PlayOneShot(TargetLockedClip, 0.7f);
          HelicopterWeaponScript.AlliedAttack();
        }

        // The remaining count is drawn over the right fifth of the button; for a 128-pixel button
        // the label sits at (102.4, 44.8) with size 25.6x38.4.
        GUI.Label(new Rect(DropBombBtnRect.width*0.8f, DropBombBtnRect.height*0.35f, DropBombBtnRect.width*0.2f, DropBombBtnRect.height*0.3f) , ""+HelicopterWeaponScript.DropBombsCount);

        GUI.EndGroup();
      }
      else if(HelicopterRank == 3 || HelicopterRank == 4)
      {
        GUI.BeginGroup(DropBombBtnRect);

        if(GUI.Button(new Rect(0,0,DropBombBtnRect.width, DropBombBtnRect.height),"",DropBombsBtnStyle))
        {
          audio.PlayOneShot(TargetLockedClip, 0.7f);
          HelicopterWeaponScript.AlliedAttack();
        }

        GUI.Label(new Rect(DropBombBtnRect.width*0.8f, DropBombBtnRect.height*0.35f, DropBombBtnRect.width*0.2f, DropBombBtnRect.height*0.3f) , ""+HelicopterWeaponScript.DropBombsCount);

        GUI.EndGroup();
        // The missile button repeats the bomb-button layout inside MissileBtnRect and shows
        // GuidedMissileCount.
        GUI.BeginGroup(MissileBtnRect);

        if(GUI.Button(new Rect(0,0,MissileBtnRect.width, MissileBtnRect.height),"",MissileBtnStyle))
          HelicopterWeaponScript.FireMissile();

        GUI.Label(new Rect(MissileBtnRect.width*0.8f, MissileBtnRect.height*0.35f, MissileBtnRect.width*0.2f, MissileBtnRect.height*0.3f) , ""+HelicopterWeaponScript.GuidedMissileCount);

        GUI.EndGroup();
      }

      if(MissionCompleted)
      {
        // The banner is centred horizontally: x is 0.5w minus half of its 0.4w width.
        if(MissionCmpltTimer < 2)
          GUI.DrawTexture(new Rect(w*0.5f - w*0.2f, h*0.01f,w*0.4f, w*0.03f), MissionCompleteTex);

        // Blinks the prompt on a 0.8-second cycle: drawn while TapTimer is below 0.4, hidden from
        // 0.4 to 0.8, then TapTimer is reset to zero.
        if(TapTimer < TapTimerDelay)
          GUI.DrawTexture(new Rect(w*0.5f - w*0.1f, h*0.06f,w*0.2f, w*0.02f), TapToFinishTex);
        else
        {if(TapTimer >= 0.8f)
          TapTimer = 0;
        }
        // Tapping the invisible area adds AppLevelData.doller to the saved TotalDoller and
        // switches to COMPLETED; from then on GamePlayButtons is no longer drawn, so this button
        // cannot be pressed again.
        if(GUI.Button(new Rect(w*0.5f - w*0.15f,h*0.04f,w*0.3f, w*0.06f),"",TransparentStyle))
        {
            PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") + AppLevelData.doller);
            gameState = GameStates.COMPLETED;PlayerPrefs.SetInt("finish", 1);
        }
      }
    }

    //<summary>
    //Mission Accomplished Dialog (GUI)
    //<summary>
    public virtual void AccomplishedDialog()
    {
      // The group spans the whole screen, with the title texture stretched over it as the
      // background.
      GUI.BeginGroup(new Rect(0f, 0f, w, h));
      GUI.DrawTexture(new Rect(0f, 0f, w, h),AccomplishedTex);

      if(GUI.Button(new Rect(w*0.8f,h*0.7f,w*0.15f,h*0.06f),"",RestartBtnStyle))
      {
        Application.LoadLevel(Application.loadedLevel);
      }

      if(GUI.Button(new Rect(w*0.8f,h*0.8f,w*0.15f,h*0.06f),"",MenuBtnStyle))
      {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
      }

      // Next goes to the selection menu instead of loading the following scene directly.
      if(GUI.Button(new Rect(w*0.8f,h*0.6f,w*0.15f,h*0.06f),"",NextBtnStyle))
      {
        Time.timeScale = 1;
        Application.LoadLevel("SelectionMenu");
      }
    // oncecomplete is shared with FailedDialog, so the banner and interstitial flags are written
    // only for the first dialog shown after each scene load.
    if(!oncecomplete){
		PlayerPrefs.SetInt("banner", 1);
			PlayerPrefs.SetInt("interstitial", 1);
			oncecomplete = true;
		}
		GUI.EndGroup();
    }

    //<summary>
    //Mission Failed Dialog (GUI)
    //<summary>
    public virtual void FailedDialog()
    {
      GUI.BeginGroup(new Rect(0f, 0f, w, h));
      GUI.DrawTexture(new Rect(0f, 0f, w, h),FailedTex);

      if(GUI.Button(new Rect(w*0.8f,h*0.7f,w*0.15f,h*0.06f),"",RestartBtnStyle))
      {
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
      }

      if(GUI.Button(new Rect(w*0.8f,h*0.8f,w*0.15f,h*0.06f),"",MenuBtnStyle))
      {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
      }
	  if(!oncecomplete){
		PlayerPrefs.SetInt("banner", 1);
			PlayerPrefs.SetInt("interstitial", 1);
			oncecomplete = true;
		}
		GUI.EndGroup();
    }

    /// <summary>
    /// Time stays frozen here; it remains at zero from the pause button until Resume returns to
    /// PLAY or a scene loads.
    /// </summary>
    public virtual void PausedDialog()
    {
      GUI.BeginGroup(new Rect(0f, 0f, w, h));
      GUI.DrawTexture(new Rect(0f, 0f, w, h),PausedTex);

      if(GUI.Button(new Rect(w*0.8f,h*0.6f,w*0.15f,h*0.06f),"",ResumeBtnStyle))
      {
        // Only the state changes here; the PLAY branch of OnGUI sets timeScale back to 1 on the
        // next GUI event.
        gameState = GameStates.PLAY; 
        PlayerPrefs.SetInt("banner", 0);
      }

      if(GUI.Button(new Rect(w*0.8f,h*0.7f,w*0.15f,h*0.06f),"",RestartBtnStyle))
      {
        // timeScale is still zero at this point, and the reloaded scene's Start sets it back to 1.
        Application.LoadLevel(Application.loadedLevel);
      }

      if(GUI.Button(new Rect(w*0.8f,h*0.8f,w*0.15f,h*0.06f),"",MenuBtnStyle))
      {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
      }
      GUI.EndGroup();
    }

}
