/// <summary>
/// which shaders TrackingTarget gives the model's renderers
/// </summary>
public enum ShaderType
{
    // the shaders saved by SetOriginalInfo
    Original,
    // Transparent/Diffuse, to see the inside part
    Transparent
}
