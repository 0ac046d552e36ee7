/*
 * Runs a menu scene with Unity's immediate-mode GUI. Start seeds first-run PlayerPrefs, records
 * which of five aircraft are locked in LockedArray, loads textures and fills the text table. OnGUI
 * then draws one of three screens, chosen by showMainMenu and showExit. The main menu's arrows
 * move count through unlocked aircraft only. The store moves through all five, shows icons and
 * stats for the one at count, and unlocks it for dollars, coins or a share. count, LockedArray and
 * the active flags of Arr_Helicopters are shared by all screens, and Update switches on the
 * aircraft at count every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// Both are read once in Start, so every rect built from w and h scales with the screen as it
    /// was then.
    /// </summary>
    private int w;            //screen width
    private int h;            //screen height

    /// <summary>
    /// Main menu button rects, built in Start and read through .rect each frame; the four wide ones
    /// are 0.15w each and 0.15w apart, so they touch edge to edge from 0.20w to 0.80w.
    /// </summary>
    private LTRect PlayBtnRect, StoreBtnRect, ShareBtnRect, MoreBtnRect, SoundBtnRect;
    private Rect palyRect, storeRect, shareRect, moreRect;

    /// <summary>
    /// Each Check flag picks the On or Off texture drawn under its button; Start and the store's
    /// Back button set all four to false.
    /// </summary>
    private bool ShareCheck;
    private Texture2D ShareOff, ShareOn;

    private bool storeCheck;
    private Texture2D storeOff, storeOn;

    private bool playCheck;
    private Texture2D playOff, playOn;

    private bool moreCheck;
    private Texture2D moreOff, moreOn;

    /// <summary>
    /// Its font size is set once in Start; both screens use it for the currency labels.
    /// </summary>
    public GUIStyle TextStyle;

    public GUIStyle PlayGUIStyle;
    public GUIStyle StoreGUIStyle;
    public GUIStyle MoreGUIStyle;
    public GUIStyle ShareGUIStyle;
    public GUIStyle SoundGUIStyle;
    public GUIStyle NextGUIStyle,PrevGUIStyle;

    public AudioClip ClickSound;
    /// <summary>
    /// Together these pick the screen in OnGUI: the main menu when showMainMenu is true, the exit
    /// dialog when only showExit is true, and the store when both are false.
    /// </summary>
    bool showMainMenu, showExit;

    float Timer;
    float Timer_Delay = 1f;

    AppLevelData AppLDATA;

    bool animated;
    bool SoundOn = true;
    public GUIStyle BackBtnGUIStyle;
    public GUIStyle TextGUIStyle;
    Texture2D MissilesTex, RocketsTex, GunTex, DropBombsTex, BigMissileTex,DetailsBgTex, newback;
    /// <summary>
    /// Rows are indexed by count, one per aircraft; columns hold the name, the description, the top
    /// speed/range/weight values and the length/engine values, all filled by HelicoterDetails.
    /// </summary>
    public string[,] HelicopterDesc = new string[5, 4];
    Rect DialogBoxRect;
    Texture2D DialogBgTex;

    Texture2D ExitTex;

    public GUIStyle YesBtnStyle, NoBtnStyle;

    /// <summary>
    /// Index of the aircraft on show, used both in Arr_Helicopters and as the row of
    /// HelicopterDesc; it is reset to 0 on entering and on leaving the store.
    /// </summary>
    int count = 0;
    /// <summary>
    /// Start reads indices 0 to 4 and the store code assumes five entries; each object's name
    /// doubles as its PlayerPrefs unlock key.
    /// </summary>
    public GameObject[] Arr_Helicopters;
    /// <summary>
    /// Holds boxed int indices of locked aircraft; islocked tests membership, and unlocking removes
    /// an index so the main menu arrows can stop on it.
    /// </summary>
    public ArrayList LockedArray;
    public GUIStyle LockedTex, ShareToUnLockedTex;

    public bool once;

	// Use this for initialization
    void Start()
    {
        // Time.timeScale is global and survives a scene load, so it is set back to normal speed
        // here whatever an earlier scene left it at.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("banner", 1);
        w = Screen.width;
        h = Screen.height;

        AppLDATA = AppLevelData.GetInstance();

        LockedArray = new ArrayList();

        showMainMenu = true;
        showExit = false;
        count = 0;


        TextStyle.fontSize = AppLevelData.GetFontSize(34);

        // GetInt returns 0 for a key that was never set, so this block runs only on a first launch
        // or after prefs are cleared. It seeds level 1, marks the first aircraft owned and the
        // other four locked, and sets both currencies to zero.
        if (PlayerPrefs.GetInt("FirstStart")==0)
        {
            PlayerPrefs.SetInt("Level", 1);

            PlayerPrefs.SetInt("Gunship", 1);
            PlayerPrefs.SetInt("BlackHawk", 0);
            PlayerPrefs.SetInt("Mi24", 0);
            PlayerPrefs.SetInt("Tiger", 0);
            PlayerPrefs.SetInt("F16", 0);
            PlayerPrefs.SetInt("FirstStart", 1);
            PlayerPrefs.SetInt("TotalDoller", 0);
            PlayerPrefs.SetInt("TotalCoins", 0);
            PlayerPrefs.Save();

        }

        // An aircraft is locked when the pref named after its GameObject is 0; since a missing key
        // reads 0, a name with no matching key counts as locked. With the first-run values and
        // matching names, LockedArray becomes {1, 2, 3, 4}.
        for (var i = 0; i < 5; i++)
        {
            if (PlayerPrefs.GetInt(Arr_Helicopters[i].name) == 0)
                LockedArray.Add(i);
        }

        // Only the aircraft at count (0 here) stays active; Update switches that one on every
        // frame.
        for (int i = 0; i < Arr_Helicopters.Length; i++)
        {
            if (i != count) Arr_Helicopters[i].SetActive(false);
        }

        // Stores the name of the shown aircraft in the static AppLevelData.PlayerHelicopter; the
        // main menu arrow handlers and the store's Back button rewrite it.
        AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;

        // Textures must be loaded before the first OnGUI, and HelicopterDesc must be filled before
        // StoreUI reads it.
        PositionsAndTextureLoaded();
        HelicoterDetails();

        // At 1920×1080 each of the four row buttons is 288×81 px at y≈986, near the bottom edge;
        // the sound button is a 192×108 box near the top left.
        ShareBtnRect = new LTRect(w * 0.50f, h * 0.913f, w * 0.15f, h * 0.075f);
        StoreBtnRect = new LTRect(w * 0.35f, h * 0.913f, w * 0.15f, h * 0.075f);
        MoreBtnRect = new LTRect(w * 0.65f, h * 0.913f, w * 0.15f, h * 0.075f);
        PlayBtnRect = new LTRect(w * 0.20f, h * 0.913f, w * 0.15f, h * 0.075f);
        SoundBtnRect = new LTRect(w * 0.025f, h * 0.1f, w * 0.1f, h * 0.1f);

        ShareCheck = false;
        storeCheck = false;
        playCheck = false;
        moreCheck = false;

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so after a handler changes count, the new aircraft appears on the next
        // frame even where that handler only deactivated the others, as the store arrows do.
        Arr_Helicopters[count].SetActive(true);
        // Escape, which Unity also reports for the Android back key, opens the exit dialog from
        // either screen; clearing showMainMenu makes OnGUI take the exit branch.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            showMainMenu = false;
            showExit = true;
        }
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame for layout and input events, and the screen is
        // chosen afresh from the two flags on each call.
        if (showMainMenu)
            MainMenu();
        else if (!showMainMenu && showExit)
            ExitDialog();
        else
            StoreUI();
    }

    public void MainMenu()
    {
        //texts to show in the main menu like doller coins etc

        GUI.Label(new Rect(w * 0.72f, h * 0.1f, w * 0.2f, h * 0.2f), "Total Dollars $" + PlayerPrefs.GetInt("TotalDoller"), TextStyle);
        GUI.Label(new Rect(w * 0.72f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), TextStyle);

        // These textures are drawn first, and the GUI.Buttons drawn later in the same rects are
        // layered on top, because IMGUI paints in call order.
        if (!ShareCheck)
            GUI.DrawTexture(ShareBtnRect.rect, ShareOff);
        else
            GUI.DrawTexture(ShareBtnRect.rect, ShareOn);


        if (!storeCheck)
            GUI.DrawTexture(StoreBtnRect.rect, storeOff);
        else
            GUI.DrawTexture(StoreBtnRect.rect, storeOn);


        if (!playCheck)
        {
            GUI.DrawTexture(PlayBtnRect.rect, playOff);
            // A strip across the bottom from 0.87h to 1.02h, a little wider than the screen on
            // both sides. It is drawn after the share and store textures and so covers them, while
            // the buttons drawn further down still appear above it.
            GUI.DrawTexture(new Rect(w * -0.030f, h * 0.87f, w * 1.066f, h * 0.15f), newback);
        }
        
        else
            GUI.DrawTexture(PlayBtnRect.rect, playOn);


        if (!moreCheck)
            GUI.DrawTexture(MoreBtnRect.rect, moreOff);
        else
            GUI.DrawTexture(MoreBtnRect.rect, moreOn);
       
        if (!animated)
            animated = true;



        // Play loads the next scene by name; AppLevelData.PlayerHelicopter already holds the
        // aircraft picked with the arrows.
        if (GUI.Button(PlayBtnRect.rect, string.Empty, PlayGUIStyle))
        {
            audio.PlayOneShot(ClickSound);
            Application.LoadLevel("SelectionMenu");
        }

        // Opens the store at the first aircraft: the current one is hidden and count goes to 0.
        // With showExit false, OnGUI then switches to StoreUI.
        if (GUI.Button(StoreBtnRect.rect, string.Empty, StoreGUIStyle))
        {
            audio.PlayOneShot(ClickSound);
            Arr_Helicopters[count].SetActive(false);
            count = 0;
            showMainMenu = false;
        }

        // Sharing from the main menu unlocks index 3 outright: the pref is set and 3 is removed
        // from LockedArray. ArrayList.Remove compares by value and does nothing if 3 is already
        // gone.
        if (GUI.Button(ShareBtnRect.rect, string.Empty, ShareGUIStyle))
        {
            audio.PlayOneShot(ClickSound);
            SocialNetworks.ShareURL("Gunship Surgical Strike", "https://play.google.com/store/apps/details?id=com.example.gunship.battle.strike");
            
            
            PlayerPrefs.SetInt("Tiger", 1);
            PlayerPrefs.Save();
            LockedArray.Remove(3);
        }

        if (GUI.Button(MoreBtnRect.rect, string.Empty, MoreGUIStyle))
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }

        // The click sound is started before AudioListener.pause is set, and pausing the listener
        // silences all audio in the scene; the button's background texture swaps to show the new
        // state.
        if (GUI.Button(SoundBtnRect.rect, string.Empty, SoundGUIStyle))
        {
            audio.PlayOneShot(ClickSound);
            if (SoundOn == true)
            {
                SoundOn = false;
                AudioListener.pause = true;
                SoundGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/sound_off");

            }
            else
            {
                SoundOn = true;
                AudioListener.pause = false;
                SoundGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/sound_on");
            }
        }
        // The Prev arrow is hidden at index 0.
        if (count != 0)
        {
            if (GUI.Button(new Rect(Screen.width * 0.050f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, PrevGUIStyle))
            {
                if (count > 0)
                    count--;
                else
                    count = Arr_Helicopters.Length;

                // Steps down past locked indices, wrapping to 4. For example, with {1, 2} locked
                // and count 3, Prev gives 2, then 1, then stops at 0.
                while (islocked(count))
                {
                     if (count > 0)
                         count--;
                     else
                         count = 4;
                }
                // Unlike the store arrows, this loop also activates the new aircraft, so it shows
                // in the same frame.
                for (var i = 0; i < Arr_Helicopters.Length; i++)
                {
                    if (i != count) Arr_Helicopters[i].SetActive(false);
                    else
                        Arr_Helicopters[i].SetActive(true);
                }

                AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;


                
            }
        }
        // The Next arrow is hidden on the last reachable slot, counted as unlocked count minus
        // one, when no unlocked index lies above it. With five aircraft and two locked, it
        // disappears at count 2 unless 3 or 4 is unlocked; otherwise Next wraps back to 0.
        int last = Arr_Helicopters.Length - 1;
        while (islocked(last)) last--;
        if (count != Arr_Helicopters.Length - LockedArray.Count - 1 || count < last)
        {
            if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, NextGUIStyle))
            {
                // Steps up with a wrap to 0, then skips locked indices; with {1, 2} locked, Next
                // from 0 goes to 1, then 2, and stops at 3.
                if (count < 4)
                    count++;
                else
                    count = 0;

                while (islocked(count))
                {
                        if (count < 4)
                            count++;
                        else
                            count = 0;

                }

                for (var i = 0; i < Arr_Helicopters.Length; i++)
                {
                    if (i != count) Arr_Helicopters[i].SetActive(false);
                    else
                        Arr_Helicopters[i].SetActive(true);
                }

                AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
            }
        }
    }

    public void StoreUI()
    {
        // Only the currency the shown aircraft is priced in is displayed: dollars for indices 1
        // and 2, coins for 4, and none for 0 and 3.
        if(count == 1|| count ==2)
        GUI.Label(new Rect(w * 0.72f, h * 0.1f, w * 0.2f, h * 0.2f), "Total Dollars $" + PlayerPrefs.GetInt("TotalDoller"), TextStyle);
        else if (count == 4)
            GUI.Label(new Rect(w * 0.72f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), TextStyle);
        // The rank is looked up by the shown aircraft's name. object.Equals compares boxed values,
        // so this matches only if the stored rank is an int equal to 1. Ranks 1, 2, 3 and 4 or 5
        // draw 2, 3, 4 and 5 weapon icons; any other value draws none.
        if (object.Equals(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 1))
        {
            GUI.DrawTexture(new Rect(w * 0.71f, h * 0.75f, w * 0.1f, h * 0.15f), RocketsTex);
            GUI.DrawTexture(new Rect(w * 0.82f, h * 0.75f, w * 0.1f, h * 0.15f), GunTex);
        }
        else if (object.Equals(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 2))
        {
            GUI.DrawTexture(new Rect(w * 0.655f, h * 0.75f, w * 0.1f, h * 0.15f), DropBombsTex);
            GUI.DrawTexture(new Rect(w * 0.765f, h * 0.75f, w * 0.1f, h * 0.15f), RocketsTex);
            GUI.DrawTexture(new Rect(w * 0.875f, h * 0.75f, w * 0.1f, h * 0.15f), GunTex);
        }
        else if (object.Equals(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 3))
        {
            // Rank 3 adds a missile icon on a row above the other three, which move down to 0.83h.
            GUI.DrawTexture(new Rect(w * 0.765f, h * 0.7f, w * 0.1f, h * 0.15f), MissilesTex);
            GUI.DrawTexture(new Rect(w * 0.655f, h * 0.83f, w * 0.1f, h * 0.15f), DropBombsTex);
            GUI.DrawTexture(new Rect(w * 0.765f, h * 0.83f, w * 0.1f, h * 0.15f), RocketsTex);
            GUI.DrawTexture(new Rect(w * 0.875f, h * 0.83f, w * 0.1f, h * 0.15f), GunTex);
        }
        else if (object.Equals(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 4) || object.Equals(AppLevelData.HelicoptersRank[Arr_Helicopters[count].name], 5))
        {
            GUI.DrawTexture(new Rect(w * 0.71f, h * 0.7f, w * 0.1f, h * 0.15f), MissilesTex);
            GUI.DrawTexture(new Rect(w * 0.82f, h * 0.7f, w * 0.1f, h * 0.15f), BigMissileTex);
            GUI.DrawTexture(new Rect(w * 0.655f, h * 0.83f, w * 0.1f, h * 0.15f), DropBombsTex);
            GUI.DrawTexture(new Rect(w * 0.765f, h * 0.83f, w * 0.1f, h * 0.15f), RocketsTex);
            GUI.DrawTexture(new Rect(w * 0.875f, h * 0.83f, w * 0.1f, h * 0.15f), GunTex);
        }

       



        // The height is tied to the width (0.075w × 0.86), so the button keeps its shape on any
        // screen; at 1920 wide it is 144×≈124 px.
        if (GUI.Button(new Rect(w * 0.025f, h * 0.1f, w * 0.075f, w * 0.075f * 0.86f), string.Empty, BackBtnGUIStyle))
        {
            // Leaving the store resets count to 0 and PlayerHelicopter to that aircraft, whatever
            // was browsed; Update reactivates index 0 on the next frame.
            showMainMenu = true;
            Arr_Helicopters[count].SetActive(false);
            count = 0;
            AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
            ShareCheck = false;
            storeCheck = false;
            playCheck = false;
            moreCheck = false;

        }
        Rect DetailsRect = new Rect(w * 0.02f, h * 0.73f, w * 0.62f, h * 0.25f);

        // Inside the group, rects are relative to DetailsRect, so the fractions below are of the
        // panel's size, not the screen's.
        GUI.BeginGroup(DetailsRect);
        GUI.DrawTexture(new Rect(0, 0, DetailsRect.width, DetailsRect.height), DetailsBgTex);
        // TextGUIStyle is shared by every label here, so size and colour are set before each label
        // that needs them; the last values set stay on the style into the next OnGUI call.
        TextGUIStyle.fontSize = AppLevelData.GetFontSize(33);

        TextGUIStyle.normal.textColor = new Color(0.03f, 0.74f, 0.01f, 1f);

        GUI.Label(new Rect(DetailsRect.width * 0.01f, DetailsRect.height * 0.07f, DetailsRect.width, DetailsRect.height), HelicopterDesc[count, 0], TextGUIStyle);
        
       
        TextGUIStyle.fontSize = AppLevelData.GetFontSize(42);

        TextGUIStyle.normal.textColor = Color.black;

        GUI.Label(new Rect(DetailsRect.width * 0.02f, DetailsRect.height * 0.21f, DetailsRect.width * 0.45f, DetailsRect.height), HelicopterDesc[count, 1], TextGUIStyle);


        TextGUIStyle.normal.textColor = new Color(0.03f, 0.7f, 0.01f, 1f);

        // The newlines line up with those in HelicopterDesc columns 2 and 3, which are drawn at
        // the same height to the right, so each value sits beside its label.
        GUI.Label(new Rect(DetailsRect.width * 0.02f, DetailsRect.height * 0.5f, DetailsRect.width, DetailsRect.height), "Top Speed: \nRange: \nWeight: ", TextGUIStyle);
        GUI.Label(new Rect(DetailsRect.width * 0.51f, DetailsRect.height * 0.5f, DetailsRect.width, DetailsRect.height), "Length: \nEngine: \n", TextGUIStyle);
        TextGUIStyle.normal.textColor = Color.black;

        GUI.Label(new Rect(DetailsRect.width * 0.25f, DetailsRect.height * 0.5f, DetailsRect.width, DetailsRect.height), HelicopterDesc[count, 2], TextGUIStyle);
        GUI.Label(new Rect(DetailsRect.width * 0.73f, DetailsRect.height * 0.5f, DetailsRect.width, DetailsRect.height), HelicopterDesc[count, 3], TextGUIStyle);

        // Price rows appear only while the shown aircraft's pref is still 0, that is, while it is
        // locked.
        if (PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1)
        {
            TextGUIStyle.fontStyle = FontStyle.Bold;
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            TextGUIStyle.normal.textColor = new Color(0.9f, 0.07f, 0.2f);
            GUI.Label(new Rect(DetailsRect.width * 0.51f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "Price: ", TextGUIStyle);
            TextGUIStyle.normal.textColor = new Color(0.9f, 0.07f, 0.2f);
            GUI.Label(new Rect(DetailsRect.width * 0.73f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "$500", TextGUIStyle);
        }
        if (PlayerPrefs.GetInt("Mi24") == 0 && count == 2)
        {
            TextGUIStyle.fontStyle = FontStyle.Bold;
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            TextGUIStyle.normal.textColor = new Color(0.9f, 0.07f, 0.2f);
            GUI.Label(new Rect(DetailsRect.width * 0.51f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "Price: ", TextGUIStyle);
            TextGUIStyle.normal.textColor = new Color(0.9f, 0.07f, 0.2f);
            GUI.Label(new Rect(DetailsRect.width * 0.73f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "$1000", TextGUIStyle);
        }
        if (PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
        {
            TextGUIStyle.fontStyle = FontStyle.Bold;
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            TextGUIStyle.normal.textColor = new Color(0.9f, 0.07f, 0.2f);
            GUI.Label(new Rect(DetailsRect.width * 0.51f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "Price: ", TextGUIStyle);
            GUI.Button(new Rect(DetailsRect.width * 0.73f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "Share ", TextGUIStyle);
        }
        if (PlayerPrefs.GetInt("F16") == 0 && count == 4)
        {
            TextGUIStyle.fontStyle = FontStyle.Bold;
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(26);
            TextGUIStyle.normal.textColor = new Color(0.9f, 0.07f, 0.2f);
            GUI.Label(new Rect(DetailsRect.width * 0.51f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "Price: ", TextGUIStyle);
            TextGUIStyle.normal.textColor = new Color(0.9f, 0.07f, 0.2f);
            GUI.Label(new Rect(DetailsRect.width * 0.73f, DetailsRect.height * 0.75f, DetailsRect.width, DetailsRect.height), "1000 Coins", TextGUIStyle);
        }
        GUI.EndGroup();




        // The large lock button over the aircraft appears only for a locked index; count selects
        // at most one branch of this else-if chain.
        if (PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1)
        {
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, LockedTex))
            {
                // For example, with 700 dollars, a click at index 1 leaves 200, sets the pref to 1
                // and removes 1 from LockedArray, so the main menu arrows can now stop there. With
                // less than 500, the click changes nothing.
                if (PlayerPrefs.GetInt("TotalDoller") >= 500)
                {
                    PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") - 500);
                    PlayerPrefs.SetInt("BlackHawk", 1);
                    PlayerPrefs.Save();
                    LockedArray.RemoveAt(LockedArray.IndexOf(count));
                }
            }
        }
        else if(PlayerPrefs.GetInt("Mi24") == 0 && count == 2)
        {
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, LockedTex))
            {
                if (PlayerPrefs.GetInt("TotalDoller") >= 1000)
                {
                    PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") - 1000);
                    PlayerPrefs.SetInt("Mi24", 1);
                    PlayerPrefs.Save();
                    LockedArray.RemoveAt(LockedArray.IndexOf(count));
                }
            }
        }
        else if (PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
        {
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, LockedTex))
            {
                // Unlike the other three, this unlock needs no currency: the click shares the link
                // and unlocks at once.
                SocialNetworks.ShareURL("Gunship Surgical Strike", "https://play.google.com/store/apps/details?id=com.example.gunship.battle.strike");
                PlayerPrefs.SetInt("Tiger", 1);
                PlayerPrefs.Save();
                LockedArray.RemoveAt(LockedArray.IndexOf(count));
            }
        }
        else if (PlayerPrefs.GetInt("F16") == 0 && count == 4)
        {
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.18f, Screen.height * 0.26f), string.Empty, LockedTex))
            {
                if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
                {
                    PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
                    PlayerPrefs.SetInt("F16", 1);
                    PlayerPrefs.Save();
                    LockedArray.RemoveAt(LockedArray.IndexOf(count));
                }
            }
        }




        // The store arrows step one index at a time without wrapping and also visit locked
        // aircraft, so those can be bought. They only switch off the other aircraft, leaving
        // Update to switch on the new one, and PlayerHelicopter stays unchanged until Back.
        if (count != 0)
        {
            if (GUI.Button(new Rect(Screen.width * 0.050f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, PrevGUIStyle))
            {
                if (count > 0)
                    count--;

                for (var i = 0; i < Arr_Helicopters.Length; i++)
                {
                    if (i != count) Arr_Helicopters[i].SetActive(false);
                   
                }
            }
        }
        // Next is hidden at the last index, so count never passes Length - 1.
        if (count != Arr_Helicopters.Length - 1)
        {
            if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.2f), string.Empty, NextGUIStyle))
            {
                if (count < 4)
                    count++;

                for (var i = 0; i < Arr_Helicopters.Length; i++)
                {
                    if (i != count) Arr_Helicopters[i].SetActive(false);
                    
                }
            }
        }
    }


    public void ExitDialog()
    {
        // The group spans the whole screen, so the rects inside stay in screen coordinates.
        GUI.BeginGroup(new Rect(0, 0, w, h));
        GUI.DrawTexture(new Rect(0, 0, w, h), ExitTex);
        // Application.Quit has no effect in the editor; on a device it closes the app.
        if (GUI.Button(new Rect(w * 0.40f, h * 0.6f, w * 0.06f, h * 0.06f), string.Empty, YesBtnStyle))
            Application.Quit();


        // No returns to the main menu and leaves count as it was.
        if (GUI.Button(new Rect(w * 0.60f, h * 0.6f, w * 0.06f, h * 0.06f), string.Empty, NoBtnStyle))
        {
            showMainMenu = true;
            showExit = false;
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Every texture is loaded with Resources.Load by its path under a Resources folder. A missing
    /// asset gives null and the cast keeps it null, leaving that field or style background empty.
    /// Most styles get an _off image for normal and an _on image for hover and active, so a button
    /// lights up while pressed.
    /// </summary>
    public void PositionsAndTextureLoaded()
    {
        //Here I am Getting All Background Textures From Resources Folder
        PlayGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/play_off");
        StoreGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/store_off");
        MoreGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/more_off");
        ShareGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/share_off");
        // Sound always starts with the on image, matching the initial true value of SoundOn.
        SoundGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/sound_on");
        NextGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Next_off");
        NextGUIStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Next_on");
        NextGUIStyle.active.background= (Texture2D)Resources.Load("MainMenu/Next_on");
        PrevGUIStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Prev_off");
        PrevGUIStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Prev_on");
        PrevGUIStyle.active.background = (Texture2D)Resources.Load("MainMenu/Prev_on");

        ShareOff = (Texture2D)Resources.Load("MainMenu/share_off");
        ShareOn = (Texture2D)Resources.Load("MainMenu/share_on");

        storeOff = (Texture2D)Resources.Load("MainMenu/store_off");
        storeOn = (Texture2D)Resources.Load("MainMenu/store_on");

        playOff = (Texture2D)Resources.Load("MainMenu/play_off");
        playOn = (Texture2D)Resources.Load("MainMenu/play_on");

        moreOff = (Texture2D)Resources.Load("MainMenu/more_off");
        moreOn = (Texture2D)Resources.Load("MainMenu/more_on");

        PlayGUIStyle.active.background = (Texture2D)Resources.Load("MainMenu/play_on");
        StoreGUIStyle.active.background = (Texture2D)Resources.Load("MainMenu/store_on");
        MoreGUIStyle.active.background = (Texture2D)Resources.Load("MainMenu/more_on");
        ShareGUIStyle.active.background = (Texture2D)Resources.Load("MainMenu/share_on");
		newback = (Texture2D)Resources.Load("MainMenu/new-backg");

        BackBtnGUIStyle.normal.background = (Texture2D)Resources.Load("SelectionMenu/back_off");
        BackBtnGUIStyle.hover.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        BackBtnGUIStyle.active.background = (Texture2D)Resources.Load("SelectionMenu/back_on");

        MissilesTex = (Texture2D)Resources.Load("StoreMenu/Missils_icon");
        RocketsTex = (Texture2D)Resources.Load("StoreMenu/BigGun_Icons");
        GunTex = (Texture2D)Resources.Load("StoreMenu/Gun_Icon");
        DropBombsTex = (Texture2D)Resources.Load("StoreMenu/DropBombs_icon");
        BigMissileTex = (Texture2D)Resources.Load("StoreMenu/Big_Missile_Icon");
        DetailsBgTex = (Texture2D)Resources.Load("StoreMenu/store_dialog");
        LockedTex.normal.background = (Texture2D)Resources.Load("StoreMenu/Locklarge");
        ShareToUnLockedTex.normal.background = (Texture2D)Resources.Load("StoreMenu/ShareToUnlock");
        
        // Centres a 0.7w × 0.35w box on the screen; both sizes come from the width, so at
        // 1920×1080 it is 1344×672 at (288, 204).
        DialogBoxRect = new Rect(w * 0.5f - w * 0.35f, h * 0.5f - w * 0.175f, w * 0.7f, w * 0.35f);
        DialogBgTex = (Texture2D)Resources.Load("GamePlay/dialog_bg");

        ExitTex = (Texture2D)Resources.Load("MainMenu/Exit_title");

        YesBtnStyle.normal.background = (Texture2D)Resources.Load("MainMenu/tick_off");
        YesBtnStyle.hover.background = (Texture2D)Resources.Load("MainMenu/tick_on");
        YesBtnStyle.active.background = (Texture2D)Resources.Load("MainMenu/tick_on");

        NoBtnStyle.normal.background = (Texture2D)Resources.Load("MainMenu/cross_off");
        NoBtnStyle.hover.background = (Texture2D)Resources.Load("MainMenu/cross_on");
        NoBtnStyle.active.background = (Texture2D)Resources.Load("MainMenu/cross_on");


    }

    /// <summary>
    /// Fills HelicopterDesc row by row in the order of Arr_Helicopters. The newline counts in
    /// columns 2 and 3 must match the three-line and two-line label blocks that StoreUI draws
    /// beside them.
    /// </summary>
    public void HelicoterDetails()
    {
        HelicopterDesc[0, 0] = "Apache";//; Helicopter Name
        HelicopterDesc[0, 1] = "Apache is a four-blade, twin-engine attack helicopter with tailwheel-type \nlanding gear arrangement.";//Description
        HelicopterDesc[0, 2] = "293 km/h \n2220 km \n4,218 kg";//Misc Stats 1
        HelicopterDesc[0, 3] = "18 \nTurboshaft";//Misc Stats 2

      

        HelicopterDesc[1, 0] = "Black Hawk";//; Helicopter Name
        HelicopterDesc[1, 1] = "The Sikorsky UH-60 Black Hawk is a four-bladed,twin-engine, medium-lift \nutility helicopter.";//Description
        HelicopterDesc[1, 2] = "294 km/h \n2,220 km \n4,819 kg";//Misc Stats 1
        HelicopterDesc[1, 3] = "19.76 m\nT700";//Misc Stats 2

      

        HelicopterDesc[2, 0] = "Mi-24";//; Helicopter Name
        HelicopterDesc[2, 1] = "The Mi-24 is a large helicopter gunship, attack helicopter and low-capacity\ntroop transport.";//Description
        HelicopterDesc[2, 2] = "332 km/h \n450 km \n8,500 kg";//Misc Stats 1
        HelicopterDesc[2, 3] = "17\nLHTEC T800";//Misc Stats 2

     
        HelicopterDesc[3, 0] = "Tiger";//; Helicopter Name
        HelicopterDesc[3, 1] = "The Eurocopter Tiger is four-bladed, twin-engined attack helicopter which\nfirst entered service in 2003. In Germany it's known as Tiger.";//Description
        HelicopterDesc[3, 2] = "290 km/h \n800 km \n3060 kg";//Misc Stats 1
        HelicopterDesc[3, 3] = "16 m \nMTR-390";//Misc Stats 2

  
        HelicopterDesc[4, 0] = "F-16";//; Helicopter Name
        HelicopterDesc[4, 1] = "F-16 Fighting Falcon is a single-engine multirole fighter aircraft \noriginally developed by General Dynamics.";//Description
        HelicopterDesc[4, 2] = "2175 km/h \n4220 km \n8570 kg";//Misc Stats 1
        HelicopterDesc[4, 3] = "15 m \nF110-GE-100";//Misc Stats 2
    }


    /// <summary>
    /// ArrayList.Contains uses Equals, so a boxed index matches by value; both main menu arrow
    /// handlers loop on this until it returns false.
    /// </summary>
    public bool islocked(int index)
    {
        return LockedArray.Contains(index);
    }
}
