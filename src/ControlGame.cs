/*
 * Keeps the game's shared state in static fields reached through one persistent instance: options,
 * score, current menu, pause, twelve medal flags, an air-figure table, and death and play
 * counters. Awake lets the first instance survive scene loads and starts analytics, sign-in and
 * ads, while later instances remove their own component. Start creates two looping music sources
 * and fills the air-figure table with -1. If the save file exists, Start then calls load, which
 * replaces those values and reapplies the off settings. save and load share one binary layout, so
 * their field order must stay in step. Sharing methods post an invitation or the score and log an
 * analytics event.
 */
using UnityEngine;
using System.IO;
using Facebook;
using UnityEngine.Advertisements;


public class ControlGame : MonoBehaviour {

	//Singleton
	public static ControlGame cG;
	//GameObject principal
	public static GameObject principal;

	//opciones
	public static bool fristTime = true;

	/// <summary>
	/// Kept as a float, but getScore and both score posts cast it to int, which drops the fraction:
	/// 57.9 is shown as 57.
	/// </summary>
	public static float score = 0;
	public static string menu = "";
	public static bool quality = true;
	public static bool sound = true;
	public static bool music = true;
	public static bool pause = false;
	/// <summary>
	/// Static, so it tracks the menu track across all instances; changeMusicMenu reads it so it
	/// does not restart a track that is already playing.
	/// </summary>
	private static bool menuMusicIsPlay = false;
	//AudioSources
	AudioSource musicMenu;
	AudioSource musicGame;

	//medallas
	private static bool medalNoMoreRoller = false;
	/// <summary>
	/// Each flag becomes true only through its active method or a load, and save writes all twelve
	/// in this order after the three option flags.
	/// </summary>
	private static bool medalDiploma = false;
	private static bool medalBronceRoller = false;
	private static bool medalSilverRoller = false;
	private static bool medalGoldenRoller = false;
	private static bool medalMasterRoller = false;
	private static bool medalFlyngCactus = false;
	private static bool medalJumpingCactus = false;
	private static bool medalGoodBoy = false;
	private static bool medalNeedHelmet = false;
	private static bool medalPickle = false;
	private static bool medalZombie= false;
	//arrayAirFigures
	private static int[][] airFigures = new int[5][]; // arreglo bidimensional para las piruetas
	//numero de muertes al estrellarse
	private static int deads = 0;
	//numero de veces jugadas
	private static int gameplays = 0;
	//ver tutorial
	private static bool totuVisit = true;

	/// <summary>
	/// Awake, facebookPost and both Twitter methods call this reference, so it has to be assigned
	/// before any of them run.
	/// </summary>
	public GoogleAnalyticsV3 googleAnalytics;

	public GoogleGPGS googleGPGS;
	/// <summary>
	/// Starts true; only GP_AuthenticationCallback changes it, and getLoged reports it.
	/// </summary>
	public static bool GP_LeaderBoardReady = true;

	public static void GP_AuthenticationCallback(bool success){
		if (success) {
			GP_LeaderBoardReady = true;
		}else{
			GP_LeaderBoardReady = false;
		}
	}
	
	public bool getLoged(){
		return GP_LeaderBoardReady;
	}

	//Facebook
	static bool publicScore = false;

	//-----------------------------------
	//SAVE AND LOAD
	//-----------------------------------

	void Start () {

		//--------------------------
		//Iniciar Audios
		//--------------------------
		
		musicMenu = gameObject.AddComponent<AudioSource>();
		musicGame = gameObject.AddComponent<AudioSource>();
		
		musicMenu.clip = Resources.Load("sonidos_y_musica/main theme") as AudioClip;
		musicGame.clip = Resources.Load("sonidos_y_musica/ingame") as AudioClip;
		
		musicMenu.loop = true;
		musicGame.loop = true;
		
		// A pan level of 0 plays the music as 2D sound, so its loudness does not depend on where
		// the listener is.
		musicMenu.panLevel = 0.0f;
		musicGame.panLevel = 0.0f;
		
		// 0.4 is the same level that musicActive restores after musicDisable.
		musicMenu.volume = 0.4f;
		musicGame.volume = 0.4f;

		//--------------------------
		//Iniciar airFigures
		//--------------------------

		for (int i=0; i<airFigures.Length; i++) {
						// Five rows of four entries, each set to -1; a load replaces the whole
						// array, so these values survive only when no save file exists.
						airFigures [i] = new int [4];
						for (int j=0; j<airFigures[i].Length; j++) {
								airFigures [i][j] = -1;
						}
				}

		//--------------------------
		//Cargar guardados
		//--------------------------
		if(File.Exists(Application.persistentDataPath + "/savedGames.gd")){
			FileStream file = File.Open (Application.persistentDataPath + "/savedGames.gd", FileMode.Open);
			file.Close();
			load();
		}
	}

