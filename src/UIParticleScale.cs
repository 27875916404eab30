/*
 * Shrinks the object evenly on screens narrower than 1136:640 and keeps its Awake-time scale on
 * wider ones.
 */
using UnityEngine;

public partial class UIParticleScale : MonoBehaviour {

    private void Awake()
    {
        // Stored in Awake so that Start scales from the prefab's own value rather than from an
        // already changed one.
        beginScale = this.transform.localScale;
    }

    // Use this for initialization
    void Start () {
        //设计尺寸
        float designWidth = 1136f;
        float designHeight = 640f;
        float designRatio = designWidth / designHeight;
        float screenRatio = Screen.width / (float)Screen.height;

        if (screenRatio < designRatio)
        {
            // A 1024x768 screen gives 1.333 / 1.775 ≈ 0.75 of the original scale.
            float scale = screenRatio / designRatio;
            this.transform.localScale = beginScale * scale;
        }
        else
        {
            this.transform.localScale = beginScale;
        }
    }
}
