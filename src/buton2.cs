/*
 * Starts 250 units right of its placed position and slides left past it by more than marge. It
 * then eases back at half speed and snaps onto that spot.
 */
using UnityEngine;

public class buton2 : MonoBehaviour {


	private Vector3 pos;
	private bool up;
	private float speed = 533.3f;
	private float deceleration = 1;
	private float marge = 5;

	// Use this for initialization
	void Start () {
		pos = transform.position;
		transform.Translate(250,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		// Speed drops by one per frame from 533.3 and stops near 10.
		if(speed>10){
			speed-=deceleration;
		}
		if(!up){
			transform.Translate(speed*Time.deltaTime*-1,0,0);
			if(transform.position.x+marge<pos.x){
				up=true;
			}
		}else{
			if(transform.position.x<pos.x){
				transform.Translate(speed/2*Time.deltaTime,0,0);
			}else{
				transform.position=pos;
			}
		}
	}
}