	/// <summary>
	/// Writes the file from scratch: 15 one-byte flags, the row count, then for each row its length
	/// and values as 4-byte ints, then deads and gameplays. With the default 5 by 4 table that is
	/// 15 + 4 + 5 × (4 + 16) + 4 + 4 = 127 bytes.
	/// </summary>
	public void save(){
		SaveData data = new SaveData();
		data.quality = quality;
		data.sound = sound;
		data.music = music;
		data.medalNoMoreRoller = medalNoMoreRoller;
		data.medalDiploma = medalDiploma;
		data.medalBronceRoller = medalBronceRoller;
		data.medalSilverRoller = medalSilverRoller;
		data.medalGoldenRoller = medalGoldenRoller;
		data.medalMasterRoller = medalMasterRoller;
		data.medalFlyngCactus = medalFlyngCactus;
		data.medalJumpingCactus = medalJumpingCactus;
		data.medalGoodBoy = medalGoodBoy;
		data.medalNeedHelmet = medalNeedHelmet;
		data.medalPickle = medalPickle;
		data.medalZombie = medalZombie;
		data.airFigures = airFigures;
		data.deads = deads;
		data.gameplays = gameplays;

		BinaryWriter file = new BinaryWriter(File.Create (Application.persistentDataPath + "/savedGames.gd"));
		// This is the exact order in which load reads the flags back; inserting or moving one
		// shifts every later value.
		foreach (bool flag in new bool[]{data.quality, data.sound, data.music, data.medalNoMoreRoller, data.medalDiploma, data.medalBronceRoller, data.medalSilverRoller, data.medalGoldenRoller, data.medalMasterRoller, data.medalFlyngCactus, data.medalJumpingCactus, data.medalGoodBoy, data.medalNeedHelmet, data.medalPickle, data.medalZombie}) {
			file.Write(flag);
		}
		// Lengths are stored so that load can rebuild a table of any shape, not only 5 by 4.
		file.Write(data.airFigures.Length);
		foreach (int[] figure in data.airFigures) {
			file.Write(figure.Length);
			foreach (int limb in figure) {
				file.Write(limb);
			}
		}
		file.Write(data.deads);
		file.Write(data.gameplays);
		file.Close();
	}

