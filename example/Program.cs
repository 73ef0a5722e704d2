// Plays the engine's part for the scripts, once: makes the scene objects, adds the
// MonoBehaviours, sends Start and Update, and calls what the scene's UI would call.
using System;
using UnityEngine;
using UnityEngine.UI;

// Sets the screen size before any Start runs, because FullScreenTexture's Start reads it; the
// tests show 1920 by 1080 giving a scale of 1922 by 1082.
Screen.SetResolution(1920, 1080, true);
GameObject background = new GameObject("Background");
background.AddComponent<FullScreenTexture>();
GameObject main = new GameObject("Main");
main.AddComponent<MainGUI>();
main.AddComponent<TouchOrbit>();
GameObject ui = new GameObject("Toggle");
Toggle toggle = ui.AddComponent<Toggle>();
ToggleSpriteControl toggleControl = ui.AddComponent<ToggleSpriteControl>();
// Start is sent only after every component exists. MainGUI's Start is what creates the tracking
// target read below.
foreach (GameObject go in new[] { background, main, ui })
{
    go.SendMessage("Start");
}
Console.WriteLine("background scale: " + background.transform.localScale);

TrackingTarget target = MainGUI.trackingTarget;
GameObject part = new GameObject("Part");
part.transform.parent = target.targetModel.transform;
// The part is placed under targetModel and given a _Color, like the coloured part in the tests
// whose shader and alpha TransparentModel changes.
Material material = part.AddComponent<Renderer>().material = new Material(Shader.Find("Standard"));
material.SetColor("_Color", new Color { a = 1f });
// The part must be set up before this call, because ResetTransparentModel restores the shaders
// saved here.
target.SetOriginalInfo();
target.TransparentModel();
Console.WriteLine("see-through: " + material.shader.name + ", alpha " + material.GetColor("_Color").a);
target.ResetTransparentModel();
Console.WriteLine("reset: " + material.shader.name + ", alpha " + material.GetColor("_Color").a);

// This is one moved touch of 20 along x; the tests expect it to turn targetObj by -10 degrees
// about y.
Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(20, 0) } };
main.SendMessage("Update");
Console.WriteLine("rotation after a drag of (20, 0): " + target.targetObj.transform.rotation);
// Gives back the rotation that MainGUI.Start saved with SetOriginalRotation.
target.ResetOriginalRotation();
Console.WriteLine("rotation after reset: " + target.targetObj.transform.rotation);

// Per the tests, Lock leaves the toggle off and not interactable, and Reset leaves it off but
// interactable again.
toggleControl.Lock();
Console.WriteLine("toggle locked: isOn " + toggle.isOn + ", interactable " + toggle.interactable);
toggleControl.Reset();
Console.WriteLine("toggle reset: isOn " + toggle.isOn + ", interactable " + toggle.interactable);

string code = IdentifyCodeCreator.CreateIdentifyCode(4);
Console.WriteLine("code: " + code);
Console.WriteLine("check " + code + ": " + IdentifyCodeCreator.CheckIdentifyCodeRight(code));
// This five-digit string cannot equal the four-digit code just made.
Console.WriteLine("check 12345: " + IdentifyCodeCreator.CheckIdentifyCodeRight("12345"));
