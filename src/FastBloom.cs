using UnityEngine;

/// <summary>
/// The camera's full bloom: bright parts over the threshold, blurred and tinted, added back onto the image
/// (where the mask lets them).
/// </summary>
public class FastBloom : MonoBehaviour
{
    public Shader shader;
    public Color mainColor = Color.white;
    public Color bloomColor = Color.white;
    public float threshold = 0.25f;
    public float intensity = 0.75f;
    public float blurSize = 1f;
    public Texture mask;

    private Material m_material;

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (shader == null)
        {
            Graphics.Blit(source, destination);
            return;
        }
        if (m_material == null)
        {
            m_material = new Material(shader);
        }
        m_material.SetColor("_MainColor", mainColor);
        m_material.SetColor("_BloomColor", bloomColor);
        m_material.SetFloat("_Threshold", threshold);
        m_material.SetFloat("_Intensity", intensity);
        m_material.SetFloat("_BlurSize", blurSize);
        m_material.SetTexture("_Mask", mask);
        Graphics.Blit(source, destination, m_material);
    }
}
