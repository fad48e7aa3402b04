/*
 * Runs the main menu with Unity's immediate-mode GUI and stores the music and sound options in
 * PlayerPrefs as the strings True and False. Update toggles a quit dialog on Escape and maps the
 * music option to global listener volume every frame. OnGUI draws one of four screens, chosen by
 * isQuit, isSetting and isHelp: the main buttons, the settings dialog, the help image or the quit
 * confirmation. isQuit takes precedence over the other two. Button clicks play a sound only when
 * the sound option is True.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayButton : MonoBehaviour {
	private Texture missionBtn;
	private Texture musicOnText;
	private Texture musicOffText;
	private Texture texShare;
	private Texture texApp;
	private Texture texSoundOn;
	private Texture texSoundOff;
	private Texture texQuit;
	private Texture texTryMe;
	private Texture texDialogue;
	private Texture texCancel;
	private Texture texHelp;
	public Texture BG;
	public GUISkin mySkin;

	/// <summary>
	/// Screen size is captured once, when the component is created, so layouts keep using that size
	/// even if the screen later changes.
	/// </summary>
	private	float SW        = Screen.width;
	private	float SH        = Screen.height;
	private bool isQuit;
	private bool istexTryMe     = true;
	public bool isSetting;

	public bool isHelp;
	public AudioClip buttonClick;
	
	private Rect rectTryMe        = new Rect(0,Screen.height - Screen.height*0.256f,Screen.height*0.256f,Screen.height*0.256f);
	
	public	virtual void Start () {
		// Any stored value other than False, including an absent key, is rewritten as True, so
		// both options default to on.
		if(PlayerPrefs.GetString("MusicOn") == "False"){
		PlayerPrefs.SetString("MusicOn","False");
		PlayerPrefs.Save();
		}else{
		PlayerPrefs.SetString("MusicOn","True");
		PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn") == "False"){
		PlayerPrefs.SetString("SoundOn","False");
		PlayerPrefs.Save();
		}else{
		PlayerPrefs.SetString("SoundOn","True");
		PlayerPrefs.Save();
		}
		LoadMyResources();
		
	}
	public	virtual void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		isQuit = !isQuit;
		// Music off mutes the AudioListener, which silences every sound, not only music.
		if(PlayerPrefs.GetString("MusicOn") == "True" )
		AudioListener.volume = 1;
		if(PlayerPrefs.GetString("MusicOn") == "False"  )
		AudioListener.volume = 0;
		
	}
	public	virtual void OnGUI () {
		GUI.skin.verticalScrollbar         = null;
		GUI.skin.verticalScrollbarThumb    = null;
		GUI.skin.horizontalScrollbar       = null;
		GUI.skin.horizontalScrollbarThumb  = null;
		GUI.skin.window.padding.bottom     = 0;
		GUI.skin.window.border.bottom      = 0;
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),BG);
		
		// Any key or Escape closes help, and this is checked before a screen is chosen, so help
		// closes on the same frame.
		if(isHelp)
		if(Input.anyKeyDown || Input.GetKeyDown(KeyCode.Escape))
		isHelp = false;
		if(!isQuit){
		if(!isSetting && !isHelp){
		
		// Buttons take their position from screen width but their size from height: on 1280x720
		// this one is 216x72 pixels at x 524.8, y 396.
		if(GUI.Button(new Rect(SW*0.41f,SH*0.55f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[0])){		//mission按钮
			switch(PlayerPrefs.GetString("SoundOn")){
			case "True":
			audio.PlayOneShot(buttonClick,2);
			break;
			default:
			break;
			}
		// The coroutine shows the device activity indicator, and then scene index 2 is loaded.
		StartCoroutine(Load());
		Application.LoadLevel(2);
		
		}
		if(GUI.Button(new Rect(SW*0.16f,SH*0.55f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[6])){
			switch(PlayerPrefs.GetString("SoundOn")){
			case "True":
			audio.PlayOneShot(buttonClick,2);
			break;
			default:
			break;
			}
			isHelp = true;
		}
		
		if(GUI.Button(new Rect(SW*0.66f,SH*0.55f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[3])){		//Setting按钮
		
			switch(PlayerPrefs.GetString("SoundOn")){
			case "True":
			audio.PlayOneShot(buttonClick,2);
			break;
			default:
			break;
			
		}
		isSetting = true;
		}
		}else if(isSetting){
			
		// The background is redrawn under the settings dialog, which covers the middle half of the
		// width.
		GUI.DrawTexture(new Rect(0,0,SW,SH),BG);
		GUI.DrawTexture(new Rect(SW*0.25f,SH*0.3f,SW*0.5f,SH*0.421f),texDialogue);
		if(GUI.Button(new Rect(SW*0.72f,SH*0.255f,SH*0.09f,SH*0.09f),texCancel,mySkin.customStyles[5]))
		isSetting = false;
		
		// Each toggle draws the texture for its current state; a click flips the stored string and
		// saves it immediately.
		if(PlayerPrefs.GetString("MusicOn") == "True"){
		if(GUI.Button(new Rect(SW*0.3f,SH*0.48f,SH*0.3f,SH*0.1f),musicOnText,mySkin.customStyles[5])){
		PlayerPrefs.SetString("MusicOn","False");
		PlayerPrefs.Save();
		}
		}else{
		if(GUI.Button(new Rect(SW*0.3f,SH*0.48f,SH*0.3f,SH*0.1f),musicOffText,mySkin.customStyles[5])){
		switch(PlayerPrefs.GetString("SoundOn")){
		case "True":
		audio.PlayOneShot(buttonClick,2);
		break;
		default:
		break;
		}
		PlayerPrefs.SetString("MusicOn","True");
		PlayerPrefs.Save();
		}
		}
		if(PlayerPrefs.GetString("SoundOn") == "True"){
		if(GUI.Button(new Rect(SW*0.53f,SH*0.48f,SH*0.3f,SH*0.1f),texSoundOn,mySkin.customStyles[5])){
		PlayerPrefs.SetString("SoundOn","False");
		PlayerPrefs.Save();
		}
		}else{
		if(GUI.Button(new Rect(SW*0.53f,SH*0.48f,SH*0.3f,SH*0.1f),texSoundOff,mySkin.customStyles[5])){
		switch(PlayerPrefs.GetString("SoundOn")){
		case "True":
		audio.PlayOneShot(buttonClick,2);
		break;
		default:
		break;
		}
		PlayerPrefs.SetString("SoundOn","True");
		PlayerPrefs.Save();
		}
		}
		
		}else if(isHelp){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texHelp);
		}
		
		}else{
		GUI.DrawTexture(new Rect(0,0,SW,SH),BG);                //绘制背景图
		GUI.DrawTexture(new Rect(SW*0.25f,SH*0.3f,SW*0.5f,SH*0.421f),texQuit);    //白色退出消息对话框
		// Both buttons have no content and sit over the texQuit image, at 61 percent of screen
		// height.
		if(GUI.Button(new Rect(SW*0.269f,SH*0.33f+SH*0.28f,SH*0.15f,SH*0.08f),string.Empty))			//退出健透明按钮
		Application.Quit();
		if(GUI.Button(new Rect(SW*0.65f,SH*0.33f+SH*0.28f,SH*0.15f,SH*0.08f),string.Empty))				//取消健透明按钮
		isQuit = false;
		}
		
	}
	/// <summary>
	/// Textures are loaded by name from a Resources folder; a name with no matching asset leaves
	/// its field null.
	/// </summary>
	public	virtual void LoadMyResources () {
		missionBtn    = (Texture)Resources.Load("Play",typeof(Texture));
		musicOnText   = (Texture)Resources.Load("Music_On_Btn",typeof(Texture));
		musicOffText  = (Texture)Resources.Load("Music_Off_Btn",typeof(Texture));
		texShare      = (Texture)Resources.Load("Share_Btn",typeof(Texture));
		texApp        = (Texture)Resources.Load("more_apps_btn",typeof(Texture));
		texSoundOn    = (Texture)Resources.Load("Sound_On_Btn",typeof(Texture));
		texSoundOff   = (Texture)Resources.Load("Sound_Off_Btn",typeof(Texture));
		texQuit       = (Texture)Resources.Load("texQuit",typeof(Texture));
		texTryMe      = (Texture)Resources.Load("texTryMe",typeof(Texture));
		texDialogue   = (Texture)Resources.Load("Dialogue",typeof(Texture));
		texCancel     = (Texture)Resources.Load("cancel",typeof(Texture));
		texHelp       = (Texture)Resources.Load("texHelp",typeof(Texture));
	}
	public	virtual IEnumerator Load () {
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds(0);
	}
}
