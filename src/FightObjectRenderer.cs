/*
 * Base behaviour for fight visuals, working on a transform cached in Awake and on child renderers,
 * inactive ones included, collected in Start. Colour and rim changes write _Color or _RimPower to
 * every material of those renderers and are skipped when m_dontChangeMaterial is set. ChangeToDark
 * and ChangeToOriginalColor share m_isDark and m_originalColor so that a saved colour comes back.
 * Update advances a dissolve that EnableDisslove sets up on a skinned mesh material.
 */
using UnityEngine;

public class FightObjectRenderer : MonoBehaviour
{
    private const int E_UPDATE_COUNT = 5;

    public bool m_dontChangeMaterial;
    protected Renderer[] m_rendererArray;
    protected Transform m_transformCatch;
    protected float m_scale = 1f;
    /// <summary>
    /// Colour restored by ChangeToOriginalColor; it stays gray until set or captured.
    /// </summary>
    private Color m_originalColor = Color.gray;
    private bool m_isDark;
    private int m_updateCount = 0;

    public virtual void Awake()
    {
        m_transformCatch = transform;
        // Instances start at unit local scale.
        transform.localScale = Vector3.one;
    }

    public virtual void Start()
    {
        // Until Start runs the array is null, and the colour methods that check for null do
        // nothing.
        m_rendererArray = gameObject.GetComponentsInChildren<Renderer>(true);
        m_updateCount = E_UPDATE_COUNT;
    }

    public virtual void Update()
    {
        UpdateDisslove();
        UpdateScale();
    }

    protected virtual void UpdateScale()
    {
    }

    private void Destory()
    {
        BaseDestory();
    }

    public Transform GetTransform()
    {
        return m_transformCatch;
    }

    public void SetOriginalColor(Color color)
    {
        m_originalColor = color;
        // While dark, the new colour is only stored, and it appears on ChangeToOriginalColor.
        if (!m_isDark)
        {
            SetColor(m_originalColor);
        }
    }

    public void ChangeToDark()
    {
        if (m_dontChangeMaterial)
            return;

        // The colour is captured from the first material of the first renderer only on the first
        // darkening. It is never captured for ActorRendererBase, which keeps the colour given to
        // SetOriginalColor.
        if (!m_isDark && !(this is ActorRendererBase))
        {
            if (m_rendererArray != null)
            {
                foreach (Material material in m_rendererArray[0].materials)
                {
                    m_originalColor = material.GetColor("_Color");
                    break;
                }
            }
        }
        m_isDark = true;
        SetColor(E_GAME_COMMON.E_COLOR_DARK);
    }

    public void ChangeToOriginalColor()
    {
        m_isDark = false;
        SetColor(m_originalColor);
    }

    /// <summary>
    /// Sets _RimPower to 0 on every material; ChangeRimColorToOriginal sets it back to 1.
    /// </summary>
    public void ChangeRimColor(Color color)
    {
        if (m_dontChangeMaterial)
            return;

        if (m_rendererArray != null)
        {
            foreach (Renderer renderer in m_rendererArray)
            {
                foreach (Material material in renderer.materials)
                {
                    material.SetFloat("_RimPower", 0f);
                }
            }
        }
    }

    public void ChangeRimColorToOriginal()
    {
        if (m_dontChangeMaterial)
            return;

        if (m_rendererArray != null)
        {
            foreach (Renderer renderer in m_rendererArray)
            {
                foreach (Material material in renderer.materials)
                {
                    material.SetFloat("_RimPower", 1f);
                }
            }
        }
    }

    public virtual void SetColor(Color color)
    {
        if (m_dontChangeMaterial)
            return;

        if (m_rendererArray != null)
        {
            foreach (Renderer renderer in m_rendererArray)
            {
                foreach (Material material in renderer.materials)
                {
                    material.SetColor("_Color", color);
                }
            }
        }
    }

    public virtual void SetScale(Vector3 scale)
    {
        // Only the x component is kept as m_scale.
        m_scale = scale.x;
        if (m_transformCatch != null)
        {
            m_transformCatch.localScale = scale;
        }
    }

    public virtual void SetRotation(Vector3 rotation)
    {
        if (m_transformCatch != null)
        {
            m_transformCatch.rotation = Quaternion.Euler(rotation);
        }
    }

