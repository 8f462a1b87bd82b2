/// <summary>
/// Lists eight texture-related property names, each written with a leading underscore.
/// </summary>
public enum RFX4_TextureShaderProperties
{
    _MainTex,
    _DistortTex,
    _Mask,
    _Cutout ,
    _CutoutTex,
    _Bump,
    _BumpTex ,
    _EmissionTex
}
