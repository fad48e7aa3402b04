/*
 * Runs the player's weapons, hit handling, stage progression and immediate-mode GUI from a single
 * MonoBehaviour. OnGUI draws the HUD. Through DrawGamePlayGUI it turns touches on the fire area
 * into CameraJerk coroutines, which spend ammunition, play gun animations and call checkHit.
 * checkHit raycasts from the screen centre, stores the result in the shared hit field and passes
 * control to the Hit* handlers, which score kills. ReloadWeapon refills magazines from reserve
 * counters and sets the timeReload lockout that gun fire, scoping and weapon switching check.
 * Update advances through the level array as each stage empties of CapsuleColliders, and OnGUI
 * shows the completion, loss and pause screens, writing progress to PlayerPrefs before loading a
 * scene.
 */
using UnityEngine;
using System.Collections; // required to use IEnumerator

/// <summary>
/// Unity adds a CharacterController when this component is attached, if the object has none; the
/// movement code itself goes through the separate character field.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class PlayerFire : MonoBehaviour
{

    public GameObject prefebFireEffect;

    public GameObject prefebMetal;

    public GameObject prefebWood;

    public GameObject prefebTerrain;

    public GameObject rlRocket;

    public GameObject prefebRLPartical;

    public GameObject gunFireFlamePos;

    public GameObject gunFireFlame;

    /// <summary>
    /// Holds the latest rocket clone spawned by CameraJerk; each launcher shot overwrites it.
    /// </summary>
    private GameObject prefebRL;

    public GameObject prefabExplosion;

    public GameObject enemyRegdollPrefab;

    public GameObject enemyFirePos;

    public GameObject zombie;

    public float speed = 0.8f;

    /// <summary>
    /// One hit counter shared by every enemy, not kept per enemy: each Hit* handler decrements it,
    /// kills at zero and then resets it to 1, so after the first kill every enemy falls to a single
    /// hit whatever value the inspector set.
    /// </summary>
    public int enemyPower = 1;

    /// <summary>
    /// Rounds in the machine gun's magazine; CameraJerk spends one per shot and ReloadWeapon
    /// refills it to 30.
    /// </summary>
    public int playerGunBurst = 30;

    /// <summary>
    /// Magazine of the WEAPON_TT gun, refilled to 10 by ReloadWeapon.
    /// </summary>
    public int DplayerGunBurst = 10;

    /// <summary>
    /// Rocket loaded in the launcher, either 1 or 0; CameraJerk spends it and ReloadWeapon puts it
    /// back.
    /// </summary>
    public int rlGunBurst = 1;

    public static float rotationSpeed = 130.0f;

    /// <summary>
    /// Whole-second Time.time value set four seconds ahead by ReloadWeapon; until Time.time passes
    /// it the machine gun cannot fire, the scope cannot be toggled and changeWeapon will not show
    /// TT or GUN.
    /// </summary>
    public int timeReload;

    public int DtimeReload;

    /// <summary>
    /// Whole-second Time.time value that gates the rocket launcher; both shots and empty clicks are
    /// ignored until Time.time is past it.
    /// </summary>
    public int DFireTime;

    /// <summary>
    /// Reserve for WEAPON_TT, cut by 10 per reload: from 30 it allows three refills, and no further
    /// reload happens once it reaches 0.
    /// </summary>
    public int countReload2 = 30;

    /// <summary>
    /// Machine-gun reserve, cut by 30 per reload: from 90 it goes 60, 30, 0, after which
    /// CameraJerk's reload condition fails.
    /// </summary>
    public int countReload = 90;

    /// <summary>
    /// Rockets left in total; reset to 6 in Start and decremented per shot, with the launcher's
    /// rocket model hidden when it hits 0.
    /// </summary>
    public int counterRL = 6;

    private int score;

    private int bestScore;

    public int tankHealth;

    /// <summary>
    /// Index into level of the stage being cleared; Update moves it forward one entry at a time, up
    /// to 10.
    /// </summary>
    public int levelActive;

    public GameObject JoystickBG;

    public GameObject JoystickGameObj;

    public GameObject touchPad;


    public GameObject metalEffect;

    public GameObject concreteEffect;

    public GameObject dirtEffect;

    public GameObject bloodEffect;

    public GameObject brokenWall1;

    public GameObject brokenWall2;

    public GameObject brokenWall3;

    public GameObject wall1;

    public GameObject wall2;

    public GameObject wall3;

    public GameObject prefabBuildingFire;

    public GameObject prefabBuildingSmoke;

    public GameObject wall1Effect;

    public GameObject drums1;

    public GameObject wall2Effect;

    public GameObject drums2;

    public GameObject wall3Effect;

    public GameObject drums3;

    public GameObject rocket;

    public static int mapActive;

    public static int stage;

    /// <summary>
    /// Stage roots. A stage counts as cleared when no active CapsuleCollider remains in it; indices
    /// 0 through 10 are read, so the array needs at least 11 entries.
    /// </summary>
    public GameObject[] level;

    /// <summary>
    /// Written by checkHit and read by the Hit* handlers and BuildingFire, so those methods act on
    /// whatever the last raycast stored.
    /// </summary>
    public RaycastHit hit;

    public bool isLog;

    public static bool isSnipper;

    /// <summary>
    /// Toggled by Escape in Update and set by the pause button; while true, Update stops before the
    /// stage checks and OnGUI draws the pause dialog.
    /// </summary>
    public static bool isPause;

    public bool isRL;

    private Vector2 touchDeltaPosition;

    public bool isReloadSec;

    public bool isReloadDef;

    public bool isReloadRL;

    public static bool isRocketFire;

    /// <summary>
    /// False for one GUI pass after a touch lands on the fire area, which draws the fire button
    /// slightly larger once before it is set back to true.
    /// </summary>
    public bool istexFire = true;

    public bool isAdsPause = true;

    public bool collectionActivation;

    public bool isDeathAds = true;

    public bool isPlayLevelExplosion = true;

    public GameObject tankeffect;

    public static bool correctWallHit;

    /// <summary>
    /// Screen size read once when the component is created, so rects built from SW and SH do not
    /// follow later resolution changes.
    /// </summary>
    private float SW = Screen.width;

    private float SH = Screen.height;

    public Texture snipper;

    public GUISkin guiSkin;

    private Texture texPause;

    private Texture texFire;

    private Texture texReload;

    private Texture texSnipper;

    private Texture texRL;

    private Texture texSecGun;

    private Texture texDifGun;

    private Texture texStand;

    private Texture texSit;

    private Texture targetPointer;

    private Texture texDReload;

    private Texture clockBG;

    private Texture clockFG;

    private Texture texResume;

    private Texture texRestart;

    private Texture texMenu;

    private Texture texBG;

    private Texture checkpointClear;

    private Texture texZombie;

    private Texture texPlayerBlood;

    private Texture pause;

    private Texture gameOver;

    private Texture NextLevel;

    public GUIText uiText;

    public float clockFGMaxWidth;

    /// <summary>
    /// Health the bar is drawn from; it starts at 100 and, whenever playerHealth is not exactly
    /// 1000, is overwritten with playerHealth on each GUI pass.
    /// </summary>
    public float currentHealth;

    private float startTime;

    private int btnHealthX;

    private int btnHealthY;

    private int btnHealthWidth;

    private int btnHealthHeight;

    public GameObject cameraPos;

    public Vector3 cameraVec;

    //added wepons....
    public int WEAPON_TT = 1;

    /// <summary>
    /// SelWeapon holds one of WEAPON_TT, WEAPON_GUN or WEAPON_RL; CameraJerk, ReloadWeapon,
    /// changeWeapon, checkHit and the fire handler all branch on these values.
    /// </summary>
    public int WEAPON_GUN = 2;

    public int WEAPON_RL = 3;

    public int SelWeapon;

    public PlayerProperties SPlayerProperties;

    /// <summary>
    /// Touch area for the fire button, tested against Input touch positions, which Unity measures
    /// from the bottom-left corner.
    /// </summary>
    private Rect rectFire;

    private Rect SniperFire;

    //added sound....
    public AudioClip ReloadSound;

    public AudioClip FireSound;

    public AudioClip TTFireSound;

    public AudioClip EmptyBurstSound;

    public AudioClip RLFireSound;

    public AudioClip woodSound;

    public AudioClip metalSound;

    public AudioClip concreteSound;

    public AudioClip enemyDie1;

    public AudioClip enemyDie2;

    public AudioClip buttonClick;

    public AudioClip birdsAudio;

    public AudioClip crowAudio;

    public AudioClip windCrossing;

    public AudioClip explosionSound;
    
    public AudioClip playerBreathe;
    public AnimationClip aniFire;

    public AnimationClip aniReload;

    public AnimationClip aniGetHit;

    public AnimationClip hit1;

    public AnimationClip hit2;


    public int zombieactive1;

    public int zombieactive2;

    public int zombieactive3;

    public int zombieactive4;


    // character controller component
    public CharacterController character;
    public FirstPersonControl fpcScript;
    public RadarSystem radarScript;
    public static AndroidJavaClass pluginClassP;
    public static AndroidJavaObject jObjectP;


    private bool zombieActive;
    public bool isPlayBirdsAudio;
    public bool isPlayCrowAudio;
    public bool isPlayWindCrossingAudio;
    public bool isbreathe;
    /// <summary>
    /// Raised while the first completion screen is up; along with dilaog_show and misiion_Generator
    /// it keeps DrawGamePlayGUI from running.
    /// </summary>
    public static bool LevelDisable;
    public GUIText ComputerMissionText;           //Text containing the computer mission                  
    public GUIText ComputerMissionHeadText;       //Text containing the computer mission header text
    public GameObject flashing_Label;
    /// <summary>
    /// Counted only by HitStaticEnemyRifle and HitStaticEnemyGun; the two sniper handlers add score
    /// without touching it.
    /// </summary>
    public static int kill_Enemies;
    public static int Destroy_tanks;
    public static bool Tank_Texture;
    public static bool level_menu;
    /// <summary>
    /// True while the end-of-stage cinematic runs: OnGUI raises it when a stage empties, Update
    /// then enables CameraMovement, and showDialog clears it.
    /// </summary>
    public static bool misiion_Generator;
    public GameObject CameraMovement;
    public GameObject CaretBox;
    public bool dilaog_show;
	public GameObject damageGO;
    /// <summary>
    /// Set when a touch lands on the fire area; nothing in this class clears it.
    /// </summary>
    public static bool Fire;
    public Texture CashBar;
    /// <summary>
    /// Set by losseFunction five seconds after health reaches zero; OnGUI then shows the game-over
    /// screen.
    /// </summary>
    public bool Loose;
    public Texture losseTexture;

    public object y;
    public object x;

    public PlayerFire()
    {
        // Start sets the same weapon again, so the machine gun is selected both before and after
        // Start runs.
        SelWeapon = WEAPON_GUN;
    }

    public void Start ()
    {
        // Static counters and flags survive scene reloads, so Start clears them for each new play
        // of the scene.
        kill_Enemies = 0;
        dilaog_show = false;
        misiion_Generator = false;
        Destroy_tanks = 0;
       
       
        // Clears the mission texts four seconds after the scene starts.
        Invoke("mission",4);
        LevelDisable = false;
        bestScore = PlayerPrefs.GetInt("bestScore");
        stage = 1;
        isSnipper = false;
        counterRL = 6;
        mapActive = 1;
        correctWallHit = false;
        // Each of these methods reschedules itself, so the ambient flags keep being raised at
        // fixed intervals after these first delays.
        Invoke("ForBirdsAudio", 1);
        Invoke("ForCrowAudio",20);
        Invoke("ForWindCrossingAudio", 9);
        SelWeapon = WEAPON_GUN;
        // With SW 1920 and SH 1080 this gives x 1664, y 108 and sides of about 233; in touch space
        // y 108 is near the bottom, matching the fire button drawn at 0.7 of the height in GUI
        // space.
        rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.9f,SH * 0.216f, SH * 0.216f);
        // Player properties load before loadResources, and loadResources must run before the
        // clockFG.width read below or that texture is still unassigned.
        SPlayerProperties.loadPlayerProperties();
        loadResources();
        tankHealth = 0;
        startTime = 10.0f;
        // Health bar sizes follow the screen height: with SH 1080 the bar is 358 by 46, drawn at
        // 183, 62.
        clockFGMaxWidth = clockFG.width;
        currentHealth = 100;
        btnHealthWidth = (int)(SH * 0.332f);
        btnHealthHeight = (int)(SH * 0.043f);
        btnHealthX = (int)(SH * 0.17f);
        btnHealthY = (int)(SH * 0.058f);
        // OnGUI sets customStyles[2] to Screen.width/40 on every pass, so the value set here lasts
        // only until the first GUI pass.
        guiSkin.customStyles[0].fontSize = (int)(SH * 0.035f);
        guiSkin.customStyles[1].fontSize = (int)(SH * 0.055f);
        guiSkin.customStyles[2].fontSize = (int)(SW * 0.050f);
        
        // Sound is off only when the stored string is exactly "False"; a missing key or any other
        // value turns sound on and writes "True" back.
        if(PlayerPrefs.GetString("SoundOn") == "False")
            AudioListener.volume = 0;
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }
    
    }
    /// <summary>
    /// Called once by the Invoke in Start to blank both mission texts.
    /// </summary>
    public void mission()
    {
	ComputerMissionText.text = "";
    	ComputerMissionHeadText.text = "";
    } 
    /// <summary>
    /// Resources.Load returns null for a name it cannot find, so a missing asset leaves its texture
    /// null rather than throwing here.
    /// </summary>
    public void loadResources()
    {
        texPause = (Texture)Resources.Load("pause_btn",typeof(Texture));
        texFire = (Texture)Resources.Load("fair_button",typeof(Texture));
        texReload = (Texture)Resources.Load("texReload",typeof(Texture));
        texRL = (Texture)Resources.Load("texSoundOn", typeof(Texture));
        texSecGun = (Texture)Resources.Load("AK47", typeof(Texture));
        texDifGun = (Texture)Resources.Load("MP40", typeof(Texture));
        texStand = (Texture)Resources.Load("texStand", typeof(Texture));
        texSnipper = (Texture)Resources.Load("sniper_mode", typeof(Texture));
        texSit = (Texture)Resources.Load("texSit", typeof(Texture));
        targetPointer = (Texture)Resources.Load("targetPointer", typeof(Texture));
        texDReload = (Texture)Resources.Load("texDReload", typeof(Texture));
        clockBG = (Texture)Resources.Load("clockBG2", typeof(Texture));
        clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
        texResume = (Texture)Resources.Load("texResume",typeof(Texture));
        texRestart = (Texture)Resources.Load("texRestart",typeof(Texture));
        texMenu = (Texture)Resources.Load("texMenu",typeof(Texture));
        texBG = (Texture)Resources.Load("texBG",typeof(Texture));
        checkpointClear = (Texture)Resources.Load("texNextLevel",typeof(Texture));
        texZombie = (Texture)Resources.Load("texZombie", typeof(Texture));
        texPlayerBlood = (Texture)Resources.Load("texPlayerBlood", typeof(Texture));
        pause = (Texture)Resources.Load("paused_dila", typeof(Texture));
        gameOver = (Texture)Resources.Load("mission_failed", typeof(Texture));
        NextLevel = (Texture)Resources.Load("mission_complete", typeof(Texture));
    }
    

    /// <summary>
    /// Per-frame logic: the steps before the isPause check run even while paused, and the stage
    /// advancement after it does not.
    /// </summary>
    public void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))    
            isPause = !isPause;
        // Each frame this flag stays true schedules another pair of invokes; every one of them
        // sets the same flags, so once 15 seconds pass the outcome is unchanged.
        if(misiion_Generator == true)
        {
            CameraMovement.gameObject.SetActive(true);
            Invoke("showDialog",15);
            Invoke("showDialog1",15);
        }
       // Once showDialog1 has fired, the cinematic camera is turned off again every frame.
       if(dilaog_show == true)
         CameraMovement.gameObject.SetActive(false);

        // The flashing label appears only while the machine gun is scoped.
        if(isSnipper && SelWeapon == WEAPON_GUN)
            flashing_Label.SetActive(true);
        else
            flashing_Label.SetActive(false);
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0)
            print("Kestrel Cleared level");
        // Raised only here, below 500 health; nothing in this class lowers it again.
        if(PlayerProperties.playerHealth < 500)
            isbreathe = true;
        if(SPlayerProperties.GunMachine.animation.isPlaying == false && SelWeapon == WEAPON_GUN)
        {
            Vector3 position = character.transform.position;
            position.y = character.transform.position.y;
            character.transform.position = position;
        }
        if(isPause)
            return;

        // Each block reads level[levelActive] after the block before may have moved levelActive.
        // If a newly enabled stage also has no active CapsuleCollider, several stages pass in one
        // frame; otherwise one step is taken per clear. The cleared stage stays active, and only
        // the next one is switched on.
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            // The first step also sets stage and mapActive to 2 and restores the launcher's rocket
            // model for the new stage.
            level[1].SetActive(true);
            stage = 2;
            mapActive = 2;
            rlRocket.gameObject.SetActive(true);
            collectionActivation = false;
            levelActive = 1;
            print("level 1");
            zombieactive1 = 1;
        }
        // The same step, applied to later stages; only the first three steps touch stage and
        // mapActive, and only the first four set a zombieactive flag.
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            mapActive = 3;
            stage = 3;
            rlRocket.gameObject.SetActive(true);
            print("zombies activated");
            level[2].SetActive(true);
            collectionActivation = false;
            levelActive = 2;
            zombieactive2 = 1;
        } 
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            mapActive = 4;
            stage = 4;
            rlRocket.gameObject.SetActive(true);
            level[3].SetActive(true);
            collectionActivation = false;
            levelActive = 3;
            zombieactive3 = 1;
        }
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            rlRocket.gameObject.SetActive(true);
            level[4].SetActive(true);
            collectionActivation = false;
            levelActive = 4;
            zombieactive4 = 1;
        }
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            rlRocket.gameObject.SetActive(true);
            level[5].SetActive(true);
            collectionActivation = false;
            levelActive = 5;
        }
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            rlRocket.gameObject.SetActive(true);
            level[6].SetActive(true);
            collectionActivation = false;
            levelActive = 6;
        }
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            rlRocket.gameObject.SetActive(true);
            level[7].SetActive(true);
            collectionActivation = false;
            levelActive = 7;
        }
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            rlRocket.gameObject.SetActive(true);
            level[8].SetActive(true);
            collectionActivation = false;
            levelActive = 8;
        }
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            rlRocket.gameObject.SetActive(true);
            level[9].SetActive(true);
            collectionActivation = false;
            levelActive = 9;
        }
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf)
        {
            rlRocket.gameObject.SetActive(true);
            level[10].SetActive(true);
            collectionActivation = false;
            levelActive = 10;
        }
        // Index 10 is the last stage this chain reaches.
        if(levelActive == 10)
            print("Game End!");
    }
    /// <summary>
    /// Invoked 15 seconds after the cinematic starts; it ends the cinematic so OnGUI stops raising
    /// the flag only once dilaog_show is also true.
    /// </summary>
    public void showDialog()
    {
        misiion_Generator = false;
    }
    /// <summary>
    /// Invoked alongside showDialog; it opens the first completion screen and makes Update switch
    /// off the cinematic camera.
    /// </summary>
    public void showDialog1()
    {
        dilaog_show = true;
    }
    /// <summary>
    /// Called several times per frame by Unity, once per GUI event, so every Invoke and state
    /// change here can repeat within one frame.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = guiSkin;
        // Cash bar sits just below the health bar at the same x.
        GUI.DrawTexture(new Rect(btnHealthX, SH*0.11f , Screen.height*0.34f, Screen.height*0.05f),CashBar );
        guiSkin.customStyles[2].fontSize = Screen.width/40;
        guiSkin.customStyles[3].fontSize = Screen.width/10;
        guiSkin.customStyles[4].fontSize = Screen.width/50;
        guiSkin.customStyles[5].fontSize = Screen.width/40;
        // Crosshair shows while alive, unscoped and unpaused; DrawGamePlayGUI draws its own copy
        // for scoped weapons other than the machine gun.
        if(PlayerProperties.playerHealth > 0)
        {
            if(!isSnipper && !isPause)
                GUI.DrawTexture(new Rect(SW/2-targetPointer.width/3.7f, SH/2-targetPointer.height/3.4f,targetPointer.width/2,targetPointer.height/2 ),targetPointer);
        }
            // Controls, fire handling and the pause button are drawn only during live play: alive,
            // unpaused, enemies not stopped and no completion screen or cinematic active.
            if(!isPause && PlayerProperties.playerHealth > 0 && !SniperEnemyAI.enemiesStop && !LevelDisable && !dilaog_show &&!misiion_Generator)
            {     
            DrawGamePlayGUI();
            }
       
        // Score is drawn on every pass, including over dialogs and the loss screen.
        GUI.Label(new Rect(SH*0.001f, SH*0.114f, SH*0.8f, SH*0.8f),score.ToString(), guiSkin.customStyles[5]);
        
        
        // Completion screens. Each block reacts to one Menu.selectedLevel value. On Next it writes
        // its own PlayerPrefs key and moves Menu.selectedLevel one step on, which is the value the
        // following block checks: 1→2→3→4→5.
        if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0)
        { 
            // Turned on when the current stage empties; nothing in this class turns it off.
            CaretBox.gameObject.SetActive(true);
            // Starts the mission cinematic; its end raises dilaog_show for the complete dialog.
            if(dilaog_show == false)
                misiion_Generator = true;
            print(""+PlayerPrefs.GetInt("Active_Levell"));
            if(dilaog_show == true)
            {
            // With no Active_Levell key GetInt returns 0, so on a first run this screen shows
            // whatever Menu.selectedLevel holds.
            if(PlayerPrefs.GetInt("Active_Levell") < 1 || Menu.selectedLevel == 1 ) 
            {
                LevelDisable = true;
                
                // Centred panel: x is (SW minus width)/2 and y is (SH minus height)/2; with SW
                // 1920 the width is 1344 and x is 288.
                GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*611/893)/2, SW*0.7f,SW*0.6f*611/893),NextLevel);
                        
                // Left button: replays the current scene without recording progress.
                if(GUI.Button(new Rect(SW*0.23f,SH*0.6f,Screen.height*0.35f,Screen.height*0.12f ),"",guiSkin.customStyles[1]))
                {
                   if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                   
                   StartCoroutine(Load());
                   LevelDisable = false;
                   misiion_Generator = false;
                    Application.LoadLevel(Application.loadedLevel);
                }
                // Right button: records the stage as done, points Menu.selectedLevel at the next
                // block and loads the next scene in build order.
                if(GUI.Button(new Rect(SW*0.55f,SH*0.6f,Screen.height*0.35f,Screen.height*0.1f ), "",guiSkin.customStyles[3]))
                {
                    if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                    
                    PlayerPrefs.SetInt("Active_Levell",1);
                   Menu.selectedLevel = 2;
                   misiion_Generator = false;
                   StartCoroutine(Load());
                   LevelDisable = false;
                    Application.LoadLevel(Application.loadedLevel+1);
                }
            }
            }
            
            // Unlike the first screen, this one and the two after it draw as soon as the stage is
            // empty and the key matches, without waiting for dilaog_show.
            if(PlayerPrefs.GetInt("Active_Levell") == 1 &&Menu.selectedLevel == 2)
            {
                GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*611/893)/2, SW*0.7f,SW*0.6f*611/893),NextLevel);
                        
                if(GUI.Button(new Rect(SW*0.23f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"",guiSkin.customStyles[1]))
                {
                   if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                   misiion_Generator = false;
                   StartCoroutine(Load());
                   LevelDisable = false;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if(GUI.Button(new Rect(SW*0.57f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"", guiSkin.customStyles[3]))
                {
                    if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                    PlayerPrefs.SetInt("Active_Level2",2);
                    Menu.selectedLevel = 3;
                    misiion_Generator = false;
                    StartCoroutine(Load());
                    LevelDisable = false;
                    Application.LoadLevel(Application.loadedLevel+1);
                }
            }
            // Third screen, reached after the second one's Next set Active_Level2 to 2 and
            // Menu.selectedLevel to 3.
            if(PlayerPrefs.GetInt("Active_Level2") == 2 &&Menu.selectedLevel == 3)
            {
                GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*611/893)/2, SW*0.7f,SW*0.6f*611/893),NextLevel);
                        
                if(GUI.Button(new Rect(SW*0.23f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"" ,guiSkin.customStyles[1]))
                {
                   if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                   misiion_Generator = false;
                   StartCoroutine(Load());
                   LevelDisable = false;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if(GUI.Button(new Rect(SW*0.57f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196), "", guiSkin.customStyles[3]))
                {
                    if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                    PlayerPrefs.SetInt("Active_Level3",3);
                    Menu.selectedLevel = 4;
                    misiion_Generator = false;
                    StartCoroutine(Load());
                    LevelDisable = false;
                     Application.LoadLevel(Application.loadedLevel+1);
                }
            }
            // Fourth screen; its Next sets Menu.selectedLevel to 5, which no block here checks.
            if(PlayerPrefs.GetInt("Active_Level3") == 3 &&Menu.selectedLevel == 4)
            {
                GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*611/893)/2, SW*0.7f,SW*0.6f*611/893),NextLevel);
                        
                if(GUI.Button(new Rect(SW*0.23f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"" ,guiSkin.customStyles[1]))
                {
                   if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                   misiion_Generator = false;
                   StartCoroutine(Load());
                   LevelDisable = false;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if(GUI.Button(new Rect(SW*0.57f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196), "", guiSkin.customStyles[3]))
                {
                    if(PlayerPrefs.GetString("SoundOn") == "True")
                       audio.PlayOneShot(buttonClick, 2);
                    PlayerPrefs.SetInt("Active_Level4",4);
                    Menu.selectedLevel = 5;
                    misiion_Generator = false;
                    StartCoroutine(Load());
                    LevelDisable = false;
                    Application.LoadLevel(Application.loadedLevel+1); 
                }
            }
        }
        
        // The loss banner is drawn on every pass while health is zero or below, and each pass
        // queues another losseFunction call; the first one fires after five seconds.
        if(PlayerProperties.playerHealth <= 0)
        {
			GUI.DrawTexture(new Rect(0, SH*0.17f,SW, SH*0.2f), losseTexture );
            Invoke("losseFunction", 5);
            
        }
        // Game-over state disables movement, radar and touch controls; nothing in this class
        // enables them again before a scene load.
        if(Loose == true)
        {
            fpcScript.enabled = false;
            radarScript.enabled = false;
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);
            touchPad.SetActive(false);
            if(isDeathAds)
                isDeathAds = false;
            
            // Runs on every GUI pass while lost, so the best-score write repeats each time.
            if(score > bestScore)
            {
                // A higher score replaces the stored best; later passes only rewrite the same value.
                bestScore = score;
                PlayerPrefs.SetInt("bestScore", bestScore);
                PlayerPrefs.Save();
            }
            else
                PlayerPrefs.SetInt("bestScore", bestScore);
                        
            GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*611/893)/2, SW*0.7f,SW*0.6f*611/893 ),gameOver);
            // Right button restarts the current scene and clears the pause flag, since isPause is
            // static and would otherwise carry over.
            if(GUI.Button(new Rect(SW*0.57f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"", guiSkin.customStyles[1]))
            {
                 if(PlayerPrefs.GetString("SoundOn") == "True")
                   audio.PlayOneShot(buttonClick, 2);
                
                StartCoroutine(Load());
                isPause = false;
                Application.LoadLevel(Application.loadedLevel);
                
            }
            // Left button goes to scene index 1 and leaves levelTrue and level_menu set for that
            // scene.
            if(GUI.Button(new Rect(SW*0.23f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"",guiSkin.customStyles[2]))
            {
                 if(PlayerPrefs.GetString("SoundOn") == "True")
                   audio.PlayOneShot(buttonClick, 2);
                
                StartCoroutine(Load());
                PlayerPrefs.SetInt("levelTrue",1);
                level_menu = true;
                Application.LoadLevel(1);
            }
        }

        // Bar width: at exactly 1000 health it is currentHealth/100 of the width over 1.19, which
        // is 358/1.19, about 301 px with SH 1080; at 500 health it is 0.5 × 358/1.23, about 146
        // px.
        float hw;
        if(PlayerProperties.playerHealth == 1000)
            hw = currentHealth/100 *  btnHealthWidth/1.19f;
        else
        {
            currentHealth = PlayerProperties.playerHealth;
            hw = currentHealth/1000 *  btnHealthWidth/1.23f;
        }
        // Height is btnHealthHeight × −0.8, so the fill rect extends upward from its y.
        GUI.DrawTexture(new Rect(SH*0.205f, btnHealthY+btnHealthY*0.55f, hw , btnHealthHeight-btnHealthHeight*1.8f), clockFG);
        GUI.DrawTexture(new Rect(btnHealthX, btnHealthY-2, btnHealthWidth , btnHealthHeight), clockBG);
        // While enemies are stopped the joystick stays hidden, because DrawGamePlayGUI, which
        // re-enables it, is skipped in that state.
        if(SniperEnemyAI.enemiesStop)
        {
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);
        }
        // Pause dialog only while alive; after death the loss screen takes its place.
        if(isPause && PlayerProperties.playerHealth > 0)
        {
            DrawPauseDialog();
        }
    }
    /// <summary>
    /// Target of the repeated Invoke in OnGUI; setting the flag more than once has no further
    /// effect.
    /// </summary>
    public void losseFunction()
    {
        Loose = true;
    }
    /// <summary>
    /// Disables player input on every pass; DrawGamePlayGUI turns it back on once play resumes.
    /// </summary>
    public void DrawPauseDialog()
    {
        fpcScript.enabled = false;
            radarScript.enabled = false;
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);
            touchPad.SetActive(false);

        // Slider sizes follow the health bar's dimensions.
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
        guiSkin.customStyles[0].fontSize = Screen.width/10;


