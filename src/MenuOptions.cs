/*
 * Runs the options screen as its own scene. Start finds ControlGame and shows each setting's saved
 * state on its icon. The three toggles flip the flag in ControlGame, swap the icon and apply the
 * change, and returnMenu loads the menu scene named by ControlGame's menu value.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuOptions : MonoBehaviour
{
	public ControlGame controlGame;

	//Options Images
	public Sprite soundImg2;
	public Sprite qualityImg2;
	public Sprite musicImg2;
	
	public Image soundImage;
	public Image qualityImage;
	public Image musicImage;

	Sprite soundImg1;
	Sprite qualityImg1;
	Sprite musicImg1;

    void Start()
    {
		controlGame = GameObject.Find ("ControlGame").GetComponent<ControlGame>();
		// Saved before the checks below swap icons, so the toggles can bring back the scene's "on"
		// sprite.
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
    }

    void Update()
    {

    }

	public void returnMenu()
	{
		// Only "principal" and "dead" lead to another scene; any other value leaves this scene
		// open.
		switch (controlGame.getMenu()) {
		case "principal":
				Application.LoadLevel("principal_menu");
			break;
		case "dead":
			Application.LoadLevel("dead_menu");
			break;
		}
	}

	//Options menu
	public void changeMusic()
	{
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
		if (!controlGame.getSound ()) {
			soundImage.sprite = soundImg1;
			controlGame.setSound(true); 
			// Setting the global AudioListener volume to 1 or 0 turns all game sound on or off.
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
}
