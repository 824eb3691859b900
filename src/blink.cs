/*
 * Toggles this object's Image on and off about every 0.3 seconds of game time from Start, until
 * desactive hides the Image and stops the toggling for good.
 */
using UnityEngine;
using UnityEngine.UI;

public class blink : MonoBehaviour {

	private float time;
	private bool dead;
	private float timeNeed = 0.3f;
	private bool active = true;

	// Use this for initialization
	void Start () {
		time = Time.time + timeNeed;
	}
	
	// Update is called once per frame
	void Update () {
		if(!dead){
			if(time<Time.time){
				time = Time.time + timeNeed;
				if(active){
					active = false;
					GetComponent<Image>().enabled=false;
				}else{
					active = true;
					GetComponent<Image>().enabled=true;
				}
			}
		}
	}

	public void desactive(){
		GetComponent<Image>().enabled=false;
		dead=true;
	}
}
