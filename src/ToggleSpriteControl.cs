/*
 * Caches the sibling Toggle in Awake so Lock and Reset can switch it off, and then disable or
 * re-enable input.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSpriteControl : MonoBehaviour 
{
    private Toggle self;

    void Awake()
    {
        self = this.gameObject.GetComponent<Toggle>();
    }

    public void Lock()
    {
        self.isOn = false;
        self.interactable = false;
    }

    public void Reset()
    {
        self.isOn = false;
        self.interactable = true;
    }
}
