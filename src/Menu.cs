/*
 * Runs the main menu with immediate-mode GUI. OnGUI picks what to draw each frame from the flags
 * ShowLevel, isQuit, showHelp, missionOn and missionOn2 and the static PlayerFire.level_menu.
 * Update lets Escape step back through those screens. Start first makes MusicOn and SoundOn
 * exactly "True" or "False", which every later check compares against. Picking a level sets the
 * static selectedLevel, starts the loading indicator through Load and then loads a scene by build
 * index.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
    /// <summary>
    /// Screen size is read once, when the component is created, so all scaled layout below uses
    /// these stored values. rectTryMe is a square whose side is 25.6% of the screen height, set in
    /// the bottom-left corner; on a screen 800 pixels high it is 204.8 pixels wide at y 595.2.
    /// </summary>
    public Menu()
    {
        this.SW = Screen.width;
        this.SH = Screen.height;
        this.rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        this.istexTryMe = true;
    }

    public virtual void Start()
    {
        this.Camera1.gameObject.SetActive(true);
        this.Camera2.gameObject.SetActive(false);
        // isMenuAds is static and starts true, so loadDisplayAd runs only on the first Start in a
        // run of the app and is skipped when the menu scene loads again.
        if (Menu.isMenuAds)
        {
            this.loadDisplayAd();
            Menu.isMenuAds = false;
        }
        
        // Any stored value other than "False", including a missing key, becomes "True". SoundOn
        // gets the same treatment below, so Update and OnGUI always see one of the two strings.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
        this.LoadMyResources();
    }

    public virtual void Update()
    {
        // Escape toggles the quit dialog unless the help overlay is open. When the level grid or a
        // mission panel is open, the check below also toggles isQuit. The two toggles cancel, so a
        // single Escape returns to the main menu without showing the dialog.
        if (Input.GetKeyDown(KeyCode.Escape) && !this.showHelp)
        {
            this.isQuit = !this.isQuit;
            this.showHelp = false;
        }
        // While the static level_menu flag is set, the level grid is forced on every frame.
        if (PlayerFire.level_menu)
        {
            this.ShowLevel = true;
        }
        if (Input.GetKeyDown(KeyCode.Escape) && this.ShowLevel)
        {
            PlayerFire.level_menu = false;
            this.ShowLevel = false;
            this.isQuit = !this.isQuit;
        }
        // Escape on a mission panel hides it. The grid flags were already cleared above in the
        // same frame, so the main menu shows next.
        if (this.missionOn2 && Input.GetKeyDown(KeyCode.Escape))
        {
            this.missionOn2 = false;
        }
        if (this.missionOn && Input.GetKeyDown(KeyCode.Escape))
        {
            this.missionOn = false;
        }
        // Music plays through this object's AudioSource, so its enabled state follows MusicOn
        // every frame. Button clicks use the same source.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            this.audio.enabled= true;
        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            this.audio.enabled= false;
        }
    }

    public virtual void onModuleFailedEvent()
    {
        this.loadDisplayAd();
    }

    public virtual void loadDisplayAd()
    {
    }

    /// <summary>
    /// Screens are drawn in one pass. The main menu or the quit dialog is drawn when neither grid
    /// flag is set, and the level grid when both are set. Any open mission panel is drawn last.
    /// After a level button clears level_menu while ShowLevel stays true, neither of the first two
    /// cases matches, so only the mission panel shows.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.skin = this.mySkin;
        if (!this.ShowLevel && !PlayerFire.level_menu)
        {
            GUI.DrawTexture(new Rect(0, 0, 1280, 800), this.bgImage);
            GUI.DrawTexture(new Rect(50, 20, 850, 258), this.logo);
            if (!this.isQuit)
            {
                // Button height keeps the 196:61 width-to-height ratio. On a screen 800 pixels
                // high the button is 280 by about 87.1 pixels, placed at 10% of the width and half
                // the height.
                if (GUI.Button(new Rect(this.SW * 0.1f, this.SH * 0.5f, Screen.height * 0.35f, Screen.height * 0.35f * 61 / 196), string.Empty, this.mySkin.customStyles[1]))
                {
                    this.ShowLevel = true;
                    PlayerFire.level_menu = true;
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        this.audio.PlayOneShot(this.buttonClick, 2);
                    }
                }
                if (GUI.Button(new Rect(this.SW * 0.1f, this.SH * 0.7f, Screen.height * 0.35f, Screen.height * 0.35f * 61 / 196), string.Empty, this.mySkin.customStyles[3]))
                {
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio&hl=en");
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        this.audio.PlayOneShot(this.buttonClick, 2);
                    }
                }
                // Only one of the two sound buttons exists per frame, chosen by SoundOn, and both
                // use the same rectangle. Turning sound off plays no click, while turning it on
                // plays the click before saving.
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(this.SW * 0.8f, this.SH * 0.6f, Screen.height * 0.13f, Screen.height * 0.11f), string.Empty, this.mySkin.customStyles[7]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(this.SW * 0.8f, this.SH * 0.6f, Screen.height * 0.13f, Screen.height * 0.11f), string.Empty, this.mySkin.customStyles[8]))
                    {
                        this.audio.PlayOneShot(this.buttonClick, 2);
                        PlayerPrefs.SetString("SoundOn", "True");
                        PlayerPrefs.Save();
                    }
                }
                // The help overlay covers the main menu buttons. Its close button clears showHelp,
                // which lets Escape toggle the quit dialog again.
                if (this.showHelp)
                {
                    GUI.DrawTexture(new Rect(0, 0, this.SW, this.SH), this.screenShot);
                    if (GUI.Button(new Rect(this.SW * 0.00001f, this.SH * 0.001f, this.SH * 0.18f, this.SH * 0.18f), string.Empty, this.mySkin.customStyles[14]))
                    {
                        this.showHelp = false;
                        print("False");
                    }
                }
            }
            else
            {
                // The dialog is 70% of the width, with x at 0.2 × SW / 1.4; for SW 1280 that gives
                // x ≈ 182.9 and width 896.
                GUI.DrawTexture(new Rect((this.SW - this.SW * 0.8f) / 1.4f, this.SH * 0.17f, this.SW * 0.7f, this.SH * 0.6421f), this.texQuit);
                // Both dialog buttons sit at 58% of the height. The first quits the application;
                // the second only clears isQuit.
                if (GUI.Button(new Rect((this.SW / 2.3f - this.SH * 0.17f) / 1.3f, this.SH * 0.3f + this.SH * 0.28f, this.SH * 0.19f, this.SH * 0.11f), string.Empty, this.mySkin.customStyles[5]))
                {
                    Application.Quit();
                }
                if (GUI.Button(new Rect((this.SW / 1.8f - this.SH * 0.17f) / 1.2f + this.SW / 4.2f, this.SH * 0.3f + this.SH * 0.28f, this.SH * 0.19f, this.SH * 0.11f), string.Empty, this.mySkin.customStyles[6]))
                {
                    this.isQuit = false;
                }
            }
        }
        // The grid has twelve slots, each a fixed 133 by 61 pixels at scaled positions. Slot 1 is
        // always playable. Slot 2 needs the "Active_Levell" preference to be 1, and slot 3 needs
        // "Active_Level2" to be 2. The rest use style 10 and do nothing when pressed.
        if (this.ShowLevel && PlayerFire.level_menu)
        {
            // Clearing level_menu hides the grid while ShowLevel stays true, which keeps the main
            // menu hidden and leaves only the mission panel that missionOn opens.
            if (GUI.Button(new Rect(this.SW * 0.05f, this.SH * 0.2f, 133, 61), string.Empty, this.mySkin.customStyles[9]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    this.audio.PlayOneShot(this.buttonClick, 2);
                }
                PlayerFire.level_menu = false;
                this.missionOn = true;
                this.text1.gameObject.SetActive(true);
                print("clicked");
                Menu.selectedLevel = 1;
            }
            if (PlayerPrefs.GetInt("Active_Levell") == 1)
            {
                if (GUI.Button(new Rect(this.SW * 0.27f, this.SH * 0.2f, 133, 61), string.Empty, this.mySkin.customStyles[11]))
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        this.audio.PlayOneShot(this.buttonClick, 2);
                    }
                    PlayerFire.level_menu = false;
                    this.missionOn2 = true;
                    Menu.selectedLevel = 2;
                }
            }
            else
            {
                if (GUI.Button(new Rect(this.SW * 0.27f, this.SH * 0.2f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
                {
                }
            }
            if (PlayerPrefs.GetInt("Active_Level2") == 2)
            {
                // Slot 3 skips the mission panel and loads build index 4 right after starting the
                // loader.
                if (GUI.Button(new Rect(this.SW * 0.49f, this.SH * 0.2f, 133, 61), string.Empty, this.mySkin.customStyles[12]))
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        this.audio.PlayOneShot(this.buttonClick, 2);
                    }
                    PlayerFire.level_menu = false;
                    this.StartCoroutine(this.Load());
                    Menu.selectedLevel = 3;
                    Application.LoadLevel(4);
                }
            }
            else
            {
                if (GUI.Button(new Rect(this.SW * 0.49f, this.SH * 0.2f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
                {
                }
            }
            if (GUI.Button(new Rect(this.SW * 0.71f, this.SH * 0.2f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.27f, this.SH * 0.5f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.49f, this.SH * 0.5f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.71f, this.SH * 0.5f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.05f, this.SH * 0.5f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.27f, this.SH * 0.8f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.49f, this.SH * 0.8f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.71f, this.SH * 0.8f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
            if (GUI.Button(new Rect(this.SW * 0.05f, this.SH * 0.8f, 133, 61), string.Empty, this.mySkin.customStyles[10]))
            {
            }
        }
        // The panel is 70% of the width and 0.6 × SW × 611 / 893 high, centred on screen. For 1280
        // × 800 that is 896 by about 525.5 pixels at y ≈ 137.3.
        if (this.missionOn)
        {
            GUI.DrawTexture(new Rect((this.SW - this.SW * 0.7f) / 2, (this.SH - this.SW * 0.6f * 611 / 893) / 2, this.SW * 0.7f, this.SW * 0.6f * 611 / 893), this.missionTexture);
            // Close sets level_menu again; ShowLevel is still true, so the grid comes back.
            if (GUI.Button(new Rect(this.SW * 0.8f, this.SH * 0.12f, Screen.height * 0.11f, Screen.height * 0.11f), string.Empty, this.mySkin.customStyles[14]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    this.audio.PlayOneShot(this.buttonClick, 2);
                }
                PlayerFire.level_menu = true;
                this.missionOn = false;
            }
            if (GUI.Button(new Rect(this.SW * 0.55f, this.SH * 0.7f, Screen.height * 0.33f, Screen.height * 0.33f * 58 / 319), string.Empty, this.mySkin.customStyles[13]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    this.audio.PlayOneShot(this.buttonClick, 2);
                }
                // As a static, selectedLevel survives the scene load.
                Menu.selectedLevel = 1;
                this.StartCoroutine(this.Load());
                Application.LoadLevel(2);
            }
        }
        // Mission 2 works like mission 1, but loads build index 3 and leaves selectedLevel at the
        // 2 set by the grid button.
        if (this.missionOn2)
        {
            GUI.DrawTexture(new Rect((this.SW - this.SW * 0.7f) / 2, (this.SH - this.SW * 0.6f * 611 / 893) / 2, this.SW * 0.7f, this.SW * 0.6f * 611 / 893), this.missionTexture2);
            if (GUI.Button(new Rect(this.SW * 0.8f, this.SH * 0.12f, Screen.height * 0.11f, Screen.height * 0.11f), string.Empty, this.mySkin.customStyles[14]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    this.audio.PlayOneShot(this.buttonClick, 2);
                }
                PlayerFire.level_menu = true;
                this.missionOn2 = false;
            }
            if (GUI.Button(new Rect(this.SW * 0.55f, this.SH * 0.7f, Screen.height * 0.33f, Screen.height * 0.33f * 58 / 319), string.Empty, this.mySkin.customStyles[13]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    this.audio.PlayOneShot(this.buttonClick, 2);
                }
                this.StartCoroutine(this.Load());
                Application.LoadLevel(3);
            }
        }
    }

    /// <summary>
    /// Each texture is loaded by name from a Resources folder; a name with no matching asset leaves
    /// its field null.
    /// </summary>
    public virtual void LoadMyResources()
    {
        this.mainMenuBtnBG = (Texture2D) Resources.Load("buttonsBg", typeof(Texture2D));
        this.missionBtn = (Texture) Resources.Load("Play_Btn", typeof(Texture));
        this.helpBtn = (Texture) Resources.Load("helpBtn", typeof(Texture));
        this.helpText = (Texture) Resources.Load("HelpScreen", typeof(Texture));
        this.instructionBG = (Texture) Resources.Load("instructionBG", typeof(Texture));
        this.texShare = (Texture) Resources.Load("Share_Btn", typeof(Texture));
        this.texApp = (Texture) Resources.Load("more_apps_btn", typeof(Texture));
        this.texTitle = (Texture) Resources.Load("texTitle", typeof(Texture));
        this.texBG = (Texture) Resources.Load("texBG", typeof(Texture));
        this.texTryMe = (Texture) Resources.Load("texTryMe", typeof(Texture));
    }

    //This Function is used to Show Loader while Level is Loading
    public virtual IEnumerator Load()
    {
        // Load only starts the platform's large activity indicator and yields once; nothing here
        // stops the indicator.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

    Texture2D mainMenuBtnBG;
    Texture missionBtn;
    Texture helpBtn;
    Texture helpText;
    Texture startBtn;
    Texture instructionBG;
    Texture backText;
    public Texture musicOnText;
    public Texture musicOffText;
    Texture texShare;
    Texture texApp;
    public Texture texSoundOn;
    public Texture texSoundOff;
    Texture texTitle;
    Texture texBG;
    public GameObject Camera1;
    public GameObject Camera2;
    public Texture quitDialog;
    public Texture texQuit;
    Texture texTryMe;
    public Texture logo;
    public Texture texMenu;
    public AudioClip buttonClick;
    bool isQuit;
    public GUISkin mySkin;
    float SW;
    float SH;
    Rect rectTryMe;
    bool istexTryMe;
    public GameObject MenuAudio;
    [NonSerialized]
    public static AndroidJavaClass pluginClass;
    [NonSerialized]
    public static AndroidJavaObject jObject;
    public bool ShowLevel;
    [NonSerialized]
    public static int selectedLevel;
    public Texture screenShot;
    public bool showHelp;
    public Texture missionTexture;
    public Texture missionTexture2;
    /// <summary>
    /// missionOn and missionOn2 each open a mission panel; Escape or the panel's close button
    /// clears them.
    /// </summary>
    public bool missionOn;
    public bool missionOn2;
    public GameObject text1;
    [NonSerialized]
    public static bool isMenuAds = true;
    public Texture bgImage;
}
