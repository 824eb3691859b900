/*
 * Starts 150 units above its placed position and drops past it by more than marge. It then rises
 * at half speed and is pinned back to the start every frame.
 */
using UnityEngine;

public class logoMovement : MonoBehaviour {

	
	private Vector3 pos;
	private bool up;
	public float speed = 200;
	public float marge = 10;

	// Use this for initialization
	void Start () {
		pos = transform.position;
		transform.Translate(0,150,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(!up){
			transform.Translate(0,speed*Time.deltaTime*-1,0);
			if(transform.position.y+marge<pos.y){
				up=true;
			}
		}else{
			if(transform.position.y<pos.y){
				transform.Translate(0,speed/2*Time.deltaTime,0);
			}else{
				transform.position=pos;
			}
		}
	}
}