GUI.DrawTexture(new Rect((SW-SW*0.7f)/2,(SH-SW*0.6f*611/893)/2, SW*0.7f,SW*0.6f*611/893 ),pause);
            // Resume: restores full volume only if sound is enabled, then unpauses.
            if(GUI.Button(new Rect(SW*0.57f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"", guiSkin.customStyles[0] ))
            { 
                audio.PlayOneShot(buttonClick, 2);
                if(PlayerPrefs.GetString("SoundOn") == "True")
                    AudioListener.volume = 1;
                isPause = false;
            }
            // Menu: loads scene index 1 and unpauses first, since isPause is static and survives
            // the load.
            if(GUI.Button(new Rect(SW*0.23f,SH*0.6f,Screen.height*0.35f,Screen.height*0.35f*61/196 ),"", guiSkin.customStyles[2]))
            {
                audio.PlayOneShot(buttonClick, 2);
                if(PlayerPrefs.GetString("SoundOn") == "True")
                    AudioListener.volume = 1;
                StartCoroutine(Load());
                PlayerPrefs.SetInt("levelTrue",1);
                isPause = false;
                level_menu = true;
                Application.LoadLevel(1);
            }
    }
    /// <summary>
    /// Draws the live-play HUD and handles fire touches; OnGUI calls it only while play is active.
    /// </summary>
    public void DrawGamePlayGUI()
    {
        
            // Only the machine gun zooms: field of view 10 with the scope overlay when scoped, and
            // back to 27 whenever scope mode is off.
            if(isSnipper)
            {
                if(SelWeapon == WEAPON_GUN)
                {
                    camera.fieldOfView = 10;
                    GUI.DrawTexture(new Rect(0, 0,SW, SH ),snipper, ScaleMode.ScaleToFit );
                }
                else
                {
                    GUI.DrawTexture(new Rect(SW/2-targetPointer.width/3.7f, SH/2-targetPointer.height/3.4f,targetPointer.width/2,targetPointer.height/2 ),targetPointer);
                }
            }
            else
            {
                 camera.fieldOfView = 27;
            }

            // The scope cannot be toggled until timeReload has passed, so a gun reload keeps the
            // current view.
            if (GUI.Button(new Rect(SW - SH*0.25f,SH*0.45f,SH*0.25f, SH*0.2f),texSnipper, guiSkin.customStyles[5]))
            {
                if(Time.time <= timeReload )
                {

                }
                else
                {
                    isSnipper = !isSnipper;
                }
            }
            // Re-enables the input that the pause and loss screens switch off.
            fpcScript.enabled = true;
            radarScript.enabled = true;
            JoystickBG.SetActive(true);
            JoystickGameObj.SetActive(true);
            touchPad.SetActive(true);
            
            if(Menu.selectedLevel == 1)
            {
                if(GUI.Button(new Rect(SW*0.34f,110,SH*0.3f,SH*0.116f ),"", guiSkin.customStyles[7] ))
                {
                    
                }
            }
            
            if(Menu.selectedLevel == 2)
                {
                 if(GUI.Button(new Rect(SW*0.32f,110,SH*0.3f,SH*0.116f ),"", guiSkin.customStyles[6] ))
                {
                    
                }  
                }
            
             // Always shows the machine gun's magazine and reserve, whichever weapon is selected.
             GUI.Label(new Rect(SH*0.65f, SH*0.16f, SH*0.25f, SH*0.25f), playerGunBurst+" / "+countReload, guiSkin.customStyles[4]);
          
            // Every touch inside rectFire runs the fire logic, so two touches in the area can try
            // to fire twice in one pass.
            for(int i = 0; i < Input.touchCount; i++) 
            {
                if(rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                {
                    Fire = true;
                    istexFire = false;
                    // StartCoroutine runs CameraJerk at once up to its first yield, so the fire
                    // animation is already playing by the next GUI pass, and the isPlaying check
                    // blocks a second shot until it ends.
                    if(SelWeapon == WEAPON_TT && DtimeReload >=0 && DplayerGunBurst > 0 && SPlayerProperties.GunTT.animation.isPlaying == false && countReload2 >=0)
                    {
                        // Moves this object to Ignore Raycast before firing so checkHit's ray from
                        // the camera does not stop on the player's own collider.
                        gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                        StartCoroutine(CameraJerk());
                    }
                    // The machine gun needs the reload lockout over, a non-negative reserve,
                    // rounds in the magazine and its fire animation stopped.
                    if(SelWeapon == WEAPON_GUN && Time.time > (timeReload) &&  countReload >=0 && playerGunBurst > 0 && SPlayerProperties.GunMachine.animation.isPlaying == false)
                    {
                        gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                        StartCoroutine(CameraJerk());
                    }
                    // With no rockets left, a touch plays the empty sound at most once per
                    // DFireTime window instead of firing.
                    if(SelWeapon == WEAPON_RL)
                    {
                       if(counterRL <= 0)
                       { 
                            if(Time.time <= DFireTime )
                            {
                                    
                            }
                            else
                            { 
                                // The window ends at a whole second: at Time.time 5.6 this stores
                                // 6, so the next attempt is accepted after 0.4 seconds.
                                DFireTime = (int)(Time.time + 1);        
                                if(PlayerPrefs.GetString("SoundOn") == "True")
                                    AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
                            }
                        }
                       else
                       {
                            if(Time.time <= DFireTime )
                            {
                                    
                            }
                            else
                            {
                                DFireTime = (int)(Time.time + 1);
                                StartCoroutine(CameraJerk());
                            
                            }
                        }    
                    }
                        
                // Pressed look: a rect 5 px up and left and 20 px larger for one pass.
                if(!istexFire)
                {
                    istexFire = true;
                    GUI.DrawTexture(new Rect(SW - SH*0.237f-5,SH*0.7f-5,  SH*0.236f, SH*0.236f),texFire);
                }
                else
                {    
                    GUI.DrawTexture(new Rect(SW - SH*0.237f,SH*0.7f,  SH*0.216f, SH*0.216f),texFire);
                }      
                }      
                else
                {    
                    istexFire = true;
                }    
            }
            // Draws the fire button again outside the touch loop, so it shows even with no
            // touches.
            if(!istexFire)
            {
                istexFire = true;
                GUI.DrawTexture(new Rect(SW - SH*0.237f-5,SH*0.7f-5,  SH*0.236f, SH*0.236f),texFire);
            }
            else
            {    
                GUI.DrawTexture(new Rect(SW - SH*0.237f,SH*0.7f,  SH*0.216f, SH*0.216f),texFire);
            }      
                // isAdsPause is cleared on the first pause press and never set again here.
                if(PlayerProperties.playerHealth > 0)
                {
                    if(GUI.Button(new Rect(SW * 0.01f , SH * 0.02f , SH * 0.15f, SH * 0.15f ), texPause,guiSkin.customStyles[5]))
                    {
                        if(PlayerPrefs.GetString("SoundOn") == "True")
                            audio.PlayOneShot(buttonClick, 2);
                        isPause = true;
                        if(isAdsPause)
                            {
                            
                            isAdsPause = false;
                            }
                    }
                      
                   }
    }
    /// <summary>
    /// Fires one shot of the selected weapon. Only the launcher branch yields, which puts a
    /// one-second gap between hiding and restoring its rocket model.
    /// </summary>
    public IEnumerator CameraJerk() 
    {
        // The fire clip depends on the level: "Fire" for level 1 and "fire1" at six times speed
        // for level 2; other levels play no animation.
        if(SelWeapon == WEAPON_GUN)
        {
            if(Menu.selectedLevel == 1)
                SPlayerProperties.GunMachine.animation.Play("Fire"); 
            else if(Menu.selectedLevel == 2)
            {
            SPlayerProperties.GunMachine.animation.Play("fire1");
            SPlayerProperties.GunMachine.animation["fire1"].speed = 6;
            }
            if(PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(FireSound, transform.position);
            // Spends a round, resolves the hit, then lifts the character 0.05 units as a recoil
            // kick.
            if(playerGunBurst > 0)
            {
                playerGunBurst--;
                checkHit();
                    Vector3 position = character.transform.position;
                    position.y = transform.position.y+0.05f;
                    character.transform.position = position;
            }
            // Automatic reload once the magazine is empty, provided the lockout is over and
            // reserve remains.
            if(Time.time > timeReload  &&  playerGunBurst <=0 && countReload > 0)
                ReloadWeapon();
        }
        // TT shots call checkHit before the magazine decrement and reload once the last round is
        // spent and reserve remains.
        if(SelWeapon == WEAPON_TT)
        {
            DFireTime = (int)(Time.time + 0.5f);
            if(DplayerGunBurst > 0 )
            {
                SPlayerProperties.GunTT.animation.Play("fire1");
                SPlayerProperties.GunTT.animation["fire1"].speed = 6;
                AudioSource.PlayClipAtPoint(TTFireSound, transform.position);
                checkHit();
                    Vector3 position = character.transform.position;
                    position.y = transform.position.y;
                    character.transform.position = position;
                DplayerGunBurst--;
                if(DplayerGunBurst <= 0 && countReload2 > 0)
                    ReloadWeapon();
            }
            // Returns the player to the Default layer after the TT shot's raycast.
            gameObject.layer = LayerMask.NameToLayer("Default");
        }
        if(SelWeapon == WEAPON_RL)
        {
            // Each shot spawns a physics clone of rlRocket pushed mostly along this object's
            // forward axis, decrements the total and resolves the hit at once with checkHit.
            rocket.rigidbody.isKinematic = false;
            counterRL--;
            prefebRLPartical.gameObject.SetActive(true);
            prefebRL = (GameObject)Instantiate(rlRocket,rlRocket.transform.position,  rlRocket.transform.rotation); 
            prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3 (-75, 75, 5000)));
                    Vector3 position = character.transform.position;
                    position.y = transform.position.y+0.035f;
                    character.transform.position = position;
            if(rlGunBurst > 0)
            {
                checkHit();
                print( "true");
                rlGunBurst--;
            }
            
            // After the single loaded rocket is spent the visible rocket is hidden, the launcher
            // reloaded and made kinematic, then shown again after one second.
            if(rlGunBurst <= 0 )
            {
                rlRocket.gameObject.SetActive(false);
                ReloadWeapon();
                rocket.rigidbody.isKinematic = true;
                yield return new WaitForSeconds(1);
                rlRocket.gameObject.SetActive(true);
            }
            // Runs after the wait, so on the last rocket the model is shown and then hidden again
            // in the same step.
            if(counterRL == 0)
                rlRocket.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides all three weapons, then shows the selected one; TT and GUN stay hidden if selected
    /// during the reload lockout.
    /// </summary>
    public void changeWeapon()
    {
        SPlayerProperties.GunTT.SetActive(false);
        SPlayerProperties.GunMachine.SetActive(false);
        SPlayerProperties.RL.SetActive(false);
        isRL = false;
        if(SelWeapon == WEAPON_RL)
        {
            isRL = true;
            SPlayerProperties.RL.SetActive(true);
        }
        if(SelWeapon == WEAPON_TT)
        {
            if(Time.time <= timeReload )
            {
            }
            else
            {
                // Saves the TT choice and writes the preferences to disk immediately.
                PlayerPrefs.SetInt("SelectedGun",1);
                PlayerPrefs.Save();
                SPlayerProperties.GunTT.SetActive(true);
            }
        }
        
        if(SelWeapon == WEAPON_GUN)
        {
            if(Time.time <= timeReload )
            {
            }
            else
                SPlayerProperties.GunMachine.SetActive(true);
        }
        
    }
    //reload weapon...
    public void ReloadWeapon()
    {
        // Machine-gun reload: plays the level's reload clip, moves 30 rounds from reserve to
        // magazine and starts the lockout.
        if(SelWeapon == WEAPON_GUN)
        {
            if(PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
            if(Menu.selectedLevel == 1)
                SPlayerProperties.GunMachine.animation.Play("Reload"); 
            else if(Menu.selectedLevel == 2)
                SPlayerProperties.GunMachine.animation.Play("reload1");
             // Truncation shortens the lockout: at Time.time 12.7 this stores 16, so firing
             // resumes 3.3 seconds later, not 4.
             timeReload = (int)(Time.time + 4);
             isReloadSec = true;
             countReload -= 30;
             playerGunBurst = 30;
        }
        if(SelWeapon == WEAPON_TT)
        {
            SPlayerProperties.GunTT.animation.Play("reload1");
            // TT reload moves 10 rounds from countReload2 and sets no lockout.
            countReload2 -= 10;
            DplayerGunBurst = 10;
        }
        if(SelWeapon == WEAPON_RL)
        {
            // Launcher reload turns off the launch particles and puts back the one rocket.
            prefebRLPartical.gameObject.SetActive(false);
            rlGunBurst = 1;
        }
    }
    // check hit collider...
    public void checkHit()
    {
        // Casts from the centre of the main camera's view, which matches where the crosshair is
        // drawn, and records the result in hit.
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
        if (Physics.Raycast(ray, out hit))
        {
            // Bullet weapons route enemy tags to their death handlers and surface tags to impact
            // effects with short lifetimes.
            if(SelWeapon == WEAPON_TT || SelWeapon == WEAPON_GUN)
            {
                Debug.DrawLine (transform.position, hit.point, Color.red);
                GameObject temp;
                print(hit.collider.tag);
                switch(hit.collider.tag)
                {
                    case "StaticEnemyRifle" :
                    HitStaticEnemyRifle();
                    break;
                    case "StaticEnemyGun" :
                    HitStaticEnemyGun();
                    break;
                    // Patrol enemies share the rifle enemy's handler and death animation.
                    case "PatrolEnemy" :
                    HitStaticEnemyRifle();
                    break;
                    case "SniperLyingEnemy" :
                    HitSniperLyingEnemy();
                    break;
                    case "SniperEnemy" :
                    HitSniperEnemy();
                    break;
                    case "Metal" :
                        temp = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                        Destroy(temp, 1.0f);
                        AudioSource.PlayClipAtPoint(metalSound, transform.position);
                    break;
                    case "TankBody" :
                        temp = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                        Destroy(temp, 1.0f);
                        AudioSource.PlayClipAtPoint(metalSound, transform.position);
                    break;
                    case "Concrete" :
                        temp = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
                        Destroy(temp, 0.7f);
                        AudioSource.PlayClipAtPoint(concreteSound, transform.position);
                    break;
                    case "Building" :
                        temp = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
                        Destroy(temp, 0.7f);
                        AudioSource.PlayClipAtPoint(concreteSound, transform.position);
                    break;
                    case "Dirt" :
                        temp = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
                        Destroy(temp, 1.0f);
                    break;
                    case "Steel" :
                        temp = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
                        Destroy(temp, 1.0f);
                    break;
                    // A health pickup restores health to just under 1000 and hides the pickup; the
                    // bar then takes its playerHealth branch.
                    case "Health" :
                        PlayerProperties.playerHealth = 999.9999f;
                        hit.collider.gameObject.SetActive(false);
                    break;
                }
            }
            // Launcher hits only react to TankBody; the other named cases match so that the
            // default does not clear Tank_Texture.
            if(SelWeapon == WEAPON_RL)
            {
                Debug.DrawLine (transform.position, hit.point, Color.red);
                GameObject tankeffect1;
                switch(hit.collider.tag)
                {
                    case "wall1" :
                    break;
                    case "wall2" :
                    break;
                    case "wall3" :
                    break;
                    // Tank hit: spawns the tank effect for ten seconds, destroys the tank object
                    // after one second and calls TankHit after the same delay to score it.
                    case "TankBody" :
                        tankeffect1 = (GameObject)Instantiate(tankeffect, hit.point, transform.rotation);
                        Tank_Texture = true;
                        Destroy(tankeffect1, 10.0f);
                        Destroy(hit.collider.gameObject, 1.0f);
                        Invoke("TankHit",1);
                    break;
                    case "Building" :
                    break;
                    case "computer" :
                       
                    break;
                    // Any tag not listed clears Tank_Texture.
                    default:
                    
                    Tank_Texture = false;


                   break;

                }
            }
        }
    }
    public void CheckpointClear()
    {
    }
    /// <summary>
    /// Rifle enemy death: disables the collider so later rays pass through, scores 10, counts the
    /// kill, plays the dying clip on layer 4 at 0.4 speed, freezes the body and destroys it after
    /// 3.55 seconds.
    /// </summary>
    public void HitStaticEnemyRifle()
    {
        GameObject bloodEffect1;
        bloodEffect1 = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(bloodEffect1, 0.5f);
        enemyPower--;
        if(enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 5);
            score += 10;
            kill_Enemies ++;
            PlayAudioClip(enemyDie2, hit.point, 1.0f, 25.0f);
            hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
                        hit.collider.animation["Daying_on_belt"].speed = 0.4f;
                        hit.collider.gameObject.animation.Play("Daying_on_belt");
                        hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
                        Destroy(hit.collider.gameObject, 3.55f);
                        enemyPower = 1;
        }
    }
    /// <summary>
    /// Same sequence as the rifle handler with the squat death clip at 0.3 speed.
    /// </summary>
    public void HitStaticEnemyGun()
    {
        GameObject bloodEffect1;
        bloodEffect1 = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(bloodEffect1, 0.5f);
        enemyPower--;
        if(enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 5);
            score += 10;
            kill_Enemies ++;
            PlayAudioClip(enemyDie2, hit.point, 1.0f, 25.0f);
            hit.collider.gameObject.animation["Daying_squat"].layer = 4;
                        hit.collider.animation["Daying_squat"].speed = 0.3f;
                        hit.collider.gameObject.animation.Play("Daying_squat");
                        hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
                        Destroy(hit.collider.gameObject, 3.55f);
                        enemyPower = 1;
        }
    }
    /// <summary>
    /// Lying sniper death: scores 10 but does not count toward kill_Enemies, and destroys the body
    /// after two seconds.
    /// </summary>
    public void HitSniperLyingEnemy()
    {
        GameObject bloodEffect1;
        bloodEffect1 = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(bloodEffect1, 0.5f);
        enemyPower--;
        if(enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 5);
            score += 10;
            PlayAudioClip(enemyDie1, hit.point, 1.0f, 15.0f);
            hit.collider.gameObject.animation["Daying_lying"].layer = 3;
            hit.collider.animation["Daying_lying"].speed = 0.2f;
            hit.collider.gameObject.animation.Play("Daying_lying");
            hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
            Destroy(hit.collider.gameObject, 2);
            enemyPower = 1;
        }
    }
    /// <summary>
    /// Standing sniper death: removes the enemy at once and spawns a ragdoll at the hit point with
    /// its rotation, removed after five seconds.
    /// </summary>
    public void HitSniperEnemy()
    {
        GameObject bloodEffect1;
        bloodEffect1 = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(bloodEffect1, 0.5f);
        enemyPower--;
        if(enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 5);
            score += 10;
            PlayAudioClip(enemyDie2, hit.point, 1.0f, 15.0f);
            Destroy(hit.collider.gameObject);
            GameObject ragdoll;
            ragdoll = (GameObject)Instantiate (enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
            Destroy(ragdoll, 5);
            enemyPower = 1;
        }
    }
    /// <summary>
    /// Wraps HitTank so the name-based Invoke in checkHit can call it after a delay.
    /// </summary>
    public void TankHit()
    {
        HitTank();
    }
    /// <summary>
    /// Each destroyed tank is worth 20 points and one count.
    /// </summary>
    public void HitTank()
    {
        score += 20;
        Destroy_tanks ++;
    }
    /// <summary>
    /// Spawns smoke and fire at the transform of the collider from the last raycast; the instances
    /// are kept with no destroy timer.
    /// </summary>
    public void BuildingFire()
    {
        GameObject BFire;
        GameObject BSmoke;
        BSmoke = (GameObject)Instantiate(prefabBuildingSmoke, hit.collider.transform.position, hit.collider.transform.rotation);
        BFire = (GameObject)Instantiate(prefabBuildingFire, hit.collider.transform.position, hit.collider.transform.rotation);

    }
    /// <summary>
    /// Update's stage steps set collectionActivation back to false.
    /// </summary>
    public void ActivateNextZombiesCollection()
    {
        collectionActivation = true;
        zombieActive = false;
    }
 
    /// <summary>
    /// Raises the birds flag and schedules itself again, so after the first call at one second the
    /// flag is raised every 15 seconds.
    /// </summary>
    public void ForBirdsAudio()
    {
        isPlayBirdsAudio = true;
        Invoke("ForBirdsAudio",15);
    }
    /// <summary>
    /// Same self-rescheduling pattern every 20 seconds.
    /// </summary>
    public void ForCrowAudio()
    {
       isPlayCrowAudio = true;
        Invoke("ForCrowAudio",20);
    }
    /// <summary>
    /// Same pattern every nine seconds.
    /// </summary>
    public void ForWindCrossingAudio()
    {
        isPlayWindCrossingAudio = true;
        Invoke("ForWindCrossingAudio",9);
    }
    /// <summary>
    /// Setting health to zero sends OnGUI down the loss path.
    /// </summary>
    public void GameEndWrongly()
    {
        PlayerProperties.playerHealth = 0;
    }
    public void LevelExplosionTrue()
    {
        isPlayLevelExplosion = true;
    }
    /// <summary>
    /// Plays the clip from a temporary object at the given position, so distance falloff is
    /// measured from there. The same clip also plays once on this object's own source at volume 2.
    /// The temporary object is destroyed after the clip's length, and its source is returned so a
    /// caller can stop it early.
    /// </summary>
    public AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume, float distance)
{
    // dynamically create the audio source to play the clip...
    GameObject GameObj = new GameObject("One shot audio");
    
    GameObj.transform.position = position;
    AudioSource audioSour = (AudioSource)GameObj.AddComponent(typeof(AudioSource));
    audioSour.clip = clip;
    audioSour.volume = volume;
    audioSour.minDistance = distance;
    
    
    // and start it playing...
    audioSour.Play();
        audio.PlayOneShot(clip, 2);
    // and then destroy the audio source after it has played... 
        Destroy(GameObj, clip.length);
    
    // return the AudioSource in case the requester wants to do something with 
    // it, e.g. call Stop() if the clip is to be cancelled early...
    return (audioSour);
}
    /// <summary>
    /// Shows the large Android activity indicator, then yields; callers start it just before
    /// Application.LoadLevel.
    /// </summary>
    public IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

}
