/*
 * When enabled, attaches a ScreenshotTool set to GaussBlur with rtSizeScale 4 to the main camera
 * and, once it calls back with a RenderTexture, copies that into a new sprite on this object's
 * Image and sets m_isCaptured. Nothing happens without a main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaussBlurToUI : MonoBehaviour
{

    Image blurImg;
    public bool m_isCaptured;

    void OnEnable()
    {
        if (GetComponent<Image>())
        {
            blurImg = GetComponent<Image>();
        }

        if (Camera.main == null)
            return;
        
        // Cleared before each capture, so it reads true only after the newest callback has filled
        // the Image.
        m_isCaptured = false;

        ScreenshotTool st = Camera.main.gameObject.AddComponent<ScreenshotTool>();
        st.myPostEffect = ScreenshotTool.PostEffect.GaussBlur;
        st.rtSizeScale = 4;
        if (!st)
            return;
        st.Callback = (RenderTexture rt) =>
        {
            if (blurImg)
            {
                //获取RenderTexture图片信息
                Texture2D mytexture2D = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);
                // ReadPixels reads from the active RenderTexture, so rt is made active for the
                // copy and active is reset afterwards.
                RenderTexture.active = rt;
                mytexture2D.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
                mytexture2D.Apply();
                RenderTexture.active = null;
                Destroy(rt);
                Sprite sprite = Sprite.Create(mytexture2D, new Rect(0, 0, mytexture2D.width, mytexture2D.height), Vector2.zero);
                blurImg.sprite = sprite;
                blurImg.type = Image.Type.Simple;
                m_isCaptured = true;
                blurImg.color = new Color(blurImg.color.r, blurImg.color.g, blurImg.color.b, 1f);
            }
        };
    }

    void OnDisable()
    {
      
    }

    void Update()
    {

    }
}
