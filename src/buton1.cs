using UnityEngine;

/// <summary>
/// Slides in from 350 units left, overshoots its start by more than marge, then eases back at half
/// speed.
/// </summary>
public class buton1 : MonoBehaviour {


	private Vector3 pos;
	private bool up;
	private float speed = 766.66f;
	private float deceleration = 3;
	private float marge = 5;

	// Use this for initialization
	void Start () {
		pos = transform.position;
		transform.Translate(-350,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		// Speed drops by a fixed amount per frame, not per second, so the slide takes longer at
		// higher frame rates; it stops decreasing once it is 10 or less.
		if(speed>10){
			speed-=deceleration;
		}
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
			}
		}
	}
}
