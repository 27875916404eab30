/*
 * Fits a background image to its parent when it starts, logging any error instead of letting it
 * propagate. Filling keeps the sprite's aspect ratio while covering the parent; Stectch removes
 * any aspect fitter and pins the rect to its anchors.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class BackgroundAdapter : MonoBehaviour
{
    private void Start()
    {
        try
        {
            Adapt();

        }
        catch (Exception e)
        {
            Debug.LogError("BackgroundAdapter error = " + e);
        }
    }

    private void Adapt()
    {
        AspectRatioFitter aspectRatioFitter = GetComponent<AspectRatioFitter>();
        switch (m_fillType)
        {
            case FillType.Filling:
                {
                    if (aspectRatioFitter == null)
                        aspectRatioFitter = base.gameObject.AddComponent<AspectRatioFitter>();

                    Image image = base.GetComponent<Image>();
                    aspectRatioFitter.aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;
                    if (image.sprite != null)
                    {
                        // The ratio is width over height, so a 1920x1080 sprite gives about 1.78;
                        // with no sprite the fitter keeps its current ratio.
                        aspectRatioFitter.aspectRatio = (float)image.sprite.rect.width / image.sprite.rect.height;
                    }
                }
                break;

            case FillType.Stectch:
                {
                    if (aspectRatioFitter != null)
                    {
                        // The fitter would keep driving the rect's size, so it is removed before
                        // the offsets are zeroed.
                        Destroy(aspectRatioFitter);
                        aspectRatioFitter = null;
                    }

                    RectTransform rt = base.gameObject.GetComponent<RectTransform>();
                    rt.offsetMax = new Vector2(0f, 0f);
                    rt.offsetMin = new Vector2(0f, 0f);
                }
                break;
        }


        // On iPhone X the background is enlarged in x and y by a fixed factor, with z kept.
        if(CSharpUtils.IsiPhoneX())
        {
            float scale = 1.1214911f;
            this.transform.localScale = new Vector3(this.transform.localScale.x * scale, this.transform.localScale.y * scale, this.transform.localScale.z);
        }
    }
}