    public Vector3 GetScale()
    {
        return m_transformCatch.localScale;
    }

    public Vector3 GetPosition()
    {
        if (m_transformCatch == null)
        {
            return Vector3.zero;
        }

        return m_transformCatch.position;
    }

    public Vector3 GetRotation()
    {
        if (m_transformCatch == null)
        {
            return Vector3.zero;
        }

        return m_transformCatch.rotation.eulerAngles;
    }

    public void LookAt(Transform target)
    {
        if (target == null || m_transformCatch == null)
        {
            return;
        }
        m_transformCatch.LookAt(target);
    }

    public void LookAt(Vector3 worp)
    {
        if (m_transformCatch == null)
        {
            return;
        }
        m_transformCatch.LookAt(worp);
    }

    public void SetPosition(Vector3 pos)
    {
        if (m_transformCatch != null)
        {
            m_transformCatch.position = pos;
            // Moving the object also resets its local rotation to identity.
            m_transformCatch.localRotation = Quaternion.Euler(0f,0f,0f);
        }
    }

    protected void BaseDestory()
    {
        this.m_rendererArray = null;
    }

    public static Vector3 GamePositonToU3DPosition(Vector2 gamePosition)
    {
        // Game y feeds both Unity y and z, so (3, 4) becomes (3, 4, 4).
        return new Vector3(gamePosition.x, gamePosition.y, gamePosition.y);
    }

    public void SetDirection(bool isUp)
    {
        if (m_transformCatch != null)
        {
            // false turns the object 180 degrees about y; true uses the identity rotation.
            m_transformCatch.localRotation = !isUp ? Quaternion.Euler(0f, 180f, 0f) : Quaternion.Euler(0f, 0f, 0f);
        }
    }

    //----------------溶解
    bool isEnableDisslove = false;
    Material mat;

    /// <summary>
    /// Takes the first skinned mesh's material, or keeps an earlier one if none is found, switches
    /// it to the dissolve shader, and sets the mask texture and edge colour where the shader has
    /// those properties.
    /// </summary>
    public void EnableDisslove()
    {
        isEnableDisslove = true;
        if (GetComponentInChildren<SkinnedMeshRenderer>())
        {
            // Only a skinned mesh renderer's material is used for dissolve.
            mat = GetComponentInChildren<SkinnedMeshRenderer>().material;
        }
        if (mat == null) return;
        if (mat)
        {
            mat.shader = AssetManager.FindShader("Custom/Light/Lit - Toon - dissolve");
        }

        dissolveTex = Resources.Load("PeldaVex/Fight/DissolveMask") as Texture;
        if (mat.HasProperty("_DissolveTex"))
        {
            mat.SetTexture("_DissolveTex", dissolveTex);
        }
        if (mat.HasProperty("_DissolveColor"))
        {
            mat.SetColor("_DissolveColor", new Color(0.5f, 0f, 0f, 1f));
        }
    }
    public void DisableDisslove()
    {
        // Switches the dissolve material back to the fast toon shader and stops Update from
        // driving it.
        isEnableDisslove = false;
        if (GetComponentInChildren<SkinnedMeshRenderer>())
        {
            mat = GetComponentInChildren<SkinnedMeshRenderer>().material;
        }
        if (mat == null) return;

        if (mat)
        {
            mat.shader = AssetManager.FindShader("Custom/Light/Lit - Toon - fast");
        }
    }

    Texture dissolveTex;
    /// <summary>
    /// Dissolve progress written to _DissolveValue, starting at 1.
    /// </summary>
    float dissolveValue = 1f;
    public void UpdateDisslove()
    {
        if (!isEnableDisslove) return;
        if (mat == null) return;

        if (mat.HasProperty("_DissolveValue"))
        {
            mat.SetFloat("_DissolveValue", dissolveValue);
        }

        // Falls by 1 per second and is clamped to [-1, 1], so the sweep from 1 to -1 takes two
        // seconds; each frame writes the value from before this step.
        if (dissolveValue > -1f)
        {
            dissolveValue -= Time.deltaTime * 1;
            dissolveValue = Mathf.Clamp(dissolveValue, -1, 1);
        }
    }
}
