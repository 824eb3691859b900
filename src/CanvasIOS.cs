using UnityEngine;

/// <summary>
/// Placeholder behaviour with empty Start and Update; it adds nothing at runtime.
/// </summary>
public class CanvasIOS : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
