/*
 * Rotates the shared tracking target's object while the first touch drags, scaled by fSpeed, and
 * does nothing without a target.
 */
using UnityEngine;

public class TouchOrbit : MonoBehaviour
{
    Touch touch;
    public float fSpeed = 0.5f;

    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                touch = Input.GetTouch(0);

                if (MainGUI.trackingTarget != null)
                {
                    // Horizontal drag turns around this object's up vector, read in the target's
                    // local space; vertical drag tilts around world X.
                    MainGUI.trackingTarget.targetObj.transform.Rotate(transform.up * -touch.deltaPosition.x * fSpeed);
                    MainGUI.trackingTarget.targetObj.transform.Rotate(Vector3.right * touch.deltaPosition.y * fSpeed, Space.World);
                }
            }
        }
    }
}