	/// <summary>
	/// Reads the layout that save writes into a temporary SaveData first, so if the file is cut
	/// short a read throws EndOfStreamException before any static field changes.
	/// </summary>
	public void load(){
		BinaryReader file = new BinaryReader(File.Open (Application.persistentDataPath + "/savedGames.gd", FileMode.Open));
		SaveData data = new SaveData();
		data.quality = file.ReadBoolean();
		data.sound = file.ReadBoolean();
		data.music = file.ReadBoolean();
		data.medalNoMoreRoller = file.ReadBoolean();
		data.medalDiploma = file.ReadBoolean();
		data.medalBronceRoller = file.ReadBoolean();
		data.medalSilverRoller = file.ReadBoolean();
		data.medalGoldenRoller = file.ReadBoolean();
		data.medalMasterRoller = file.ReadBoolean();
		data.medalFlyngCactus = file.ReadBoolean();
		data.medalJumpingCactus = file.ReadBoolean();
		data.medalGoodBoy = file.ReadBoolean();
		data.medalNeedHelmet = file.ReadBoolean();
		data.medalPickle = file.ReadBoolean();
		data.medalZombie = file.ReadBoolean();
		// The row count and each row's length come from the file, so the restored table keeps
		// whatever shape was saved.
		data.airFigures = new int[file.ReadInt32()][];
		for (int i=0; i<data.airFigures.Length; i++) {
			data.airFigures [i] = new int [file.ReadInt32()];
			for (int j=0; j<data.airFigures[i].Length; j++) {
				data.airFigures [i][j] = file.ReadInt32();
			}
		}
		data.deads = file.ReadInt32();
		data.gameplays = file.ReadInt32();
		file.Close();

		quality = data.quality;
		sound = data.sound;
		music = data.music;
		medalNoMoreRoller = data.medalNoMoreRoller;
		medalDiploma = data.medalDiploma;
		medalBronceRoller = data.medalBronceRoller;
		medalSilverRoller = data.medalSilverRoller;
		medalGoldenRoller = data.medalGoldenRoller;
		medalMasterRoller = data.medalMasterRoller;
		medalFlyngCactus = data.medalFlyngCactus;
		medalJumpingCactus = data.medalJumpingCactus;
		medalGoodBoy = data.medalGoodBoy;
		medalNeedHelmet = data.medalNeedHelmet;
		medalPickle = data.medalPickle;
		medalZombie = data.medalZombie;
		airFigures = data.airFigures;
		deads = data.deads;
		gameplays = data.gameplays;

		// The saved settings take effect as the option toggles make them.
		if (!music) {
			musicDisable ();
		}
		if (!sound) {
			AudioListener.volume = 0;
		}
		if (!quality) {
			badQuality ();
		}
	}

	void Update() {
	}

	void Awake () {
		//Si hay más de una instancia de este singleton, eliminamos las demás dejando
		//la original inmortal (para que todos los demás objetos puedan acceder a ella).
		if (cG == null) {
						cG = this;     //asigna la instancia del objeto GameControl al singleton
						DontDestroyOnLoad (gameObject);      //No destruye el objeto GameControl en cambios de nivel
						// Only the instance that becomes cG reaches this point, so a scene reload
						// does not start a second analytics session.
						googleAnalytics.StartSession();
						googleAnalytics.DispatchHits();

						GoogleGPGS.Instance().Login();

						//Internet ADS
            if (Advertisement.isSupported)
            {
                Advertisement.allowPrecache = true; /* This is a new agent for the advertising. It prepares the ads in advance. Allows a rapid load */
                // The second argument turns test mode off.
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }
            else
            {
                Debug.Log("Unity ADS: Platform not supported");
            }
		} else {
						// Destroy(this) removes only this component; the duplicate's GameObject
						// stays in the scene.
						Destroy (this);    //Mata el objeto GameControl en cargas de nivel 
				}
	}



	/// <summary>
	/// Does nothing if no ad is ready; otherwise it shows the default placement with the game
	/// paused and only logs the result.
	/// </summary>
	public void activeAds(){
		Debug.Log ("activeAds()");
		if(Advertisement.isReady(null)){
			var options = new ShowOptions();
			options.pause = true;
			options.resultCallback = result => {
				Debug.Log(result.ToString());
			};

			Advertisement.Show(null, options);
		}
	}

	/// <summary>
	/// Each call moves one quality level, so two calls lower quality by two levels; goodQuality is
	/// the matching step up.
	/// </summary>
	public void badQuality(){
		QualitySettings.DecreaseLevel ();
	}

	public void goodQuality(){
		QualitySettings.IncreaseLevel ();
	}

	/// <summary>
	/// Always restarts the game track and clears menuMusicIsPlay, so the next changeMusicMenu
	/// starts the menu track again.
	/// </summary>
	public void changeMusicGame(){
		musicMenu.Stop ();
		musicGame.Play ();
		menuMusicIsPlay = false;
	}

	/// <summary>
	/// Because of this guard, repeated calls while the menu track plays leave it running from where
	/// it is.
	/// </summary>
	public void changeMusicMenu(){
		if (!menuMusicIsPlay) {
			musicGame.Stop ();
			menuMusicIsPlay = true;
			musicMenu.Play ();
				}
	}

	/// <summary>
	/// Zeroing the volume leaves both sources playing, so track switching still works and
	/// musicActive brings them back at 0.4; the null checks cover calls made before Start creates
	/// the sources.
	/// </summary>
	public void musicDisable(){
		if (musicGame != null) {
			musicGame.volume = 0;
		}
		if (musicMenu != null) {
			musicMenu.volume = 0;		
		}
	}

