using UnityEngine;

/// <summary>
/// The camera's cheaper bloom: one pass that brightens the image (where the mask lets it).
/// </summary>
public class FasterBloom : MonoBehaviour
{
    public Shader shader;
    public Color mainColor = Color.white;
    public float intensity = 0.75f;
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
        m_material.SetFloat("_Intensity", intensity);
        m_material.SetTexture("_Mask", mask);
        Graphics.Blit(source, destination, m_material);
    }
}
