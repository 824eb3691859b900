/*
 * While active and unpaused, moves the object along local y at SceneLogic's speed each frame, and
 * clears active once world x is below -200. Start clears active, asociate sets principal, and a
 * trigger with Cilindro calls verifyClash.
 */
using UnityEngine;

public class wall : MonoBehaviour {
	
	public GameObject principal;
	public ControlGame controlGame;
	public bool active;
	public float speed = 25;

	// Use this for initialization
	void Start () {
		controlGame = GameObject.Find("ControlGame").GetComponent<ControlGame>();
		active = false;

	}
	
	// Update is called once per frame
	void Update () {
		if(!controlGame.getPause()){
			if(active){
				speed=principal.GetComponent<SceneLogic>().speed;
					transform.Translate(new Vector3(0,speed*Time.deltaTime,0));
					
					if(transform.position.x<-200){
						active=false;	
					}
			}
		}
	}
	public void asociate(GameObject pr){
		principal = pr;

	}

	void OnTriggerEnter(Collider other) {
		if(other.name=="Cilindro"){
			if(!principal.GetComponent<SceneLogic>().verifyClash())
			{
			}
		}
	}
}
