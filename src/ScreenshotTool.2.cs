/*
 * Captures the camera image in OnRenderImage into a downscaled temporary render texture, blurred
 * with the GaussBlur material when that effect is chosen, and passes the frame to the screen
 * unchanged. OnEnable builds the material from a shader found by name and OnDisable destroys it.
 * After each capture the Callback receives the texture once and is then cleared, and with
 * AutoDestroy set the component removes itself after its first rendered frame.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

public partial class ScreenshotTool : MonoBehaviour
{

    private RenderTexture rt = null;

    // 这个是截图后带图片的回调，返回的 RenderTexture 就是图片，用这张贴图自己去做你想做的事，再用这张贴图去生成一个新的贴图就行了
    public Action<RenderTexture> Callback;
    // 这个方法是直接获取blur后的图片
    public RenderTexture GetScreenshot()
    {
        return rt;
    }

    private void OnEnable()
    {
        gaussBlurMaterial = CreateMaterials(Shader.Find("Custom/PostEffect/GaussBlur"));
    }

    private void OnDisable()
    {
        if (gaussBlurMaterial)
            Destroy(gaussBlurMaterial);
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (rt == null)
        {
            // Allocated only on the first frame and then reused, at the source size divided by
            // rtSizeScale: 1920x1080 with a scale of 4 gives 480x270.
            rt = RenderTexture.GetTemporary(source.width / rtSizeScale, source.height / rtSizeScale, 3);
            rt.filterMode = FilterMode.Point;
            rt.wrapMode = TextureWrapMode.Clamp;

        }

        if (myPostEffect == PostEffect.GaussBlur)
        {
            if (gaussBlurMaterial)
            {
                // The unblurred frame always goes to the screen, so the blur lands only in rt.
                Graphics.Blit(source, destination);

                RenderTexture rt1 = new RenderTexture(rt);
                RenderTexture rt2 = new RenderTexture(rt);
                // Three blur passes run through two intermediates that copy rt's settings, and
                // those intermediates are destroyed as soon as the result is in rt.
                Graphics.Blit(source, rt1, gaussBlurMaterial);
                Graphics.Blit(rt1, rt2, gaussBlurMaterial);
                Graphics.Blit(rt2, rt, gaussBlurMaterial);

                Destroy(rt1);
                Destroy(rt2);
            }
            else
            {
                // Without the material, rt receives a plain downscaled copy of the frame.
                Graphics.Blit(source, destination);
                Graphics.Blit(source, rt);
            }
        }
        else
        {
            Graphics.Blit(source, destination);
            Graphics.Blit(source, rt);
        }

        if (Callback != null)
        {
            Callback(rt);
        }
        // Clearing here means a callback fires for one frame only and has to be set again for the
        // next capture.
        Callback = null;

        if (AutoDestroy)
        {
            //防止内存泄漏
            Destroy(this);
        }
    }

    private Material CreateMaterials(Shader curShader)
    {
        Material material = new Material(curShader);
        material.hideFlags = HideFlags.HideAndDontSave;
        return material;
    }
}
