/*
 * Sizes a background UI element once, on Start, according to m_fillType, then enlarges it when
 * CSharpUtils.IsiPhoneX() returns true. Filling keeps the sprite's aspect ratio and covers the
 * parent; Stectch drops any AspectRatioFitter and pins the rect to its anchors.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundAdapter : MonoBehaviour {

    public enum FillType
    {
        Filling = 0,
        Stectch
    }
    public FillType m_fillType;
    
  
    
    // Use this for initialization
    void Start () {
        // Any exception from Adapt is logged and swallowed, so every step after the one that threw
        // is skipped.
        try
        {
            Adapt();
        }
        catch (System.Exception e)
        {
            Debug.LogError("BackgroundAdapter error = " + e);            
        }
    }

    void Adapt()
    {
        AspectRatioFitter fitter = GetComponent<AspectRatioFitter>();

        switch (m_fillType)
        {            
            case FillType.Filling:
                {
                    if (fitter == null)
                    {
                        fitter = gameObject.AddComponent<AspectRatioFitter>();
                    }

                    Image image = GetComponent<Image>();
                    fitter.aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;
                    if (null != image.sprite)
                    {
                        // Width over height, e.g. a 1920x1080 sprite gives 1.78; with
                        // EnvelopeParent the image grows until it covers the parent and overflows
                        // on one axis. With no sprite the fitter keeps its previous ratio.
                        fitter.aspectRatio = (float)image.sprite.rect.width / image.sprite.rect.height;
                    }
                }
                break;
            case FillType.Stectch:
                {
                    if (fitter != null)
                    {
                        Destroy(fitter);
                        fitter = null;
                    }

                    RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                    // Zero offsets put every edge exactly on its anchor, so the rect fills the
                    // anchor box.
                    rectTransform.offsetMax = new Vector2(0, 0);
                    rectTransform.offsetMin = new Vector2(0, 0);
                }
                break;
            default:
                break;
        }

        if (CSharpUtils.IsiPhoneX())
        {
            float widthScale = 1.1214911f;

            // Multiplies the current x and y scale and leaves z alone.
            this.transform.localScale = new Vector3(this.transform.localScale.x * widthScale, this.transform.localScale.y * widthScale, this.transform.localScale.z);
        }
    }
}
