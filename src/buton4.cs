/*
 * Starts 350 units left of its placed position and slides right past it by more than marge. It
 * then eases back at half speed, snaps onto that spot and stops moving.
 */
using UnityEngine;

public class buton4 : MonoBehaviour {


	private Vector3 pos;
	private bool up;
	private bool stop;
	private float speed = 733.33f;
	private float deceleration = 3;
	private float marge = 5;

	// Use this for initialization
	void Start () {
		pos = transform.position;
		transform.Translate(-350,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(speed>10){
			speed-=deceleration;
		}
		if(!stop){
			if(!up){
				transform.Translate(speed*Time.deltaTime,0,0);
				if(transform.position.x-marge>pos.x){
					up=true;
				}
			}else{
				if(transform.position.x>pos.x){
					transform.Translate(speed/2*Time.deltaTime*-1,0,0);
				}else{
					transform.position=pos;
					// Once stop is set, Update no longer rewrites the position, so later moves by
					// other components are not undone.
					stop = true;
				}
			}
		}
	}
}
