/*
 * Drives the menu canvas. On Start it reads the sound, quality and music flags from ControlGame
 * and shows the alternate sprite on both paired icons for each flag that is off. Unless
 * getFristTime is false, it also animates a bouncing hand with a fading arrow. Button handlers
 * flip those flags through ControlGame, load scenes, open sharing and the leaderboard, and show or
 * hide the options, ranking and sub-menu panels. They do this by enabling or disabling Image, Text
 * and Button components rather than deactivating objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class optionsInGame : MonoBehaviour {

	public ControlGame controlGame;
	string state = "menu";

	//imagenes options
	Sprite soundImg1;
	public Sprite soundImg2;
	Sprite qualityImg1;
	public Sprite qualityImg2;
	Sprite musicImg1;
	public Sprite musicImg2;

	public Image soundImage;
	public Image qualityImage;
	public Image musicImage;
	public Image soundImage2;
	public Image qualityImage2;
	public Image musicImage2;

	public GameObject ranking;
	public GameObject options;
	public GameObject canvas;

	private bool activeTuto=true;
	private bool up;
	private Vector3 pos;
	public Image hand;
	public Image arrow;
	public float speed = 120;
	public float marge = 40;

	// Use this for initialization
	void Start () {
		controlGame = GameObject.Find("ControlGame").GetComponent<ControlGame>();
		// Captures the inspector-set sprites as the images for the "on" state before anything
		// swaps them below; the toggle methods restore these.
		soundImg1 = soundImage.sprite;
		qualityImg1 = qualityImage.sprite;
		musicImg1 = musicImage.sprite;

		// The hand's starting position is the top of its bounce and the reference for the arrow's
		// fade.
		pos = hand.transform.position;
		if(!controlGame.getFristTime()){
			desactiveTuto();
		}

		if(!controlGame.getSound()){
			soundImage.sprite=soundImg2;
			soundImage2.sprite=soundImg2;
		}
		if(!controlGame.getQuality()){
			qualityImage.sprite=qualityImg2;
            qualityImage2.sprite=qualityImg2;
		}
		if(!controlGame.getMusic()){
			musicImage.sprite=musicImg2;
            musicImage2.sprite=musicImg2;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(activeTuto){
			// The hand moves down until it is more than marge below pos, then back up until it is
			// above pos, repeating at a constant speed.
			if(!up){
				hand.transform.Translate(0,speed*Time.deltaTime*-1,0);
				if(hand.transform.position.y+marge<pos.y){
					up=true;
				}
			}else{
				hand.transform.Translate(0,speed*Time.deltaTime,0);
				if(hand.transform.position.y>pos.y){
					up=false;
				}
			}

			Color a = arrow.color;
			// Alpha is 0.5 at the top and rises linearly as the hand drops. With marge 40, a hand
			// 40 below pos gives 40/40/2+0.5 = 1.
			a.a = ((pos.y-hand.transform.position.y)/marge)/2+0.5f;
			arrow.color=a;
			
		}
	}

	/// <summary>
	/// Hides the hand and arrow and stops the animation in Update; Start calls it when getFristTime
	/// returns false.
	/// </summary>
	public void desactiveTuto(){
		hand.enabled=false;
		arrow.enabled=false;
		activeTuto=false;
	}

	
	/// <summary>
	/// Each toggle reads the current flag and writes the opposite one. It updates both icon copies
	/// and applies the matching ControlGame action.
	/// </summary>
	public void changeMusic(){
		if(!controlGame.getMusic()){
            musicImage.sprite = musicImg1;
            musicImage2.sprite = musicImg1;
			controlGame.setMusic(true);
			controlGame.musicActive();
		}else{
            musicImage.sprite = musicImg2;
            musicImage2.sprite = musicImg2;
			controlGame.setMusic(false);
			controlGame.musicDisable();
		}
	}

	public void changeSound(){
		if(!controlGame.getSound()){
            soundImage.sprite = soundImg1;
            soundImage2.sprite = soundImg1;
			controlGame.setSound(true);
			// Sound is applied globally through AudioListener.volume, set to 1 or 0.
			AudioListener.volume = 1;
		}else{
            soundImage.sprite = soundImg2;
            soundImage2.sprite = soundImg2;
			controlGame.setSound(false);
			AudioListener.volume = 0;
		}
	}

	public void changeQuality(){
		if(!controlGame.getQuality()){
            qualityImage.sprite = qualityImg1;
            qualityImage2.sprite = qualityImg1;
			controlGame.setQuality(true);
			controlGame.goodQuality();
		}else{
            qualityImage.sprite = qualityImg2;
            qualityImage2.sprite = qualityImg2;
			controlGame.setQuality(false);
			controlGame.badQuality();
		}
	}
	/*/////////////////////////////////////////
	Boton de Tutorial
	*/
	public void goToGame(){
        controlGame.activeAds();
		Application.LoadLevel("game");
	}
	/*/////////////////////////////////////////
	Boton de SUBMENU(exit y not exit)
	*/
	public void exit(){
		// Shows the sub-menu's tagged Images, Texts and Buttons, the ones notExit hides.
		GameObject canvasOptions = controlGame.getPrincipal().GetComponent<SceneLogic>().canvasOptions;

		//Reactivar las imagenes
		Debug.Log("hi");
		// GetComponentsInChildren skips components on inactive GameObjects by default, so only
		// tagged elements under active objects are re-enabled.
		Image[] images = canvasOptions.GetComponentsInChildren<Image>();
		foreach(Image img in images){
			if(img.tag=="subMenu"){
				Debug.Log("b");
				img.enabled=true;
			}
		}
		//Reactivar las letras
		Text[] texts = canvasOptions.GetComponentsInChildren<Text>();
		foreach(Text txt in texts){
			Debug.Log(txt.text);
			if(txt.tag=="subMenu"){
				txt.enabled=true;
			}
		}
		//Reactivar los botones
		Button[] buttons = canvasOptions.GetComponentsInChildren<Button>();
		foreach(Button b in buttons){
			Debug.Log(b.gameObject.name);
			if(b.tag=="subMenu"){
				b.enabled=true;
			}
		}
	}

	/// <summary>
	/// Mirrors exit: disables the same subMenu-tagged Image, Text and Button components, so both
	/// methods must match on tag and component types.
	/// </summary>
	public void notExit(){
		GameObject canvasOptions = controlGame.getPrincipal().GetComponent<SceneLogic>().canvasOptions;

		Image[] images = canvasOptions.GetComponentsInChildren<Image>();
		foreach(Image img in images){
			if(img.tag=="subMenu"){
				img.enabled=false;
			}
		}

		Text[] texts = canvasOptions.GetComponentsInChildren<Text>();
		foreach(Text txt in texts){
			if(txt.tag=="subMenu"){
				txt.enabled=false;
			}
		}

		Button[] buttons = canvasOptions.GetComponentsInChildren<Button>();
		foreach(Button b in buttons){
			if(b.tag=="subMenu"){
				b.enabled=false;
			}
		}
	}

	public void goToMenu(){
        controlGame.activeAds();
		Application.LoadLevel("principal_menu");
	}

	public void goToMoreGames(){
		controlGame.goToMoreGames();
	}

	public void goToFacebook(){
		// The public-score flag is set only around the goToFacebook call and cleared right after
		// it.
		controlGame.setPublicScore(true);
		controlGame.goToFacebook();
        controlGame.setPublicScore(false);
	}

	public void goToTwitter(){
		controlGame.scoreTwitter();
	}

	public void submitScore(){
		// Only shows the leaderboard for the given id; no score value is passed.
		GoogleGPGS.Instance().ShowLeaderboard("LEADERBOARD_ID_SCORE");
	}
	/*/////////////////////////////////////
	Activar/Descativar 
	*/

	public void goToOptions(){
		// Enables everything under options, then disables all Buttons under canvas, then
		// re-enables the options buttons. If options sits inside canvas, this order keeps its
		// buttons enabled.
		Image[] imagen = options.GetComponentsInChildren<Image>();
		foreach(Image img in imagen){
			img.enabled=true;
		}
		Text[] texto = options.GetComponentsInChildren<Text>();
		foreach(Text txt in texto){
			txt.enabled=true;
		}
		Button[] boton = canvas.GetComponentsInChildren<Button>();
		foreach(Button bot in boton){
			bot.enabled=false;
		}
		boton = options.GetComponentsInChildren<Button>();
		foreach(Button bot in boton){
			bot.enabled=true;
		}
	}

	public void exitOptions(){
		Image[] imagen = options.GetComponentsInChildren<Image>();
		foreach(Image img in imagen){
			img.enabled=false;
		}
		Text[] texto = options.GetComponentsInChildren<Text>();
		foreach(Text txt in texto){
			txt.enabled=false;
		}
		// Re-enables every Button under canvas after the options Images and Texts are hidden.
		Button[] boton = canvas.GetComponentsInChildren<Button>();
		foreach(Button bot in boton){
			bot.enabled=true;
		}

	}
	
	/// <summary>
	/// Hides only the ranking Images; its Text components are not touched, and the canvas buttons
	/// are re-enabled.
	/// </summary>
	public void exitRanking(){
		Image[] imagen = ranking.GetComponentsInChildren<Image>();
		foreach(Image img in imagen){
			img.enabled=false;
		}
		Button[] boton = canvas.GetComponentsInChildren<Button>();
		foreach(Button bot in boton){
			bot.enabled=true;
		}
	}
}
