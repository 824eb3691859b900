/*
 * Swaps a button's sprite to img2 with a click sound when pressed, and swaps back to the original
 * sprite once enough frames pass without a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImage : MonoBehaviour {
	public Sprite img2;
	Sprite img1;
	bool isActiveImg1 = true;
	bool isClicked = false;
	int pastTime = 0;
	int timeToChange = 10;
	AudioSource clickSound;

	void Start () {
		img1 = GetComponent<Image> ().sprite;

		clickSound = gameObject.AddComponent<AudioSource>();
		clickSound.clip = Resources.Load("sonidos_y_musica/button") as AudioClip;
		clickSound.panLevel = 0.0f;
		clickSound.volume = 1.0f;
		

		Button bt = GetComponent<Button>();
		bt.onClick.AddListener (() => {
			isClicked=true;
			if(isActiveImg1){
				isActiveImg1=false;
				clickSound.Play();
				GetComponent<Image> ().sprite = img2;
			}
		});
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames, not seconds: with timeToChange at 10, the original sprite returns on the
		// eleventh frame without a click.
		if(!isClicked&&!isActiveImg1){
			pastTime++;
			if(pastTime>timeToChange){
				isActiveImg1=true;
				pastTime=0;
				GetComponent<Image> ().sprite = img1;
			}
		}
		isClicked = false;
	}
}
