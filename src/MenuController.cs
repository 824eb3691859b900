/*
 * Drives the main menu scene. On start it finds the shared ControlGame object, plays the title
 * clip, shows the saved sound, quality and music settings on their option icons and requests a
 * banner ad. The options, tutorial and ranking panels are overlays on one canvas. Opening one
 * turns on its images and texts, disables every canvas button and then re-enables the panel's own
 * buttons; the matching exit method turns them off again. Setting toggles read the current flag
 * from ControlGame, flip it there and swap the icon, while the tutorial steps through three pages
 * counted in tutorialPage.
 */
using System;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using UnityEngine.UI;


public class MenuController : MonoBehaviour
{
	/// <summary>
	/// Start replaces this with a scene lookup, so any value set in the inspector is overwritten.
	/// </summary>
	public ControlGame controlGame;

	//Menus
	public GameObject ranking;
	public GameObject tutorial;
	public GameObject options;
	public GameObject canvas;

	//Images option
	public Sprite soundImg2;
	public Sprite qualityImg2;
	public Sprite musicImg2;
	
	/// <summary>
	/// Each of these Images starts with its "on" sprite from the scene. Start saves that sprite in
	/// the matching Img1 field and shows the Img2 sprite when the setting is off.
	/// </summary>
	public Image soundImage;
	public Image qualityImage;
	public Image musicImage;

	Sprite soundImg1;
	Sprite qualityImg1;
	Sprite musicImg1;

	//Images Tutorial
	public Sprite imgTut1;
	public Sprite imgTut2;
	public Sprite imgTut3;

	/// <summary>
	/// This one Image shows imgTut1, imgTut2 or imgTut3 for the current page. retTut goes back,
	/// avancTut goes forward, and playTut appears only on the last page.
	/// </summary>
	public Image imgTut;
	public Button avancTut;
	public Button retTut;
	public Button playTut;
	
	//Sound
	AudioSource soundRollerCactus;

	//Tutorial auto play
	Boolean playTuto;

	//Texts
	string textTutorial1 = "Swipe on the branches of Cactus to place him in the same position as the examples for passing safely through the hole of the walls.";
	string textTutorial2 = "Be careful, if Cactus crashes into a wall he will lose the beaten branches, therefore losing control and flying through the air...";
	string textTutorial3 = "If you want when Cactus is in the air, you can finish him if you tap his body until he loses all his branches... this will give you some extra points!";

	//Other
	int tutorialPage = 1;
	string state = "menu";
	Boolean tutoFristTime = true;

