/*
 * Cycles this object's UI Image through six sprites, img1 to img6, advancing one step about every
 * 0.05 seconds of game time and wrapping back to img1 after img6.
 */
using UnityEngine;

public class pushButton : MonoBehaviour {

	public Sprite img1;
	public Sprite img2;
	public Sprite img3;
	public Sprite img4;
	public Sprite img5;
	public Sprite img6;
	int numImg=1;
	float time;
	private float timeChange = 0.05f;

	// Use this for initialization
	void Start () {
		time = Time.time + timeChange;
	}
	
	// Update is called once per frame
	void Update () {
		if(time<Time.time){
			time = Time.time + timeChange;
			// numImg starts at 1 and is incremented before the switch, so the first swap shows
			// img2 and the order runs 2, 3, 4, 5, 6, 1, 2 and so on.
			numImg++;
			if(numImg>6){
				numImg=1;
			}
			switch(numImg){
				case 1:
					gameObject.GetComponent<UnityEngine.UI.Image>().sprite=img1;
					break;
				case 2:
					gameObject.GetComponent<UnityEngine.UI.Image>().sprite=img2;
					break;
				case 3:
					gameObject.GetComponent<UnityEngine.UI.Image>().sprite=img3;
					break;
				case 4:
					gameObject.GetComponent<UnityEngine.UI.Image>().sprite=img4;
					break;
				case 5:
					gameObject.GetComponent<UnityEngine.UI.Image>().sprite=img5;
					break;
				case 6:
					gameObject.GetComponent<UnityEngine.UI.Image>().sprite=img6;
					break;
				
			}
		}
	}
}
