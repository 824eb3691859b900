/*
 * Scrolls the object left on each unpaused frame at SceneLogic's speed, divided by mySpeed when it
 * is nonzero, and jumps it right by desplacement once its x falls below pos, so it loops. Example:
 * speed 20 and mySpeed 4 give 5 units per second.
 */
using UnityEngine;

public class movementElements : MonoBehaviour {

	public ControlGame controlGame;
	public GameObject principal;
	public float mySpeed;
	private float speed;
	public float desplacement;
	public float pos;
	// Use this for initialization
	void Start () {
		controlGame = GameObject.Find("ControlGame").GetComponent<ControlGame>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!controlGame.getPause()){
			speed = principal.GetComponent<SceneLogic>().speed;
			if(mySpeed!=0){
				speed=speed/mySpeed;
			}
				transform.Translate(new Vector3(speed*Time.deltaTime*-1,0,0));
				if(transform.position.x<pos){
					transform.Translate(new Vector3(desplacement,0,0));
				}
		}
	}
}
