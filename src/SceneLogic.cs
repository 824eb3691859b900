/*
 * Runs one round of a pose-matching game: the player taps and swipes four cactus limbs into
 * positions, and each arriving wall is checked against a pose drawn from a 36-row table. Start
 * loads sounds, pose textures and one pooled wall per pose, then picks the first pose. Update has
 * two phases. While alive it drives input, wall timing and idle motion; once dead it slows down,
 * takes taps on the falling cactus and sways the camera. verifyClash links the phases: a match
 * picks the next pose, and a mismatch calls dead and clears the pose. finalyDead ends the round,
 * records score and medals through the shared ControlGame object and shows the death canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SceneLogic : MonoBehaviour {

	/// <summary>
	/// The banner sprites shown in cactualityZone on the first, second and third scored hit of the
	/// falling cactus; later hits keep the third.
	/// </summary>
	public Sprite cactualiti1;
	public Sprite cactualiti2;
	public Sprite cactualiti3;
	public Image cactualityZone;
	public GameObject cactus;

	public GameObject wall;
	public Text scoreText;
	public Text scoreText2;
	public Image advertsRecipient;
	/// <summary>
	/// Texture of the current pose, set by newAdvert from advertsTextures and set to null by
	/// verifyClash on a mismatch; OnGUI shows or hides the preview from it.
	/// </summary>
	private Texture2D advert;

	/// <summary>
	/// Number of poses, which is every combination of three positions per hand and two per foot: 3
	/// × 3 × 2 × 2 = 36. It sizes adverts, advertsTextures and walls alike.
	/// </summary>
	public const int NUM_ADVERTS = 36;

	public ControlGame controlGame;

	public Image arrow;

	public Image pushButon;

	public GameObject canvasGame;
	public GameObject canvasOptions;
	public GameObject canvasDead;

	/// <summary>
	/// Pose table with one row per pose and columns right hand, left hand, right foot, left foot,
	/// in the same encoding as the CurrentPosition fields; row i pairs with advertsTextures[i] and
	/// walls[i].
	/// </summary>
	int[][] adverts = new int[NUM_ADVERTS][];
	Texture2D[] advertsTextures = new Texture2D[NUM_ADVERTS];

	/// <summary>
	/// Current limb positions. Hands: 0 shows the Up model, 1 the Rect model, 2 the Down model, and
	/// 3 is drawn like 1 and compared as 1. Feet: 1 shows the Down model, 0 the Rect model. After a
	/// death, -1 marks a limb already torn off.
	/// </summary>
	int CurrentPositionRightHand = 0;
	int CurrentPositionLeftHand = 0;
	int CurrentPositionRightFoot = 1;
	int CurrentPositionLeftFoot = 1;

	/// <summary>
	/// Fixed order of pose rows used for the first eight walls while fristTime is set, read by
	/// newAdvert through wallspass.
	/// </summary>
	int [] listPos = new int[8];

	public GameObject rightHandDown;
	public GameObject rightHandRect;
	public GameObject rightHandUp;
	
	public GameObject leftHandDown;
	public GameObject leftHandRect;
	public GameObject leftHandUp;
	
	public GameObject rightFootDown;
	public GameObject rightFootRect;
	
	public GameObject leftFootDown;
	public GameObject leftFootRect;

	public GameObject cilindre;

	public GameObject terrain;

	private AudioSource soundGameOver;

	public Text scoreTextDef;
	
	/// <summary>
	/// Run score; it grows every unpaused frame by speed × deltaTime × 25, so at the default speed
	/// of 25 it gains 625 per second, plus 5000 per scored hit on the falling cactus.
	/// </summary>
	float score;
	public float speed = 25.0f;

	/// <summary>
	/// Copied from ControlGame in Start; while true, newAdvert serves listPos before switching to
	/// random poses.
	/// </summary>
	bool fristTime;

	/*SOUNDS*/
	private AudioSource soundChangeCactus;
	private AudioSource soundClash;
	private AudioSource soundClash2;
	private AudioSource soundPassWall;
	private AudioSource soundReadyGo;
	private AudioSource cactusalitySound;
	private AudioSource finishHimSound;
	/// <summary>
	/// timeSRG is when the start sound is due, 0.8 s after Start, and soundRG keeps it from playing
	/// more than once.
	/// </summary>
	private float timeSRG = 0;
	private bool soundRG = false;
	private int contLog = 0;
	/*SOUNDS*/
	private bool partRi = false,partLe=false;
	private bool isDead = false;
	/// <summary>
	/// When the cactuality banner was last shown; deadLogic hides it 2 seconds later.
	/// </summary>
	private float timeCactuality = 0;
	private float survivalTime = 3.0f;
	/// <summary>
	/// Minimum gap in seconds between taps that deadLogic turns into jumps.
	/// </summary>
	private float timeTouchRespawn = 0.2f;
	/// <summary>
	/// Upward impulse applied to the cactus on each jump.
	/// </summary>
	private float forceImpulse = 10.0f;
	/// <summary>
	/// Set until the first jump, which dead makes itself; that jump only launches the cactus and
	/// never scores or removes a limb.
	/// </summary>
	private bool fristJump = true;
	private float deadTime = 0;
	private float timeTouch = 0;
	/// <summary>
	/// Limbs still attached. dead subtracts one per mismatched limb and each scored jump one more;
	/// at zero, jump stops launching the cactus.
	/// </summary>
	private int extremities = 4;
	/// <summary>
	/// Pool of one wall instance per pose, created in Start and reused: createBox moves
	/// walls[numAdvert] to the spawn wall's x and activates it.
	/// </summary>
	private GameObject[] walls = new GameObject[NUM_ADVERTS];
	/// <summary>
	/// Pose row in force at the death, kept after verifyClash clears numAdvert so jump can still
	/// compare limbs with it.
	/// </summary>
	int numAdvertRemember = -1;

	/// <summary>
	/// timeHitCactus is the earliest time a tap may score another hit; the death and each hit push
	/// it 0.5 s (timeRespawnHit) ahead.
	/// </summary>
	private float  timeHitCactus = 0,timeRespawnHit=0.5f;
	private int cactualityes =0;

	/// <summary>
	/// Idle camera sway: the offset moves 0.001 per frame between -0.02 and 0.02 and is added to
	/// the position every frame. One back-and-forth takes 80 frames, so its speed follows frame
	/// rate, not seconds.
	/// </summary>
	private float maxAnimationCamera = 0.02f, animationCamera = 0.0f,speedAnimationCamera=0.001f;
	private bool moveCamToLeft = true;

	/// <summary>
	/// Same oscillation, used by moveCamera along the forward axis during the death phase.
	/// </summary>
	private float maxAnimationCameraZoom = 0.02f, animationCameraZoom = 0.0f,speedAnimationCameraZoom=0.001f;
	private bool moveCamToLeftZoom = true;

	/// <summary>
	/// Same oscillation, applied by animations to the cactus scale.
	/// </summary>
	private float maxAnimationCactus = 0.02f, animationCactus = 0.0f,speedAnimationCactus=0.001f;
	private bool moveCactusToLeft = true;

	/// <summary>
	/// The wall interval starts at 5.0 s and shrinks 0.1 s per wall until it reaches the 2.8 s
	/// floor, about 22 walls in; timePastCreateWall is when the last wall was sent.
	/// </summary>
	private float timeCreateWallMax = 2.8f, timeCreateWallRange = 0.1f, timeCreateWallIni = 5.0f, timeCreateWall = 5.0f, timePastCreateWall = 0.0f;
	private Vector3 posIniWall;
	/// <summary>
	/// Row of the current pose in adverts, or -1 when none is active; verifyClash skips its check
	/// at -1.
	/// </summary>
	private int numAdvert = -1;
	/// <summary>
	/// Count of poses handed out by newAdvert, including the first one from Start; it indexes
	/// listPos.
	/// </summary>
	private int wallspass = 0;

	void Start () {


		// Each sound gets its own AudioSource on this object, so several can overlap; panLevel 0
		// plays them as 2D sounds.
		soundGameOver = gameObject.AddComponent<AudioSource>();
		soundGameOver.clip = Resources.Load("sonidos_y_musica/gameover") as AudioClip;
		soundGameOver.panLevel = 0.0f;
		soundGameOver.volume = 0.5f;

		cactusalitySound = gameObject.AddComponent<AudioSource>();
		cactusalitySound.clip = Resources.Load("sonidos_y_musica/cactusality") as AudioClip;
		cactusalitySound.panLevel = 0.0f;
		cactusalitySound.volume = 0.5f;

		finishHimSound = gameObject.AddComponent<AudioSource>();
		finishHimSound.clip = Resources.Load("sonidos_y_musica/finish_him") as AudioClip;
		finishHimSound.panLevel = 0.0f;
		finishHimSound.volume = 0.5f;

		soundChangeCactus = gameObject.AddComponent<AudioSource>();
		soundChangeCactus.clip = Resources.Load("sonidos_y_musica/girobrazo") as AudioClip;
		soundChangeCactus.panLevel = 0.0f;
		soundChangeCactus.volume = 1.0f;

		soundClash = gameObject.AddComponent<AudioSource>();
		soundClash.clip = Resources.Load("sonidos_y_musica/Bash1-Spud-749") as AudioClip;
		soundClash.panLevel = 0.0f;
		soundClash.volume = 1.0f;

		soundClash2 = gameObject.AddComponent<AudioSource>();
		soundClash2.clip = Resources.Load("sonidos_y_musica/choqueSuelo") as AudioClip;
		soundClash2.panLevel = 0.0f;
		soundClash2.volume = 1.0f;

		soundPassWall = gameObject.AddComponent<AudioSource>();
		soundPassWall.clip = Resources.Load("sonidos_y_musica/Whoosh-Starfox2-1545") as AudioClip;
		soundPassWall.panLevel = 0.0f;
		soundPassWall.volume = 0.5f;

		soundReadyGo = gameObject.AddComponent<AudioSource>();
		soundReadyGo.clip = Resources.Load("sonidos_y_musica/readygo") as AudioClip;
		soundReadyGo.panLevel = 0.0f;
		soundReadyGo.volume = 0.5f;

		// Schedules the start sound 0.8 s ahead; Update plays it once that time has passed.
		timeSRG = Time.time + 0.8f;

		// Each row holds one value per limb, making the table 36 × 4.
		for(int i=0; i < adverts.Length; i++){
			adverts[i] = new int[extremities];
		}

		// Rows run in four blocks of nine, by feet: (1,1) for rows 0–8, (0,1) for 9–17, (1,0) for
		// 18–26 and (0,0) for 27–35. Each block cycles through the nine hand pairs in the same
		// order.
		adverts[0][0] = 1;
		adverts[0][1] = 1;
		adverts[0][2] = 1;
		adverts[0][3] = 1;
		adverts[1][0] = 0;
		adverts[1][1] = 1;
		adverts[1][2] = 1;
		adverts[1][3] = 1;
		adverts[2][0] = 2;
		adverts[2][1] = 1;
		adverts[2][2] = 1;
		adverts[2][3] = 1;
		adverts[3][0] = 1;
		adverts[3][1] = 2;
		adverts[3][2] = 1;
		adverts[3][3] = 1;
		adverts[4][0] = 1;
		adverts[4][1] = 0;
		adverts[4][2] = 1;
		adverts[4][3] = 1;
		adverts[5][0] = 0;
		adverts[5][1] = 0;
		adverts[5][2] = 1;
		adverts[5][3] = 1;
		adverts[6][0] = 0;
		adverts[6][1] = 2;
		adverts[6][2] = 1;
		adverts[6][3] = 1;
		adverts[7][0] = 2;
		adverts[7][1] = 2;
		adverts[7][2] = 1;
		adverts[7][3] = 1;
		adverts[8][0] = 2;
		adverts[8][1] = 0;
		adverts[8][2] = 1;
		adverts[8][3] = 1;
		adverts[9][0] = 1;
		adverts[9][1] = 1;
		adverts[9][2] = 0;
		adverts[9][3] = 1;
		adverts[10][0] = 0;
		adverts[10][1] = 1;
		adverts[10][2] = 0;
		adverts[10][3] = 1;
		adverts[11][0] = 2;
		adverts[11][1] = 1;
		adverts[11][2] = 0;
		adverts[11][3] = 1;
		adverts[12][0] = 1;
		adverts[12][1] = 2;
		adverts[12][2] = 0;
		adverts[12][3] = 1;
		adverts[13][0] = 1;
		adverts[13][1] = 0;
		adverts[13][2] = 0;
		adverts[13][3] = 1;
		adverts[14][0] = 0;
		adverts[14][1] = 0;
		adverts[14][2] = 0;
		adverts[14][3] = 1;
		adverts[15][0] = 0;
		adverts[15][1] = 2;
		adverts[15][2] = 0;
		adverts[15][3] = 1;
		adverts[16][0] = 2;
		adverts[16][1] = 2;
		adverts[16][2] = 0;
		adverts[16][3] = 1;
		adverts[17][0] = 2;
		adverts[17][1] = 0;
		adverts[17][2] = 0;
		adverts[17][3] = 1;
		adverts[18][0] = 1;
		adverts[18][1] = 1;
		adverts[18][2] = 1;
		adverts[18][3] = 0;
		adverts[19][0] = 0;
		adverts[19][1] = 1;
		adverts[19][2] = 1;
		adverts[19][3] = 0;
		adverts[20][0] = 2;
		adverts[20][1] = 1;
		adverts[20][2] = 1;
		adverts[20][3] = 0;
		adverts[21][0] = 1;
		adverts[21][1] = 2;
		adverts[21][2] = 1;
		adverts[21][3] = 0;
		adverts[22][0] = 1;
		adverts[22][1] = 0;
		adverts[22][2] = 1;
		adverts[22][3] = 0;
		adverts[23][0] = 0;
		adverts[23][1] = 0;
		adverts[23][2] = 1;
		adverts[23][3] = 0;
		adverts[24][0] = 0;
		adverts[24][1] = 2;
		adverts[24][2] = 1;
		adverts[24][3] = 0;
		adverts[25][0] = 2;
		adverts[25][1] = 2;
		adverts[25][2] = 1;
		adverts[25][3] = 0;
		adverts[26][0] = 2;
		adverts[26][1] = 0;
		adverts[26][2] = 1;
		adverts[26][3] = 0;
		adverts[27][0] = 1;
		adverts[27][1] = 1;
		adverts[27][2] = 0;
		adverts[27][3] = 0;
		adverts[28][0] = 0;
		adverts[28][1] = 1;
		adverts[28][2] = 0;
		adverts[28][3] = 0;
		adverts[29][0] = 2;
		adverts[29][1] = 1;
		adverts[29][2] = 0;
		adverts[29][3] = 0;
		adverts[30][0] = 1;
		adverts[30][1] = 2;
		adverts[30][2] = 0;
		adverts[30][3] = 0;
		adverts[31][0] = 1;
		adverts[31][1] = 0;
		adverts[31][2] = 0;
		adverts[31][3] = 0;
		adverts[32][0] = 0;
		adverts[32][1] = 0;
		adverts[32][2] = 0;
		adverts[32][3] = 0;
		adverts[33][0] = 0;
		adverts[33][1] = 2;
		adverts[33][2] = 0;
		adverts[33][3] = 0;
		adverts[34][0] = 2;
		adverts[34][1] = 2;
		adverts[34][2] = 0;
		adverts[34][3] = 0;
		adverts[35][0] = 2;
		adverts[35][1] = 0;
		adverts[35][2] = 0;
		adverts[35][3] = 0;

		
		// Resource names are numbered from 1, so row i uses the texture with suffix i + 1.
		for(int i=0; i < NUM_ADVERTS; i++){
			int j = i+1;
			advertsTextures[i] = Resources.Load("avisos/aviso"+ j) as Texture2D;
		}


		// One wall per pose, made into triggers and linked to this object through its wall
		// component; createBox later moves them into play.
		for(int i=0; i < NUM_ADVERTS; i++){
			int j = i + 1;
			GameObject wallGO = Resources.Load("walls/muro" + j) as GameObject;
			walls[i] = Instantiate(wallGO) as GameObject;
			walls[i].GetComponent<BoxCollider>().isTrigger = true;
			walls[i].GetComponent<wall>().asociate(this.gameObject);
		}

		// Needs a scene object named ControlGame. It is told about this object and switched to
		// game music before the flags below are read.
		controlGame = GameObject.Find("ControlGame").GetComponent<ControlGame>();
		controlGame.setPrincipal(this.gameObject);
		controlGame.changeMusicGame();

		// Only raises the local flag; newAdvert clears the stored one in ControlGame once a first
		// run has passed eight walls.
		if(controlGame.getFristTime()){
			fristTime = true;
		}

		// Counts plays until the medal is held. Below 25 the count rises by one; at 25 or more the
		// medal is granted instead, and after that nothing is counted.
		if(!controlGame.getMedalNeedHelmet()){
			if(controlGame.getGamePlays() >= 25){
				controlGame.activeMedalNeedHelmet();
				Debug.Log("Need helmet");
				if(controlGame.getLoged()){
					GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_NEED_HELMET");
				}
			}else{
				controlGame.addGamePlay();
			}
		}
		
		// Tutorial rows into adverts. For example, entry 0 is row 1, (0, 1, 1, 1), which the
		// starting pose (0, 0, 1, 1) reaches by moving only the left hand from 0 to 1.
		listPos[0] = 1;
		listPos[1] = 4;
		listPos[2] = 1;
		listPos[3] = 5;
		listPos[4] = 9;
		listPos[5] = 18;
		listPos[6] = 27;
		listPos[7] = 2;

		posIniWall = wall.transform.position;
		// Restarts the wall interval and its clock now, so the first wall goes out 5 s after
		// Start.
		timeCreateWall = timeCreateWallIni;
		timePastCreateWall = Time.time;

		// Must follow the listPos setup and the fristTime check, since newAdvert reads both to
		// choose the first pose.
		newAdvert();

		// pause and the death canvas set the time scale to 0, so the new round puts it back to
		// normal speed.
		Time.timeScale = 1.0f;
		controlGame.setPause(false);

		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.Bottom, false);

	}

	/// <summary>
	/// A new sprite is created from the pose texture whenever the pose changes, so the wall preview
	/// always shows the current pose; once advert is null after a death, the preview is hidden.
	/// </summary>
	void OnGUI(){

		if(advert != null){
			advertsRecipient.GetComponent<Image>().enabled = true;
			// The sprite takes the Image's rect size with its origin moved to 0, 0, so it is cut
			// from the texture's corner; rectTransform.pivot is normalised like the pivot
			// Sprite.Create expects.
			Rect rect = advertsRecipient.GetComponent<Image>().rectTransform.rect;
			rect.x = 0.0f;
			rect.y = 0.0f;
			Vector2 pivot = advertsRecipient.GetComponent<Image>().rectTransform.pivot;
			// Rebuilding only when the texture differs avoids making a new sprite on every GUI
			// event.
			if(advertsRecipient.GetComponent<Image>().sprite == null || advertsRecipient.GetComponent<Image>().sprite.texture != advert){
				advertsRecipient.GetComponent<Image>().sprite = Sprite.Create(advert,rect,pivot);
			}
		}else{
			advertsRecipient.GetComponent<Image>().enabled = false;
		}
		// Both labels show the score truncated toward zero.
		scoreText.text = "Score: " + ((int)score).ToString();
		scoreText2.text = "Score: " + ((int)score).ToString();
	}

	void Update () {
		// Escape pauses a running game; pressed again while paused, it leaves to the menu through
		// optionsInGame.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(!controlGame.getPause()){
				pause();
			}else{
				GetComponent<optionsInGame>().goToMenu();
			}
		}

		if(!soundRG){
			if(timeSRG < Time.time){
				soundRG = true;
				soundReadyGo.Play();
			}
		}

		// Score keeps rising after death, but stopSpeed lowers speed each frame so the gain fades;
		// from 25 at 3 per second, speed reaches zero after about 8.3 s.
		if(!controlGame.getPause()){
			score+=(speed*Time.deltaTime*25);
			// Alive frames handle input, wall timing and idle motion; dead frames slow down, take
			// taps on the falling cactus and sway the camera.
			if(!isDead){
				buttons();
				createBox();
				animations();
			}else{
				stopSpeed();
				deadLogic();
				moveCamera();
				contLog++;
			}
		}
	}

	/// <summary>
	/// Freezes time, swaps the game canvas for the options canvas and stops the foot particles;
	/// reload reverses these steps.
	/// </summary>
	public void pause(){
		Time.timeScale = 0.0f;
		canvasOptions.GetComponent<Canvas>().enabled = true;
		canvasGame.GetComponent<Canvas>().enabled = false;
		controlGame.setPause(true);
		leftFootDown.GetComponentInChildren<ParticleSystem>().Stop();
		rightFootDown.GetComponentInChildren<ParticleSystem>().Stop();
	}

	public void reload(){
		Time.timeScale = 1.0f;
		canvasOptions.GetComponent<Canvas>().enabled = false;
		canvasGame.GetComponent<Canvas>().enabled = true;
		controlGame.setPause(false);
		// Particles resume only for feet in position 1, the only position in which the foot
		// methods play them, and not at all after a death.
		if(!isDead){
			if(CurrentPositionLeftFoot == 1){
				leftFootDown.GetComponentInChildren<ParticleSystem>().Play();
			}
			if(CurrentPositionRightFoot == 1){
				rightFootDown.GetComponentInChildren<ParticleSystem>().Play();
			}
		}
	}

	/// <summary>
	/// Shows the death canvas with the score read back from ControlGame, so finalyDead must call
	/// setScore before this.
	/// </summary>
	private void activeCanvasDead(){
		Time.timeScale = 0.0f;
		canvasDead.GetComponent<Canvas>().enabled = true;
		canvasGame.GetComponent<Canvas>().enabled = false;
		controlGame.setPause(true);
		leftFootDown.GetComponentInChildren<ParticleSystem>().Stop();
		rightFootDown.GetComponentInChildren<ParticleSystem>().Stop();
		scoreTextDef.text = "Your score: " + controlGame.getScore().ToString();
		controlGame.changeMusicMenu();
		soundGameOver.Play();
	}

	/// <summary>
	/// Runs once, from verifyClash on a mismatch. It stops body collisions and hints and tears off
	/// each limb that differs from the pose row. It then records the surviving pose for the
	/// flying-cactus medal, gives the remaining limbs sphere colliders, and turns the cactus into a
	/// falling rigidbody with its first launch.
	/// </summary>
	private void dead(){
		cilindre.GetComponent<Rigidbody>().detectCollisions = false;

		GetComponent<optionsInGame>().desactiveTuto();

		cactualityZone.enabled = true;
		timeCactuality = Time.time;
		finishHimSound.Play();

		soundClash.Play();
		isDead = true;
		deadTime = Time.time;
		rightFootDown.GetComponentInChildren<ParticleSystem>().Stop();
		leftFootDown.GetComponentInChildren<ParticleSystem>().Stop();
		advertsRecipient.enabled = false;
		arrow.gameObject.GetComponent<blink>().desactive();
		pushButon.enabled = true;
		int a = CurrentPositionRightHand;
		int b = CurrentPositionLeftHand;
		int c = CurrentPositionRightFoot;
		int d = CurrentPositionLeftFoot;

		// Hand value 3 is drawn like 1, so it is compared as 1.
		if(a == 3){
			a =	1;
		}
		if(b == 3){
			b = 1;
		}

		// Needs numAdvert still set, which is why verifyClash calls dead before clearing it.
		int[] advertUse = adverts[numAdvert];

		// A mismatched limb is removed and its local copy set to -1, marking it lost for the steps
		// below. Example: row 1 is (0, 1, 1, 1); with pose (0, 2, 0, 1) the left hand and right
		// foot come off, extremities drops from 4 to 2, and the locals become (0, -1, -1, 1).
		if(advertUse[0] != a){
			extremities--;
			if(a == 0){
				extractExtremity(rightHandUp);
			}else if(a == 1){
				extractExtremity(rightHandRect);
			}else{
				extractExtremity(rightHandDown);
			}
			a = -1;
		}
		if(advertUse[1] != b){
			extremities--;
			if(b == 0){
				extractExtremity(leftHandUp);
			}else if(b == 1){
				extractExtremity(leftHandRect);
			}else{
				extractExtremity(leftHandDown);
			}
			b = -1;
		}
		if(advertUse[2] != c){
			extremities--;
			if(c == 0){
				extractExtremity(rightFootRect);
			}else{
				extractExtremity(rightFootDown);
			}
			c = -1;
		}
		if(advertUse[3] != d){
			extremities--;
			if(d == 0){
				extractExtremity(leftFootRect);
			}else{
				extractExtremity(leftFootDown);
			}
			d = -1;
		}

		// Only when at least one limb survived is the surviving pose compared with the stored
		// figures. A matching entry ends the scan. An empty slot (all four -1) among the first
		// four takes the pose, while an empty slot at index 4 or later grants the medal instead.
		if(!controlGame.getMedalFlyngCactus()){
			if(a != -1 || b != -1 || c != -1 || d != -1){
				int[][] figuras = controlGame.getAirFigures();
				for(int i = 0; i < figuras.Length; i++){
					if(figuras[i][0] == -1 && figuras[i][1] == -1 && figuras[i][2] == -1 && figuras[i][3] == -1){
						if(i < 4){
							figuras[i][0] = a;
							figuras[i][1] = b;
							figuras[i][2] = c;
							figuras[i][3] = d;
							controlGame.setAirFigures(figuras);
							i = 5;
						}else{
							controlGame.activeMedalFlyngCactus();
							Debug.Log("Flying cactusr");
							if(controlGame.getLoged()){
								GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_FLYING_CACTUS");
							}
						}
					}else if(figuras[i][0] == a && figuras[i][1] == b && figuras[i][2] == c && figuras[i][3] == d){
						i = 5;
					}
				}
			}
		}

		//RIGHT
		if(a == 0){
			rightHandRect.GetComponent<BoxCollider>().enabled = false;
			rightHandDown.GetComponent<BoxCollider>().enabled = false;
			rightHandUp.GetComponent<BoxCollider>().enabled = false;
			rightHandUp.AddComponent<SphereCollider>();
		}else if(a == 1){
			rightHandUp.GetComponent<BoxCollider>().enabled = false;
			rightHandDown.GetComponent<BoxCollider>().enabled = false;
			rightHandRect.GetComponent<BoxCollider>().enabled = false;
			rightHandRect.AddComponent<SphereCollider>();
		}else{
			rightHandUp.GetComponent<BoxCollider>().enabled = false;
			rightHandRect.GetComponent<BoxCollider>().enabled = false;
			rightHandDown.GetComponent<BoxCollider>().enabled = false;
			if(a == 2){
				rightHandDown.AddComponent<SphereCollider>();
			}
		}
		//LEFT
		if(b == 0){
			leftHandDown.GetComponent<BoxCollider>().enabled = false;
			leftHandRect.GetComponent<BoxCollider>().enabled = false;
			leftHandUp.GetComponent<BoxCollider>().enabled = false;
			leftHandUp.AddComponent<SphereCollider>();
		}else if(b == 1){
			leftHandUp.GetComponent<BoxCollider>().enabled = false;
			leftHandDown.GetComponent<BoxCollider>().enabled = false;
			leftHandRect.GetComponent<BoxCollider>().enabled = false;
			leftHandRect.AddComponent<SphereCollider>();
		}else{
			leftHandUp.GetComponent<BoxCollider>().enabled = false;
			leftHandRect.GetComponent<BoxCollider>().enabled = false;
			leftHandDown.GetComponent<BoxCollider>().enabled = false;
			if(b == 2){
				leftHandDown.AddComponent<SphereCollider>();
			}
		}
		//RIGHTFOOT
		if(c == 0){
			rightFootDown.GetComponent<BoxCollider>().enabled = false;
			rightFootRect.GetComponent<BoxCollider>().enabled = false;
			rightFootRect.AddComponent<SphereCollider>();
		}else{
			rightFootRect.GetComponent<BoxCollider>().enabled = false;
			rightFootDown.GetComponent<BoxCollider>().enabled = false;
			if(c == 1){
				rightFootDown.AddComponent<SphereCollider>();
			}
		}
		//LEFTFOOT
		if(d == 0){
			leftFootDown.GetComponent<BoxCollider>().enabled = false;
			leftFootRect.GetComponent<BoxCollider>().enabled = false;
			leftFootRect.AddComponent<SphereCollider>();
		}else{
			leftFootRect.GetComponent<BoxCollider>().enabled = false;
			leftFootDown.GetComponent<BoxCollider>().enabled = false;
			if(d == 1){
				leftFootDown.AddComponent<SphereCollider>();
			}
		}

		// With the body collider off, the cactus gets its own rigidbody, frozen in X and Z so it
		// only moves up and down.
		cilindre.GetComponent<BoxCollider>().enabled = false;
		cactus.AddComponent<Rigidbody>();
		cactus.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		// Blocks scoring hits for the next 0.5 s; the jump that follows is the first, so it only
		// launches.
		timeHitCactus = Time.time + timeRespawnHit;
		jump(cactus);
	}

	/// <summary>
	/// Lowers speed by 3 per second and clamps it to 0 once it is no longer positive.
	/// </summary>
	private void stopSpeed(){
		if(speed > 0){
			speed -= (3.0f*Time.deltaTime);
		}else{
			speed = 0.0f;
		}
	}

	/// <summary>
	/// Detaches a limb: a sphere collider 1.2 times the default radius replaces its box collider.
	/// It moves under this object's parent, so this object's motion no longer carries it, and a
	/// rigidbody flings it with an impulse of (8, 4 to 8, 0).
	/// </summary>
	private void extractExtremity(GameObject extremity){
		extremity.GetComponent<BoxCollider>().enabled = false;
		extremity.AddComponent<SphereCollider>();
		extremity.GetComponent<SphereCollider>().radius *= 1.2f;
		extremity.transform.parent = this.transform.parent;
		extremity.AddComponent<Rigidbody>();
		Vector3 forceDirection = new Vector3(2.0f,1.0f,0.0f);
		forceDirection.y += UnityEngine.Random.Range(0.0f,1.0f);
		extremity.GetComponent<Rigidbody>().AddForce(forceDirection*4.0f,ForceMode.Impulse);

		// Plays the limb's particle effect when it has one; limbs without particlesCactus are only
		// thrown.
		particlesCactus part = extremity.GetComponentInChildren<particlesCactus>();
		if(part != null){
			part.activate();
		}
	}

	private void deadLogic(){

		if(timeCactuality + 2.0f < Time.time){
			cactualityZone.enabled = false;
		}

		// A tap counts at most once per 0.2 s, and only when a ray from the main camera hits an
		// object tagged cactus within 100 units.
		if(Input.GetMouseButtonDown(0)){
			if(timeTouch < Time.time){
				timeTouch = Time.time + timeTouchRespawn;
				RaycastHit hit;
				Ray ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray1,out hit,100.0f)){
					if(hit.transform.tag == "cactus"){
						jump(cactus);
					}
				}
			}
		}
	}

	/// <summary>
	/// Launches the cactus upward while limbs remain. After the first launch, each jump outside the
	/// 0.5 s cooldown scores 5000, grants the jumping medal if missing, advances the banner and
	/// removes one more limb. With no limbs left it only grants the pickle medal if missing, which
	/// a death that mismatched all four limbs reaches on its first call.
	/// </summary>
	private void jump(GameObject gameObj){
		if(extremities > 0){
			soundClash.Play();
			// The push point is jittered by up to 0.2 on each axis, so the upward impulse also
			// spins the cactus.
			Vector3 forceLocation = cactus.transform.position;
			forceLocation.x += UnityEngine.Random.Range(-0.2f,0.2f);
			forceLocation.y += UnityEngine.Random.Range(-0.2f,0.2f);
			forceLocation.z += UnityEngine.Random.Range(-0.2f,0.2f);
			Vector3 forceDirection = new Vector3(0.0f,1.0f,0.0f);
			if(gameObj == cactus){
				
				if(!fristJump){
					if(timeHitCactus < Time.time){
					extremities--;
						timeHitCactus = Time.time + timeRespawnHit;
						score+=5000.0f;
						cactusalitySound.Play();
						if(!controlGame.getMedalJumpingCactus()){
							controlGame.activeMedalJumpingCactus();
							Debug.Log("Jumping cactus");
							if(controlGame.getLoged()){
								GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_JUMPING_CACTUS");
							}
						}
						cactualityes++;
						switch(cactualityes){
						case 1: cactualityZone.sprite = cactualiti1; break;
						case 2: cactualityZone.sprite = cactualiti2; break;
						case 3: cactualityZone.sprite = cactualiti3; break;
						}
						timeCactuality = Time.time;
						cactualityZone.enabled = true;

						int a = CurrentPositionRightHand;
						int b = CurrentPositionLeftHand;
						int c = CurrentPositionRightFoot;
						int d = CurrentPositionLeftFoot;
					
						if(a == 3){
							a =	1;
						}
						if(b == 3){
							b = 1;
						}
						
						// Only limbs still matching the death pose can be picked: limbs torn off
						// in dead already mismatch it, and each limb taken here is set to -1. The
						// first match in the order right hand, left hand, right foot, left foot
						// goes.
						int[] advertUse = adverts[numAdvertRemember];

						if(advertUse[0] == a){
							if(a == 0){
								extractExtremity(rightHandUp);
							}else if(a == 1){
								extractExtremity(rightHandRect);
							}else{
								extractExtremity(rightHandDown);
							}
							CurrentPositionRightHand = -1;
						}else if(advertUse[1] == b){
							if(b == 0){
								extractExtremity(leftHandUp);
							}else if(b == 1){
								extractExtremity(leftHandRect);
							}else{
								extractExtremity(leftHandDown);
							}
							CurrentPositionLeftHand = -1;
						}else if(advertUse[2] == c){
							if(c == 0){
								extractExtremity(rightFootRect);
							}else{
								extractExtremity(rightFootDown);
							}
							CurrentPositionRightFoot = -1;
						}else if(advertUse[3] == d){
							if(d == 0){
								extractExtremity(leftFootRect);
							}else{
								extractExtremity(leftFootDown);
							}
							CurrentPositionLeftFoot = -1;
						}
					}
				}
				fristJump = false;
				// Clearing velocity first gives every jump the same kick however fast the cactus
				// was falling.
				gameObj.GetComponent<Rigidbody>().velocity = Vector3.zero;
				gameObj.GetComponent<Rigidbody>().AddForceAtPosition(forceDirection*forceImpulse,forceLocation,ForceMode.Impulse);
			}else{
				gameObj.GetComponent<Rigidbody>().AddForce(Vector3.zero,ForceMode.Impulse);
			}
		}else{
			if(!controlGame.getMedalPickle()){
				controlGame.activeMedalPickle();
				Debug.Log("Its a pickle!");
				if(controlGame.getLoged()){
					GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_PICKLE");
				}
			}
		}
	}

	private void moveCamera(){
		// While dead the camera sways along its view axis instead, with the zoom values.
		if(moveCamToLeftZoom){
			animationCameraZoom -= speedAnimationCameraZoom;
			if(animationCameraZoom <= maxAnimationCameraZoom*-1){
				moveCamToLeftZoom = false;
			}
		}else{
			animationCameraZoom += speedAnimationCameraZoom;
			if(animationCameraZoom >= maxAnimationCameraZoom){
				moveCamToLeftZoom = true;
			}
		}
		transform.Translate(new Vector3(0.0f,0.0f,animationCameraZoom));
	}

	/// <summary>
	/// Ends the round: stores the score, submits it when logged in, grants medals, plays the
	/// landing sound, shows the death canvas and saves. setScore must come first because the
	/// leaderboard call and activeCanvasDead read the score back from ControlGame.
	/// </summary>
	public void finalyDead(){
		controlGame.setScore(score);
		if(controlGame.getLoged()){
			GoogleGPGS.Instance().SubmitScore("LEADERBOARD_ID_SCORE",controlGame.getScore());
		}
		if(!controlGame.getMedalNoMoreRoller()){
			controlGame.activeMedalNoMoreRoller();
			Debug.Log("No more roller");
			if(controlGame.getLoged()){
				GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_NO_MORE_ROLLER");
			}
		}
		// Thresholds apply to this run's score and are checked independently, so one run can grant
		// several; a score of 60000 grants the 1000, 10000 and 50000 medals not yet held.
		if(!controlGame.getMedalDiploma() && score > 1000.0f){
			controlGame.activeMedalDiploma();
			Debug.Log("Diploma");
			if(controlGame.getLoged()){
				GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_DIPLOMA");
			}
		}
		if(!controlGame.getMedalBronceRoller() && score > 10000.0f){
			controlGame.activeMedalBronceRoller();
			Debug.Log("Bronce roller");
			if(controlGame.getLoged()){
				GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_BRONZE_ROLLER");
			}
		}
		if(!controlGame.getMedalSilverRoller() && score > 50000.0f){
			controlGame.activeMedalSilverRoller();
			Debug.Log("Silver roller");
			if(controlGame.getLoged()){
				GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_SILVER_ROLLER");
			}
		}
		if(!controlGame.getMedalGoldenRoller() && score > 100000.0f){
			controlGame.activeMedalGoldenRoller();
			Debug.Log("Golden roller");
			if(controlGame.getLoged()){
				GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_GOLDEN_ROLLER");
			}
		}
		if(!controlGame.getMedalMasterRoller() && score > 500000.0f){
			controlGame.activeMedalMasterRoller();
			Debug.Log("Master roller");
			if(controlGame.getLoged()){
				GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_MASTER_ROLLER");
			}
		}
		// Deaths are counted until 100; then the medal is granted and counting stops.
		if(!controlGame.getMedalZombie()){
			if(controlGame.getDeads() >= 100){
				controlGame.activeMedalZombie();
				Debug.Log("Zombie cactus");
				if(controlGame.getLoged()){
					GoogleGPGS.Instance().UnlockAchievement("ACHIEVEMENT_ID_ZOMBIE_CACTUS");
				}
			}else{
				controlGame.addDead();
			}
		}

		soundClash2.Play();
		activeCanvasDead();
		// Saves last, so every medal flag and count set above is stored.
		controlGame.save();
	}

	/// <summary>
	/// Idle motion for each living frame: the camera offset sways sideways, and the cactus scale
	/// squashes and stretches with the same kind of oscillation.
	/// </summary>
	private void animations(){
		if(moveCamToLeft){
			animationCamera -= speedAnimationCamera;
			if(animationCamera <= maxAnimationCamera*-1){
				moveCamToLeft = false;
			}
		}else{
			animationCamera += speedAnimationCamera;
			if(animationCamera >= maxAnimationCamera){
				moveCamToLeft = true;
			}
		}
		transform.Translate(new Vector3(animationCamera,0.0f,0.0f));

		if(!isDead){
			if(moveCactusToLeft){
				animationCactus -= speedAnimationCactus;
				if(animationCactus <= maxAnimationCactus*-1){
					moveCactusToLeft = false;
				}
			}else{
				animationCactus += speedAnimationCactus;
				if(animationCactus >= maxAnimationCactus){
					moveCactusToLeft = true;
				}
			}
			Vector3 scl = cactus.transform.localScale;

			// Width and depth gain half of what height loses. Each frame adds to the scale already
			// there, and over one 80-frame cycle the additions roughly cancel.
			scl.x += animationCactus/2;
			scl.y += animationCactus*-1;
			scl.z += animationCactus/2;

			cactus.transform.localScale = scl;
		}
	}

	private void createBox(){
		
		// Once the interval has passed, the pooled wall for the current pose moves to the spawn
		// wall's x and is activated, so the wall sent belongs to the pose being previewed.
		if(timePastCreateWall + timeCreateWall < Time.time){
			timePastCreateWall = Time.time;
			if(wall != null){
				Vector3 posVector = walls[numAdvert].transform.position;
				posVector.x = wall.transform.position.x;
				walls[numAdvert].transform.position = posVector;
				walls[numAdvert].GetComponent<wall>().active = true;
				soundPassWall.Play();
			}


			// Each wall shortens the next interval by 0.1 s, down to the 2.8 s floor.
			timeCreateWall -= timeCreateWallRange;
			if(timeCreateWall < timeCreateWallMax){
				timeCreateWall = timeCreateWallMax;
			}
		}
	}

	/// <summary>
	/// Picks the next pose and sets its preview texture, advancing wallspass every time. In a first
	/// run, the first eight come from listPos. After those, each pick clears ControlGame's
	/// first-time flag and is drawn at random but never equal to the previous pose. In other runs
	/// any row may come, repeats included.
	/// </summary>
	private void newAdvert(){
		if(wallspass < 8 && fristTime){
			numAdvert = listPos[wallspass];
		}else if(wallspass >= 8 && fristTime){
			controlGame.setFristTime(false);
			int num = 0;
			do{
				num = UnityEngine.Random.Range(0,NUM_ADVERTS);
			}while(num == numAdvert);
			numAdvert = num;
			if(numAdvert == NUM_ADVERTS){
				numAdvert = 35;
			}
		}else{
			numAdvert = UnityEngine.Random.Range(0,NUM_ADVERTS);
			if(numAdvert == NUM_ADVERTS){
				numAdvert = 35;
			}
		}
		advert = advertsTextures[numAdvert];
		wallspass++;
	}

	/// <summary>
	/// Checks the current limbs against the active pose. A match advances to the next pose and
	/// returns true. A mismatch calls dead, keeps the row in numAdvertRemember, clears the pose and
	/// preview, and returns false. With no active pose it returns true, so a death is triggered
	/// only once.
	/// </summary>
	public bool verifyClash(){
		if(numAdvert != -1){
			int a = CurrentPositionRightHand;
			int b = CurrentPositionLeftHand;
			int c = CurrentPositionRightFoot;
			int d = CurrentPositionLeftFoot;
			
			if(a == 3){
				a =	1;
			}
			if(b == 3){
				b = 1;
			}
			
			int[] advertUse = adverts[numAdvert];
			
			if(advertUse[0] == a && advertUse[1] == b && advertUse[2] == c && advertUse[3] == d){
				newAdvert();
				return true;
			}else{
				dead();
				// numAdvert is cleared only after dead, which still needs it to compare limbs.
				numAdvertRemember = numAdvert;
				numAdvert = -1;
				advert = null;
				return false;
			}
		}else{
			return true;
		}
	}

	/// <summary>
	/// Touch input for the alive phase. A touch starting on a hand arms a swipe for that hand
	/// unless the other hand is armed; a touch on a foot toggles it at once. Hand swipes resolve on
	/// release: under 3 pixels of vertical travel cycles the hand, while a longer move lowers or
	/// raises it. Example: pressed at y 200 and released at y 150 is 50 pixels down, so the hand is
	/// lowered one step.
	/// </summary>
	private void buttons () {
		foreach(Touch t in Input.touches){
			if(t.phase == TouchPhase.Began){
				RaycastHit hit;
				Ray ray1 = Camera.main.ScreenPointToRay(t.position);
				if(Physics.Raycast(ray1,out hit,50.0f)){
					if(hit.transform.tag == "rightHand"){
						if(!desplLH){
							desplRH = true;
							// Both hands share one finger id, and a touch on one hand is ignored
							// while the other is armed.
							fingerHand = t.fingerId;
							posYRH = t.position.y;
							timRH = Time.time;
						}
					}else if(hit.transform.tag == "leftHand"){
						if(!desplRH){
							desplLH = true;
							fingerHand = t.fingerId;
							posYLH = t.position.y;
							timLH = Time.time;
						}
					}else if(hit.transform.tag == "rightFoot"){
						newPositionRightFoot();
					}else if(hit.transform.tag == "leftFoot"){
						newPositionLeftFoot();
					}
				}
			}else if(t.phase == TouchPhase.Ended && t.fingerId == fingerHand){
				// Only the finger that armed a hand resolves it on release, the hand armed earlier
				// first. Both times start at 0, and one touch resolves only one hand.
				if(timRH < timLH){
					if(desplRH){
						desplRH = false;
						// Vertical travel taken as an absolute value.
						float result = t.position.y - posYRH;
						if(result < 0){
							result *= -1;
						}
						if(result < difMinY){
							newPositionRightHand();
						}else if(t.position.y < posYRH){
							newPositionRightHandDown();
						}else{
							newPositionRightHandUp();
						}
					}else
					if(desplLH){
						GetComponent<optionsInGame>().desactiveTuto();
						desplLH = false;
						float result = t.position.y - posYLH;
						if(result < 0){
							result *= -1;
						}
						if(result < difMinY){
							newPositionLeftHand();
						}else if(t.position.y < posYLH){
							newPositionLeftHandDown();
						}else{
							newPositionLeftHandUp();
						}
					}
				}else{
					if(desplLH){
						desplLH = false;
						float result = t.position.y - posYLH;
						if(result < 0){
							result *= -1;
						}
						if(result < difMinY){
							newPositionLeftHand();
						}else if(t.position.y < posYLH){
							newPositionLeftHandDown();
						}else{
							newPositionLeftHandUp();
						}
					}else
					if(desplRH){
						desplRH = false;
						float result = t.position.y - posYRH;
						if(result < 0){
							result *= -1;
						}
						if(result < difMinY){
							newPositionRightHand();
						}else if(t.position.y < posYRH){
							newPositionRightHandDown();
						}else{
							newPositionRightHandUp();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves the right hand one step toward position 0 and switches which model renders; at 0 or 3
	/// nothing changes and no sound plays.
	/// </summary>
	private void newPositionRightHandUp(){
		if(CurrentPositionRightHand == 1){
			soundChangeCactus.Play();
			CurrentPositionRightHand = 0;
			rightHandUp.GetComponentInChildren<Renderer>().enabled = true;
			rightHandRect.GetComponentInChildren<Renderer>().enabled = false;
		}else if(CurrentPositionRightHand == 2){
			soundChangeCactus.Play();
			CurrentPositionRightHand = 1;
			rightHandRect.GetComponentInChildren<Renderer>().enabled = true;
			rightHandDown.GetComponentInChildren<Renderer>().enabled = false;
		}
	}

	/// <summary>
	/// Moves the right hand one step toward position 2; at 2 or 3 nothing changes.
	/// </summary>
	private void newPositionRightHandDown(){
		if(CurrentPositionRightHand == 0){
			soundChangeCactus.Play();
			CurrentPositionRightHand = 1;
			rightHandUp.GetComponentInChildren<Renderer>().enabled = false;
			rightHandRect.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionRightHand == 1){
			CurrentPositionRightHand = 2;
			soundChangeCactus.Play();
			rightHandRect.GetComponentInChildren<Renderer>().enabled = false;
			rightHandDown.GetComponentInChildren<Renderer>().enabled = true;
		}
	}

	/// <summary>
	/// Tap cycle 0, 1, 2, 3, 0. Position 3 shows the Rect model like 1, so the hand passes through
	/// Rect both going down and coming back up.
	/// </summary>
	private void newPositionRightHand(){
		soundChangeCactus.Play();
		CurrentPositionRightHand++;
		if(CurrentPositionRightHand == 4){
			CurrentPositionRightHand = 0;
		}
		if(CurrentPositionRightHand == 0){
			rightHandRect.GetComponentInChildren<Renderer>().enabled = false;
			rightHandUp.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionRightHand == 1){
			rightHandUp.GetComponentInChildren<Renderer>().enabled = false;
			rightHandRect.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionRightHand == 2){
			rightHandRect.GetComponentInChildren<Renderer>().enabled = false;
			rightHandDown.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionRightHand == 3){
			rightHandDown.GetComponentInChildren<Renderer>().enabled = false;
			rightHandRect.GetComponentInChildren<Renderer>().enabled = true;
		}
	}

	/// <summary>
	/// Left-hand counterpart of newPositionRightHandUp.
	/// </summary>
	private void newPositionLeftHandUp(){
		if(CurrentPositionLeftHand == 1){
			soundChangeCactus.Play();
			CurrentPositionLeftHand = 0;
			leftHandUp.GetComponentInChildren<Renderer>().enabled = true;
			leftHandRect.GetComponentInChildren<Renderer>().enabled = false;
		}else if(CurrentPositionLeftHand == 2){
			soundChangeCactus.Play();
			CurrentPositionLeftHand = 1;
			leftHandRect.GetComponentInChildren<Renderer>().enabled = true;
			leftHandDown.GetComponentInChildren<Renderer>().enabled = false;
		}
	}
	
	/// <summary>
	/// Left-hand counterpart of newPositionRightHandDown.
	/// </summary>
	private void newPositionLeftHandDown(){
		soundChangeCactus.Play();
		if(CurrentPositionLeftHand == 0){
			soundChangeCactus.Play();
			CurrentPositionLeftHand = 1;
			leftHandRect.GetComponentInChildren<Renderer>().enabled = true;
			leftHandUp.GetComponentInChildren<Renderer>().enabled = false;
		}else if(CurrentPositionLeftHand == 1){
			soundChangeCactus.Play();
			CurrentPositionLeftHand = 2;
			leftHandDown.GetComponentInChildren<Renderer>().enabled = true;
			leftHandRect.GetComponentInChildren<Renderer>().enabled = false;
		}
	}
	
	/// <summary>
	/// Left-hand counterpart of newPositionRightHand, with the same four-step cycle.
	/// </summary>
	private void newPositionLeftHand(){
		soundChangeCactus.Play();
		CurrentPositionLeftHand++;
		if(CurrentPositionLeftHand == 4){
			CurrentPositionLeftHand = 0;
		}
		if(CurrentPositionLeftHand == 0){
			leftHandRect.GetComponentInChildren<Renderer>().enabled = false;
			leftHandUp.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionLeftHand == 1){
			leftHandUp.GetComponentInChildren<Renderer>().enabled = false;
			leftHandRect.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionLeftHand == 2){
			leftHandRect.GetComponentInChildren<Renderer>().enabled = false;
			leftHandDown.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionLeftHand == 3){
			leftHandDown.GetComponentInChildren<Renderer>().enabled = false;
			leftHandRect.GetComponentInChildren<Renderer>().enabled = true;
		}
	}

	/// <summary>
	/// Toggles the right foot between 1 and 0. Only position 1 shows the Down model with its
	/// particles running, which reload relies on when resuming.
	/// </summary>
	private void newPositionRightFoot(){
		soundChangeCactus.Play();
		CurrentPositionRightFoot++;
		if(CurrentPositionRightFoot == 2){
			CurrentPositionRightFoot = 0;
		}
		if(CurrentPositionRightFoot == 0){
			rightFootDown.GetComponentInChildren<Renderer>().enabled = false;
			rightFootDown.GetComponentInChildren<ParticleSystem>().Stop();
			rightFootRect.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionRightFoot == 1){
			rightFootDown.GetComponentInChildren<Renderer>().enabled = true;
			rightFootDown.GetComponentInChildren<ParticleSystem>().Play();
			rightFootRect.GetComponentInChildren<Renderer>().enabled = false;
		}
	}
	/// <summary>
	/// Left-foot counterpart of newPositionRightFoot.
	/// </summary>
	private void newPositionLeftFoot(){
		soundChangeCactus.Play();
		CurrentPositionLeftFoot++;
		if(CurrentPositionLeftFoot == 2){
			CurrentPositionLeftFoot = 0;
		}
		if(CurrentPositionLeftFoot == 0){
			leftFootDown.GetComponentInChildren<Renderer>().enabled = false;
			leftFootDown.GetComponentInChildren<ParticleSystem>().Stop();
			leftFootRect.GetComponentInChildren<Renderer>().enabled = true;
		}else if(CurrentPositionLeftFoot == 1){
			leftFootDown.GetComponentInChildren<Renderer>().enabled = true;
			leftFootDown.GetComponentInChildren<ParticleSystem>().Play();
			leftFootRect.GetComponentInChildren<Renderer>().enabled = false;
		}
	}

	/// <summary>
	/// Swipe state per hand: start y, start time and whether armed; fingerHand is the finger that
	/// armed either hand.
	/// </summary>
	private float posYRH=0,posYLH=0;
	private float timRH,timLH;
	private bool desplRH = false;
	private bool desplLH = false;
	private int fingerHand = -1;
	/// <summary>
	/// Vertical travel below this many pixels counts as a tap rather than a swipe.
	/// </summary>
	private float difMinY = 3.0f;
}
