/*
 * Keeps the Image's initial sprite for two seconds after Start, then swaps in the go sprite, and
 * 1.5 seconds later disables the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class readyGo : MonoBehaviour
{

    public Sprite go;
    float time;
    bool isGo;
    float timeToGo = 2;
    float timeToEnd = 1.5f;

    // Use this for initialization
    void Start()
    {
        time = Time.time + timeToGo;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isGo)
        {
            if (time < Time.time)
            {
                isGo = true;
                time = Time.time + timeToEnd;
                GetComponent<Image>().sprite=go;
            }
        }
        else
        {
            if (time < Time.time)
            {
                // After the deadline this disable repeats every frame; the component itself keeps
                // running.
                GetComponent<Image>().enabled = false;
            }
        }
    }
}
