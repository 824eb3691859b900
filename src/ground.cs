using UnityEngine;

public class ground : MonoBehaviour {

	public GameObject principal;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Only an object named exactly "Cactus" touching the ground ends the run.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.name=="Cactus"){
			principal.GetComponent<SceneLogic>().finalyDead();
		}
	}
}
