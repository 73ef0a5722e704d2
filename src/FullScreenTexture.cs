/*
 * Scales this object to the screen's pixel size plus two, once at start.
 */
using UnityEngine;

public class FullScreenTexture : MonoBehaviour
{
    void Start()
    {
        transform.localScale = new Vector3(Screen.width + 2, Screen.height + 2, 1);
    }
}
