using UnityEngine;

public class MainGUI : MonoBehaviour
{
    // the tracked model, null until Start
    public static TrackingTarget trackingTarget = null;

    void Start()
    {
        trackingTarget = new TrackingTarget();
        // ResetOriginalRotation gives back this rotation
        trackingTarget.SetOriginalRotation();
    }
}
