/*
 * On enable, fills this object's Image with a Gaussian-blurred capture of the main camera. It
 * attaches a ScreenshotTool to the camera; the tool's callback copies the returned render texture
 * into a sprite, makes the Image opaque and sets m_isCaptured.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GaussBlurToUI : MonoBehaviour
{
    void OnEnable()
    {
        // Without an Image here, blurImg keeps whatever value it had, and the callback does
        // nothing while it is unset.
        if(GetComponent<Image>())
        {
            blurImg = GetComponent<Image>();
        }

        if (Camera.main == null)
        {
            return;
        }


        m_isCaptured = false;
        ScreenshotTool screenshot = Camera.main.gameObject.AddComponent<ScreenshotTool>();
        screenshot.myPostEffect = ScreenshotTool.PostEffect.GaussBlur;
        screenshot.rtSizeScale = 4;
        if (screenshot != null)
        {
            screenshot.Callback = rt =>
            {
                if (blurImg)
                {
                    Texture2D texture = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);
                    // ReadPixels copies from the active render target, so rt is made active for
                    // the read and the target is reset afterward; the render texture is then
                    // destroyed.
                    RenderTexture.active = rt;
                    texture.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
                    texture.Apply();
                    RenderTexture.active = null;

                    Destroy(rt);

                    // The sprite pivot is Vector2.zero, its bottom-left corner.
                    Sprite s = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                    blurImg.sprite = s;
                    blurImg.type = Image.Type.Simple;

                    m_isCaptured = true;
                    blurImg.color = new Color(blurImg.color.r, blurImg.color.g, blurImg.color.b, 1.0f);
                }
            };
        }
    }

    void OnDisable()
    {
    }

	void Update()
    {
    }

    /// <summary>
    /// Performs the same copy as the OnEnable callback for a given render texture.
    /// </summary>
    private void ApplyCapture(RenderTexture rt)
    {
        if (blurImg)
        {
            Texture2D texture = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);
            RenderTexture.active = rt;
            texture.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
            texture.Apply();
            RenderTexture.active = null;

            Destroy(rt);

            Sprite s = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
            blurImg.sprite = s;
            blurImg.type = Image.Type.Simple;

            m_isCaptured = true;
            blurImg.color = new Color(blurImg.color.r, blurImg.color.g, blurImg.color.b, 1.0f);
        }
    }
}
