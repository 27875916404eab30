/*
 * Only fields live here: the public values group by what they set (ambient light, fog, camera,
 * then two bloom setups whose fields mirror FastBloom's and FasterBloom's own), and the private
 * ones keep a Projector and the camera's two bloom components.
 */
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// A scene's look as its inspector gives it: lightmaps, ambient light, fog, the main camera and its bloom.
/// </summary>
public partial class EnvironmentSetting
{
    public LightmapTextures[] lightmapTextures;

    public AmbientMode ambientMode = AmbientMode.Flat;
    public Color ambientColor = Color.gray;

    /// <summary>
    /// In Unity fog, Linear mode uses fogStart and fogEnd while the exponential modes use
    /// fogDensity instead, so only one of these takes effect.
    /// </summary>
    public bool fogEnable = false;
    public Color fogColor = Color.gray;
    public FogMode fogMode = FogMode.Linear;
    public float fogDensity = 0.01f;
    public float fogStart = 0f;
    public float fogEnd = 300f;

    public Color backgroundColor = Color.black;
    public float fieldView = 60f;
    public float nearClip = 0.3f;
    public float farClip = 1000f;

    public Shader fastBloomShader;
    public Color fastMainColor = Color.white;
    public Color bloomColor = Color.white;
    public float threshold = 0.25f;
    public float fastIntensity = 0.75f;
    public float blurSize = 1f;

    public Shader fasterBloomShader;
    public Color fasterMainColor = Color.white;
    public float fasterIntensity = 0.75f;

    public Texture mask;

    private Projector currentProjector;
    private FastBloom camFastBloom;
    private FasterBloom camFasterBloom;

    public partial struct LightmapTextures
    {
        public Texture2D LightMaps;
    }
}