	public void musicActive(){
		if (musicGame != null) {
			musicGame.volume = 0.4f;		
				}
		if (musicMenu != null) {
			musicMenu.volume = 0.4f;		
				}
	}


	//getters and setters

	public bool getFristTime(){
		return fristTime;
	}

	/// <summary>
	/// fristTime is not written by save, so it returns to true on every launch.
	/// </summary>
	public void setFristTime(bool fT){
		fristTime = fT;
	}

	/// <summary>
	/// Truncates toward zero, the same way as the score posts.
	/// </summary>
	public int getScore(){
		return (int) score;
	}

	public void setScore(float s){
		score = s;
	}

	public string getMenu(){
		return menu;
	}
	
	public void setMenu(string m){
		menu = m;
	}

	public bool getQuality(){
		return quality;
	}
	
	/// <summary>
	/// These setters only store the flag for save; to apply it, the caller must use badQuality,
	/// goodQuality, musicDisable, musicActive or the listener volume.
	/// </summary>
	public void setQuality(bool q){
		quality = q;
	}

	public bool getMusic(){
		return music;
	}
	
	public void setMusic(bool m){
		music = m;
	}

	public bool getSound(){
		return sound;
	}
	
	public void setSound(bool s){
		sound = s;
	}

	public bool getPause(){
		return pause;
	}
	
	public void setPause(bool p){
		pause = p;
	}

	public void goToMoreGames(){
		Application.OpenURL ("http://games.example/");
	}
	
	/// <summary>
	/// FB.Init calls this when it finishes, which continues with login and then the post.
	/// </summary>
	private void SetInit(){
		Debug.Log("SetInit");
			
        // Once Facebook SDK is initialized, we log in and post on users wall
        onInitFacebookComplete();
    }
	//POST!!
	private void onInitFacebookComplete(){
        Debug.Log("onInitFacebookComplete");
		// Passes an empty permission scope; onFacebookLogin receives the result.
		FB.Login("", onFacebookLogin);
    }
	//LoggedIn
	
	private void onFacebookLogin(FBResult result){
		// If FB.IsLoggedIn is still false after the login attempt, nothing is posted.
		if (FB.IsLoggedIn) {
			facebookPost();
		}
	}

	/// <summary>
	/// Picks which post facebookPost makes: false shares the game, and true shares the current
	/// score.
	/// </summary>
	public void setPublicScore(bool pS){
		publicScore = pS;
	}

    private void facebookPost () {
		
        Debug.Log("facebookPost");
		
		// With publicScore false the game itself is shared; otherwise the truncated score goes
		// into the description, so 57.9 is posted as 57. Each branch logs its own analytics event.
		if(!publicScore){
			FB.Feed (
				link: "http://games.example/rollercactus/",
				linkName: "Roller Cactus",
				linkCaption: "",
				linkDescription: "Have you ever seen a cactus on skates?",
				picture: "http://games.example/rollercactus/fb.png",
				actionName: "Play!",
				actionLink: "http://games.example/rollercactus/");

			googleAnalytics.LogEvent("Facebook", "post", "Compartir juego por facebook",0);

		}else{
			FB.Feed(
				link: "http://games.example/rollercactus/",
				linkName: "Roller Cactus",
				linkCaption: "",
				linkDescription: "I’ve scored " + ((int)score) + " in Roller Cactus 3D before dismembering him. Beat it if you can!",
				picture: "http://games.example/rollercactus/fb.png",
				actionName: "Play!",
				actionLink: "http://games.example/rollercactus/");
			googleAnalytics.LogEvent("Facebook", "score", "Compartir puntuacion por facebook",0);
		}
			

    }

    /// <summary>
    /// Runs whichever steps are still needed: if not initialized, it goes FB.Init, SetInit, login
    /// and then the post; if initialized but logged out, it goes login and then the post; if logged
    /// in, it posts at once.
    /// </summary>
    public void goToFacebook () {

		Debug.Log("Facebook");

		if(FB.IsInitialized){
			if(FB.IsLoggedIn){
				facebookPost();
			}else{
				onInitFacebookComplete();
			}
		}else{
			FB.Init(
				onInitComplete: SetInit
			);
		}
	}
	
