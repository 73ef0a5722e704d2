/*
 * Exercises the src scripts through the stub engine. Each test builds game objects, adds
 * components, sends Start or Update by name, sets Input.touches where a touch is needed, and then
 * asserts on transforms, materials, toggles or codes. StartMainGUI makes the object that holds the
 * tracking target. Drag puts in one touch for a single Update and then clears it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state: Screen, Input, MainGUI.trackingTarget and the kept code.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    // The engine's part: a scene object with MainGUI and TouchOrbit, started.
    private static GameObject StartMainGUI()
    {
        GameObject main = new GameObject("Main");
        main.AddComponent<MainGUI>();
        main.AddComponent<TouchOrbit>();
        main.SendMessage("Start");
        return main;
    }

    private static void Drag(GameObject main, TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, deltaPosition = new Vector2(x, y) } };
        main.SendMessage("Update");
        // Clearing the touches after the Update means a later Update sees no touch left over from
        // this drag.
        Input.touches = new Touch[0];
    }

    [Fact]
    public void FullScreenTextureCoversTheScreenPlusTwoPixels()
    {
        Screen.SetResolution(1920, 1080, true);
        GameObject background = new GameObject("Background");
        background.AddComponent<FullScreenTexture>();
        background.SendMessage("Start");
        // Each side of 1920 by 1080 grows by two pixels, while z stays 1.
        Assert.Equal(new Vector3(1922, 1082, 1), background.transform.localScale);
    }

    [Fact]
    public void CreateIdentifyCodeMakesThatManyDigits()
    {
        Assert.Matches("^[0-9]{4}$", IdentifyCodeCreator.CreateIdentifyCode(4));
        // A length of zero gives the empty string.
        Assert.Equal(string.Empty, IdentifyCodeCreator.CreateIdentifyCode(0));
    }

    [Fact]
    public void CheckIdentifyCodeRightAcceptsOnlyTheLatestCode()
    {
        string code = IdentifyCodeCreator.CreateIdentifyCode(4);
        // Adds one to the first digit and wraps 9 to 0, so "7391" becomes "8391" with the length
        // unchanged.
        string wrongDigit = (char)('0' + (code[0] - '0' + 1) % 10) + code.Substring(1);
        Assert.True(IdentifyCodeCreator.CheckIdentifyCodeRight(code));
        // A code one digit shorter must fail as well.
        Assert.False(IdentifyCodeCreator.CheckIdentifyCodeRight(code.Substring(1)));
        Assert.False(IdentifyCodeCreator.CheckIdentifyCodeRight(wrongDigit));
    }

    [Fact]
    public void ToggleIsLockedAndReset()
    {
        GameObject ui = new GameObject("Toggle");
        Toggle toggle = ui.AddComponent<Toggle>();
        ToggleSpriteControl control = ui.AddComponent<ToggleSpriteControl>();
        // isOn is set to true before each call, so the following assertion shows that the call
        // cleared it.
        toggle.isOn = true;
        control.Lock();
        Assert.False(toggle.isOn);
        Assert.False(toggle.interactable);
        toggle.isOn = true;
        control.Reset();
        Assert.False(toggle.isOn);
        Assert.True(toggle.interactable);
    }

    [Fact]
    public void TouchOrbitTurnsTheTargetOnlyOnAMovedTouch()
    {
        // Runs an Update with no tracking target, so any exception thrown by TouchOrbit fails the
        // test.
        MainGUI.trackingTarget = null;
        GameObject main = new GameObject("Main");
        main.AddComponent<TouchOrbit>();
        Drag(main, TouchPhase.Moved, 20, 0);

        main = StartMainGUI();
        Transform target = MainGUI.trackingTarget.targetObj.transform;
        // The model is under targetObj, so it turns with it.
        Assert.Contains(MainGUI.trackingTarget.targetModel, CommonFunction.GetAllChilds(target.gameObject));
        // Neither an Update with no touches nor a Began touch may turn the target; it stays at the
        // identity (0, 0, 0, 1).
        main.SendMessage("Update");
        Drag(main, TouchPhase.Began, 20, 0);
        Assert.Equal(new Quaternion(0, 0, 0, 1), target.rotation);

        Drag(main, TouchPhase.Moved, 20, 0);
        // A drag of 20 along x should give -10 degrees about y, which is y = sin(-5°) ≈ -0.0872
        // and w = cos(5°) ≈ 0.9962, compared to five decimals.
        System.Numerics.Quaternion expected = System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.UnitY, -10 * MathF.PI / 180);
        Assert.Equal(expected.Y, target.rotation.y, 5);
        Assert.Equal(expected.W, target.rotation.w, 5);
        Assert.Equal(0, target.rotation.x, 5);
        Assert.Equal(0, target.rotation.z, 5);
    }

    [Fact]
    public void SeeThroughChangesOnlySavedColouredRenderersAndUndoes()
    {
        StartMainGUI();
        TrackingTarget trackingTarget = MainGUI.trackingTarget;
        GameObject model = new GameObject("Model");
        model.transform.parent = trackingTarget.targetModel.transform;
        Material coloured = AddRenderer(model, "Part", true).material;
        // This renderer has no _Color; the test expects TransparentModel to leave its shader
        // alone.
        Material plain = AddRenderer(model, "Plain", false).material;
        // Both renderers hold this same Shader instance, since the stub's Find caches one shader
        // per name; that lets Assert.Same compare them.
        Shader first = coloured.shader;

        trackingTarget.SetOriginalInfo();
        trackingTarget.TransparentModel();
        Assert.Same(Shader.Find("Transparent/Diffuse"), coloured.shader);
        // The alpha goes from the 0.8 set in AddRenderer down to 0.6.
        Assert.Equal(0.6f, coloured.GetColor("_Color").a);
        Assert.Same(first, plain.shader);

        trackingTarget.ResetTransparentModel();
        Assert.Same(first, coloured.shader);
        // After the reset the test expects the saved shader back and an alpha of 1.
        Assert.Equal(1f, coloured.GetColor("_Color").a);
    }

    private static Renderer AddRenderer(GameObject parent, string name, bool hasColor)
    {
        GameObject part = new GameObject(name);
        part.transform.parent = parent.transform;
        Renderer renderer = part.AddComponent<Renderer>();
        renderer.material = new Material(Shader.Find("Standard"));
        if (hasColor)
        {
            renderer.material.SetColor("_Color", new Color { a = 0.8f });
        }
        return renderer;
    }

    [Fact]
    public void ResetOriginalRotationUndoesADrag()
    {
        GameObject main = StartMainGUI();
        Transform target = MainGUI.trackingTarget.targetObj.transform;
        Quaternion saved = target.rotation;
        // Moving on both axes makes sure the rotation differs from the saved one.
        Drag(main, TouchPhase.Moved, 20, 30);
        Assert.NotEqual(saved, target.rotation);
        MainGUI.trackingTarget.ResetOriginalRotation();
        // Exact equality: the reset must restore the saved quaternion itself, not just an
        // approximate one.
        Assert.Equal(saved, target.rotation);
    }
}
