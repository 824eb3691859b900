/*
 * A component whose Start and Update are empty, so attaching it has no effect.
 */
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using UnityEngine.UI;

public class MenuDeadController : MonoBehaviour
{
	void Start()
    {
    }

    void Update()
    {
    }
}