	public void goToTwitter(){

		// The analytics event below is logged whether or not the composer could be shown.
		if (TwitterBridge.isTweeterAvailable()) {
			TwitterBridge.showTwitterFeed("Have you ever seen a cactus on skates?  http://games.example/rollercactus/");
		} else 
		{
		/* Error, Cannot connect to Twitter! 
		 *  Make sure App is linked against the 
		 *  Twitter Framework and we are signed into iOS Twitter Settings
		 */
		}
		googleAnalytics.LogEvent("Twitter", "post", "Compartir juego por twitter",0);
	}

	public void scoreTwitter(){
		if (TwitterBridge.isTweeterAvailable()) {
			TwitterBridge.showTwitterFeed("I’ve scored "  + ((int)score) +  " in Roller Cactus 3D before dismembering him. Beat it if you can! http://games.example/rollercactus/");
		} else 
		{
			/* Error, Cannot connect to Twitter! 
		 *  Make sure App is linked against the 
		 *  Twitter Framework and we are signed into iOS Twitter Settings
		 */
		}		
		googleAnalytics.LogEvent("Twitter", "score", "Compartir puntuacion por twitter",0);
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalNoMoreRoller(){
		// No method here sets a medal back to false; only load can restore an earlier state.
		medalNoMoreRoller = true;
	}

	public bool getMedalNoMoreRoller(){
		return medalNoMoreRoller;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalDiploma(){
		medalDiploma = true;
	}

	public bool getMedalDiploma(){
		return medalDiploma;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalBronceRoller(){
		medalBronceRoller = true;
	}

	public bool getMedalBronceRoller(){
		return medalBronceRoller;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalSilverRoller(){
		medalSilverRoller = true;
	}

	public bool getMedalSilverRoller(){
		return medalSilverRoller;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalGoldenRoller(){
		medalGoldenRoller = true;
	}

	public bool getMedalGoldenRoller(){
		return medalGoldenRoller;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalMasterRoller(){
		medalMasterRoller = true;
	}

	public bool getMedalMasterRoller(){
		return medalMasterRoller;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalFlyngCactus(){
		medalFlyngCactus = true;
	}

	public bool getMedalFlyngCactus(){
		return medalFlyngCactus;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalJumpingCactus(){
		medalJumpingCactus = true;
	}

	public bool getMedalJumpingCactus(){
		return medalJumpingCactus;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalGoodBoy(){
		medalGoodBoy = true;
	}

	public bool getMedalGoodBoy(){
		return medalGoodBoy;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalNeedHelmet(){
		medalNeedHelmet = true;
	}
	
	public bool getMedalNeedHelmet(){
		return medalNeedHelmet;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalPickle(){
		medalPickle = true;
	}
	
	public bool getMedalPickle(){
		return medalPickle;
	}

	//----------------------------------
	//----------------------------------
	public void activeMedalZombie(){
		medalZombie = true;
	}
	
	public bool getMedalZombie(){
		return medalZombie;
	}

	/// <summary>
	/// Returns the stored array itself, so changes made through it are what save writes next.
	/// </summary>
	public int[][] getAirFigures(){
		return airFigures;
	}

	/// <summary>
	/// The replacement may have any shape; save records that shape and load restores it.
	/// </summary>
	public void setAirFigures(int[][] sAF){
		airFigures = sAF;
	}

	//----------------------------------
	//----------------------------------
	public int getDeads(){
		return deads;
	}
	/// <summary>
	/// The counters change in memory only and reach disk the next time save is called.
	/// </summary>
	public void addDead(){
		deads++;
	}

	public int getGamePlays(){
		return gameplays;
	}
	public void addGamePlay(){
		gameplays++;
	}

	public GameObject getPrincipal(){
		return principal;
	}
		
	public void setPrincipal(GameObject p){
		principal = p;
	}

	/// <summary>
	/// totuVisit is not saved, so it starts true on each launch.
	/// </summary>
	public void setTuto(bool t){
		totuVisit = t;
	}
	public bool getTuto(){
		return totuVisit;
	}
}
