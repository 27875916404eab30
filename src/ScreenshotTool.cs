/*
 * Captures one rendered frame into a temporary RenderTexture, optionally blurred by three Gaussian
 * passes, and passes it to Callback. OnRenderImage still sends the unchanged frame to the screen,
 * copies the frame into rt, invokes and clears Callback, and by default destroys the component
 * after that first frame. The blur material is created on enable and destroyed on disable.
 */
using System;
using UnityEngine;

public class ScreenshotTool : MonoBehaviour
{
    [HideInInspector]
    public int rtSizeScale = 1;
    public bool AutoDestroy = true;
    public PostEffect myPostEffect;
    public Action<RenderTexture> Callback;
    RenderTexture rt;
    Material gaussBlurMaterial;

    public enum PostEffect
    {
        Default,
        GaussBlur,
    }

    public RenderTexture GetScreenshot()
    {
        return rt;
    }

    void OnEnable()
    {
        gaussBlurMaterial = CreateMaterials(Shader.Find("Custom/PostEffect/GaussBlur"));
    }

    void OnDisable()
    {
        if (gaussBlurMaterial)
        {
            Destroy(gaussBlurMaterial);
        }
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (rt == null)
        {
            // The size is divided by rtSizeScale, so 1920x1080 at scale 2 gives 960x540. rt is
            // created only once, so later frames keep the first size.
            rt = RenderTexture.GetTemporary(source.width / rtSizeScale, source.height / rtSizeScale, 3);//申请一张与屏幕等大的RenderTexture
            rt.filterMode = FilterMode.Point;//设置该RenderTexture的过滤属性
            rt.wrapMode = TextureWrapMode.Clamp;//设置该RenderTexture的平铺属性
        }

        if (myPostEffect == PostEffect.GaussBlur)
        {
            if (gaussBlurMaterial)
            {
                // The screen receives the unblurred frame; only rt gets the blur.
                Graphics.Blit(source, destination);

                // Both intermediates copy rt's descriptor, so every blur pass runs at the scaled
                // size. They are destroyed right after use.
                RenderTexture rt1 = new RenderTexture(rt);
                RenderTexture rt2 = new RenderTexture(rt);

                Graphics.Blit(source, rt1, gaussBlurMaterial);
                Graphics.Blit(rt1, rt2, gaussBlurMaterial);
                Graphics.Blit(rt2, rt, gaussBlurMaterial);

                Destroy(rt1);
                Destroy(rt2);
            }
            else
            {
                Graphics.Blit(source, destination);//但source赋给destination，之后显示到屏幕上
                Graphics.Blit(source, rt);//但source赋给rt，rt相当于截图
            }
        }
        else
        {
            Graphics.Blit(source, destination);//但source赋给destination，之后显示到屏幕上
            Graphics.Blit(source, rt);//但source赋给rt，rt相当于截图
        }

        if (Callback != null)
        {
            Callback(rt);
        }
        // Clearing Callback makes it run at most once, even when AutoDestroy is false.
        Callback = null;
        if (AutoDestroy)
        {
            Destroy(this);//截图完销毁截图脚本
        }
    }

    Material CreateMaterials(Shader curShader)
    {
        Material m_Material = new Material(curShader);
        // HideAndDontSave keeps the material out of the hierarchy and scene saves, which is why
        // OnDisable destroys it explicitly.
        m_Material.hideFlags = HideFlags.HideAndDontSave;

        return m_Material;
    }
}
