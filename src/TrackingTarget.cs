using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the marker rotation and each child's shader so see-through and rotation changes can be
/// undone.
/// </summary>
public class TrackingTarget
{
    // parent game object
    public GameObject targetObj = null;
    // sub game object
    public GameObject targetModel = null;
    // rotation of the game object
    public Quaternion originalRotation = new Quaternion();
    // the shader of the material
    public Dictionary<GameObject, Shader> originalShaders = new Dictionary<GameObject, Shader>();

    // Construct function, new the parent and sub gamebojeccts
    public TrackingTarget()
    {
        // Every construction creates two new, empty scene objects.
        targetObj = new GameObject("TargetObj");
        targetModel = new GameObject("TargetModel");
        targetModel.transform.parent = targetObj.transform;
    }

    // set the rotation of the game object
    public void SetOriginalRotation()
    {
        this.originalRotation = targetObj.transform.rotation;
    }

    // when the model loaded, save the shaders of material
    public void SetOriginalInfo()
    {
        // Cleared first so entries from an earlier model do not remain.
        originalShaders.Clear();
        List<GameObject> allChilds = CommonFunction.GetAllChilds(targetModel);
        foreach (GameObject go in allChilds)
        {
            // Skips renderers already on Transparent/Diffuse, so that shader is never saved as an
            // original; call this while the model still shows its own shaders.
            if (go != null
                && go.GetComponent<Renderer>() != null
                && go.GetComponent<Renderer>().material != null
                && !originalShaders.ContainsKey(go)
                && go.GetComponent<Renderer>().material.shader != Shader.Find("Transparent/Diffuse"))
            {
                originalShaders.Add(go, go.GetComponent<Renderer>().material.shader);
            }
        }
    }

    /// <summary>
    /// make the model trans-paraent to see insider part 
    /// </summary>
    public void TransparentModel()
    {
        if (targetModel != null)
        {
            SetModelShaders(ShaderType.Transparent);
        }
    }

    /// <summary>
    /// reset the trans-paraent thing
    /// </summary>
    public void ResetTransparentModel()
    {
        if (targetModel != null)
        {
            SetModelShaders(ShaderType.Original);
        }
    }

    /// <summary>
    /// reset the rotation, make the model fit marker perfect
    /// </summary>
    public void ResetOriginalRotation()
    {
        if (targetObj != null)
        {
            // Holds the rotation saved by SetOriginalRotation, so that must run first.
            targetObj.transform.rotation = originalRotation;
        }
    }

    private void SetModelShaders(ShaderType shaderType)
    {
        List<GameObject> allChilds = CommonFunction.GetAllChilds(targetModel);
        foreach (GameObject go in allChilds)
        {
            // Only children saved by SetOriginalInfo whose material has _Color are changed;
            // children added later keep their shaders.
            if (!originalShaders.ContainsKey(go) 
                || go == null
                || go.GetComponent<Renderer>() == null
                || go.GetComponent<Renderer>().material == null
                || !go.GetComponent<Renderer>().material.HasProperty("_Color"))
            {
                continue;
            }
            switch (shaderType)
            {
                case ShaderType.Original:
                    // Renderer.material gives this renderer its own material copy, so other users
                    // of the shared material are unaffected.
                    go.GetComponent<Renderer>().material.shader = originalShaders[go];
                    Color color = go.GetComponent<Renderer>().material.GetColor("_Color");
                    color.a = 1f;
                    go.GetComponent<Renderer>().material.SetColor("_Color", color);
                    break;
                case ShaderType.Transparent:
                    go.GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
                    Color color2 = go.GetComponent<Renderer>().material.GetColor("_Color");
                    // Alpha 0.6 leaves the model 60% opaque; restoring sets alpha back to 1, not
                    // to the value it had before.
                    color2.a = 0.6f;
                    go.GetComponent<Renderer>().material.SetColor("_Color", color2);
                    break;
                default:
                    break;
            }
        }
    }
}
