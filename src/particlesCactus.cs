using UnityEngine;

/// <summary>
/// A burst whose emission rate falls by one every 0.03 seconds after activate().
/// </summary>
public class particlesCactus : MonoBehaviour {

	bool active;
	private float time;
	private float timePass = 0.03f;

	// Use this for initialization
	void Start () {
		GetComponentInChildren<ParticleSystem>().Stop();
	}
	
	// Update is called once per frame
	void Update () {
		if(active && time<Time.time){
			time= Time.time + timePass;
			// There is no lower bound here, so the rate keeps being decremented every step.
			GetComponentInChildren<ParticleSystem>().emissionRate--;
		}
	}

	public void activate(){
		time= Time.time + timePass;
		GetComponentInChildren<ParticleSystem>().Play();
		active=true;
	}
}