    void Start() {

		// timeScale is global and lasts across scene loads, so it is set back to normal speed
		// here.
		Time.timeScale = 1;

		// If the scene has no object named ControlGame, Find returns null and the GetComponent
		// call throws.
		controlGame = GameObject.Find ("ControlGame").GetComponent<ControlGame>();
		controlGame.changeMusicMenu ();

		//Sound Config
		soundRollerCactus = gameObject.AddComponent<AudioSource> ();
		soundRollerCactus.clip = Resources.Load("sonidos_y_musica/titulo") as AudioClip;
		soundRollerCactus.panLevel = 0;
		soundRollerCactus.volume = 0.5f;
		soundRollerCactus.Play ();

		//Images Setting
		soundImg1 = soundImage.sprite;
		qualityImg1 = qualityImage.sprite;
		musicImg1 = musicImage.sprite;
		
		if (!controlGame.getSound ()) {
			soundImage.sprite = soundImg2;
		}

		if (!controlGame.getQuality ()) {
			qualityImage.sprite = qualityImg2;
		}

		if(!controlGame.getMusic()){
			musicImage.sprite = musicImg2;
		}

		// Requests a top-centre banner through AdmobAd when the menu opens.
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.TOP_CENTER, false);
    }

    void Update() {
		// Escape, which is also the Android back key, quits the application from the menu.
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.Quit ();
    }

    public void goToGame()
    {
		// While the tutorial flag is set, the tutorial overlay opens instead of the game.
		// goToTutorial clears that flag, so the next call loads the "game" scene.
		if (controlGame.getTuto ()) {
			playTuto = true;
			goToTutorial();
		}
		else
        	Application.LoadLevel("game");
    }

	public void goToMedals()
    {
		GoogleGPGS.Instance ().ShowAchievements ();
	}

	public void goToOptions()
	{
		Image[] arrayImage = options.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = true;
		}

		Text[] arrayText = options.GetComponentsInChildren<Text> ();

		foreach (Text uniqueText in arrayText) {
			uniqueText.enabled = true;
		}

		// All canvas buttons are disabled first and the panel's buttons are re-enabled after. If
		// the panel sits under canvas, it stays clickable while the menu behind it ignores input.
		Button[] arrayButton = canvas.GetComponentsInChildren<Button>();
		
		foreach (Button boton in arrayButton)
		{
			boton.enabled = false;
		}
		
		arrayButton = options.GetComponentsInChildren<Button>();
		
		foreach (Button boton in arrayButton)
		{
			boton.enabled = true;
		}

	}

	public void goToTutorial()
	{
		// Clearing the flag here means that opening the tutorial from any path also counts as
		// having seen it.
		controlGame.setTuto (false);

		// The GoodBoy medal is set in ControlGame only once. The online unlock is sent only when
		// getLoged returns true at that moment.
		if( !controlGame.getMedalGoodBoy()){
			controlGame.activeMedalGoodBoy();
			
			Debug.Log("Good boy");
			if(controlGame.getLoged()){
				GoogleGPGS.Instance ().UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
			}
		}

		Image[] arrayImage = tutorial.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = true;
		}

		Button[] arrayButton = canvas.GetComponentsInChildren<Button>();
		
		foreach (Button boton in arrayButton)
		{
			boton.enabled = false;
		}
		
		arrayButton = tutorial.GetComponentsInChildren<Button>();
		
		foreach (Button boton in arrayButton)
		{
			boton.enabled = true;
		}

		// Every opening starts again on page 1: back and play are hidden, forward is shown, and
		// the first sprite and text are used.
		tutorialPage = 1;
		retTut.enabled = false;
		arrayImage = retTut.gameObject.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = false;
		}

		arrayImage = playTut.gameObject.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = false;
		}

		avancTut.enabled = true;
		arrayImage = avancTut.gameObject.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = true;
		}

		imgTut.sprite = imgTut1;



		// Texts are enabled again here because page 2 hides every Text except generalText.
		Text[] textArray = tutorial.gameObject.GetComponentsInChildren<Text> ();
		foreach (Text uniqueText in textArray) {
			uniqueText.enabled = true;
			if (uniqueText.name == "generalText") {
				uniqueText.text = textTutorial1;
			}
		}
	}

	public void goToMoreGames()
	{
		controlGame.goToMoreGames ();
	}

	public void goToFacebook()
	{
		controlGame.goToFacebook (); 
	}

	public void goToTwitter()
	{
		controlGame.goToTwitter ();
	}

	public void goToRanking()
	{
		GoogleGPGS.Instance ().ShowLeaderboard("LEADERBOARD_ID_SCORE");

	}

	/// <summary>
	/// Hides the tutorial's images and texts and re-enables every canvas button, undoing what
	/// goToTutorial turned on.
	/// </summary>
	public void exitTutorial()
	{
		Image[] arrayImage = tutorial.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = false;
		}
		Button[] arrayButton = canvas.GetComponentsInChildren<Button>();
		
		foreach (Button boton in arrayButton)
		{
			boton.enabled = true;
		}

		Text[] textArray = tutorial.gameObject.GetComponentsInChildren<Text> ();
		foreach (Text uniqueText in textArray) {
			uniqueText.enabled = false;
		}
	}

	/// <summary>
	/// Only images are hidden here; ranking's Text components keep their current state.
	/// </summary>
	public void exitRanking()
	{
		Image[] arrayImage = ranking.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = false;
		}
		Button[] arrayButton = canvas.GetComponentsInChildren<Button>();
		
		foreach (Button boton in arrayButton)
		{
			boton.enabled = true;
		}
	}

	public void exitOptions()
	{
		Image[] arrayImage = options.GetComponentsInChildren<Image> ();
		foreach (Image uniqueImage in arrayImage) {
			uniqueImage.enabled = false;
		}
		Text[] arrayText = options.GetComponentsInChildren<Text> ();
		
		foreach (Text uniqueText in arrayText)
		{
			uniqueText.enabled = false;
		}
		Button[] arrayButton = canvas.GetComponentsInChildren<Button>();
		
		foreach (Button boton in arrayButton)
		{
			boton.enabled = true;
		}
	}

	//Options menu
	public void changeMusic()
	{
		// The icon, the stored flag and the music change together. For example, with music on, a
		// tap shows musicImg2, stores false and calls musicDisable.
		if (!controlGame.getMusic ()) {
			musicImage.sprite = musicImg1;
			controlGame.setMusic(true); 
			controlGame.musicActive(); 
		} 
		else{
			musicImage.sprite = musicImg2;
			controlGame.setMusic(false); 
			controlGame.musicDisable(); 
		}
	}

	public void changeSound()
	{
		// AudioListener.volume is global, so 0 mutes every AudioSource, including the title clip
		// started in Start.
		if (!controlGame.getSound ()) {
			soundImage.sprite = soundImg1;
			controlGame.setSound(true); 
			AudioListener.volume = 1;
		} 

		else{
			soundImage.sprite = soundImg2;
			controlGame.setSound(false); 
			AudioListener.volume = 0;
		}
	}

	public void changeQuality()
	{
		// Same toggle pattern; goodQuality or badQuality applies the chosen level through
		// ControlGame.
		if (!controlGame.getQuality ()) {
			qualityImage.sprite = qualityImg1;
			controlGame.setQuality(true); 
			controlGame.goodQuality(); 
		} 
		else{
			qualityImage.sprite = qualityImg2;
			controlGame.setQuality(false); 
			controlGame.badQuality();
		}
	}

	//Tutorial functions
	public void avanceTutorial()
	{
		// Pages run from 1 to 3. Going from 1 to 2 takes the first branch. Any other result,
		// normally 3, takes the else branch, which hides forward and shows play.
		tutorialPage++;
		if (tutorialPage == 2) {
			retTut.enabled = true;
			Image[] arrayImage = retTut.gameObject.GetComponentsInChildren<Image> ();
			foreach (Image uniqueImage in arrayImage) {
				uniqueImage.enabled = true;
			}
			imgTut.sprite = imgTut2;

			Text[] textArray = tutorial.gameObject.GetComponentsInChildren<Text> ();
			foreach (Text uniqueText in textArray) {
				if (uniqueText.name == "generalText") {
					uniqueText.text = textTutorial2;
				}
				else{
					// From page 2 on, every Text other than generalText is hidden; returning to
					// page 1 shows them again.
					uniqueText.enabled = false;
				}
			}

		} 
		else {
			avancTut.enabled = false;

			Image[] arrayImage = avancTut.gameObject.GetComponentsInChildren<Image> ();
			foreach (Image uniqueImage in arrayImage) {
				uniqueImage.enabled = false;
			}

			arrayImage = playTut.gameObject.GetComponentsInChildren<Image> ();
			foreach (Image uniqueImage in arrayImage) {
				uniqueImage.enabled = true;
			}

			imgTut.sprite = imgTut3;

			Text[] textArray = tutorial.gameObject.GetComponentsInChildren<Text> ();
			foreach (Text uniqueText in textArray) {
				if (uniqueText.name == "generalText") {
					uniqueText.text = textTutorial3;
				}
			}

		}
	
	}

	public void returnTutorial()
	{
		// From page 3 this lands on 2, shows forward again and hides play. Any other result,
		// normally 1, hides back and restores the page 1 sprite and text.
		tutorialPage--;


		if (tutorialPage == 2) {
			avancTut.enabled = true;
			Image[] arrayImage = avancTut.gameObject.GetComponentsInChildren<Image> ();
			foreach (Image uniqueImage in arrayImage) {
				uniqueImage.enabled = true;
			}

			arrayImage = playTut.gameObject.GetComponentsInChildren<Image> ();
			foreach (Image uniqueImage in arrayImage) {
				uniqueImage.enabled = false;
			}

			imgTut.sprite = imgTut2;

			Text[] textArray = tutorial.gameObject.GetComponentsInChildren<Text> ();
			foreach (Text uniqueText in textArray) {
				if(uniqueText.name == "generalText"){
					uniqueText.text = textTutorial2;
				}
			}
		} 
		else {
			retTut.enabled = false;
			Image[] arrayImage = retTut.gameObject.GetComponentsInChildren<Image> ();
			foreach (Image uniqueImage in arrayImage) {
				uniqueImage.enabled = false;
			}
			imgTut.sprite = imgTut1;
			Text[] textArray = tutorial.gameObject.GetComponentsInChildren<Text> ();
			foreach (Text uniqueText in textArray) {
				uniqueText.enabled = true;
				if (uniqueText.name == "generalText") {
					uniqueText.text = textTutorial1;
				}
			}
		}


	}
}
