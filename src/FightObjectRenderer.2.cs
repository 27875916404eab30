/*
 * Serves as the base for battle objects that render. Awake caches the transform and resets scale,
 * Start collects every child renderer, and Update runs the dissolve step and then the scale hook.
 * The color helpers write _Color or _RimPower to every material of every cached renderer unless
 * m_dontChangeMaterial is set, and m_isDark with m_originalColor lets a dark tint be undone.
 * Transform helpers go through the cached transform and tolerate it being null. Dissolve swaps a
 * skinned mesh material's shader and counts _DissolveValue down each frame.
 */
using UnityEngine;
using GameEnum;

/// <summary>
/// 带render的所有战场物体基类
/// </summary>
public partial class FightObjectRenderer : MonoBehaviour 
{
	public virtual void Awake () 
    {
		m_transformCatch = this.transform;

        // Any scale set on the prefab is discarded here; SetScale applies the wanted scale
        // afterwards.
        transform.localScale = Vector3.one;
    }
	
	public virtual void Start () 
	{
        // Inactive children are included so parts enabled later also get color changes; the array
        // stays null until Start and again after BaseDestory, which is why the helpers check for
        // null.
        m_rendererArray = this.gameObject.GetComponentsInChildren<Renderer>(true);
        m_updateCount = 5;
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

    /// <summary>
    /// 获取物体的Transform
    /// </summary>
    /// <returns></returns>
    public Transform GetTransform()
    {
        return m_transformCatch;
    }

	/// <summary>
	/// 设置物体原始颜色
	/// </summary>
	/// <param name="color">颜色</param>
	public void SetOriginalColor(Color color)
	{
		// The color is always stored but only applied when not dark, so a dark tint stays until
		// ChangeToOriginalColor.
		m_originalColor = color;
        
        if (!m_isDark)
        {
            SetColor(m_originalColor);
        }
	}

	/// <summary>
    /// 变成深色
    /// </summary>
    public void ChangeToDark()
    {
        if (m_dontChangeMaterial)
        {
            return;
        }

        // When a non-actor is first darkened, the first material of the first renderer supplies
        // m_originalColor, so ChangeToOriginalColor can restore it; this needs at least one cached
        // renderer.
        if (!m_isDark && !(this is ActorRendererBase))
        {
            //合并材料 首次获取颜色需要 再获取本色时应该还原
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

    /// <summary>
    ///恢复原本颜色(对象必须调setoriginalcolor)
    /// </summary>
    public void ChangeToOriginalColor()
    {
		// SetColor itself returns early under m_dontChangeMaterial, so only the dark flag changes
		// then.
		m_isDark = false;
        SetColor(m_originalColor);
    }
	
	public void ChangeRimColor(Color color)
	{
        if (m_dontChangeMaterial)
        {
            return;
        }

		if (m_rendererArray != null)
		{
			foreach (Renderer eachRenderer  in m_rendererArray )
			{
                foreach (Material eachMaterial in eachRenderer.materials)
				{
					// Sets _RimPower to 0 on every material; ChangeRimColorToOriginal sets it back
					// to 1.
					eachMaterial.SetFloat("_RimPower", 0f );
				}
			}
		} 
	
	}  
	
	public void ChangeRimColorToOriginal()
	{
		if (m_dontChangeMaterial)
		{
			return;
		}

		if (m_rendererArray != null)
		{
			foreach (Renderer eachRenderer  in m_rendererArray )
			{
				foreach (Material eachMaterial in eachRenderer.materials)
				{
					eachMaterial.SetFloat("_RimPower",1f );
				}
			}
		} 
	}

	public virtual void SetColor(Color color)
	{
		if (m_dontChangeMaterial)
		{
			return;
		}

		if (m_rendererArray != null)
		{
			foreach (Renderer eachRenderer  in m_rendererArray )
			{
				foreach (Material eachMaterial in eachRenderer.materials)
				{
					// Reading materials gives each renderer its own material instances, so the
					// shared assets are not changed.
					eachMaterial.SetColor("_Color", color );
				}
			}
		} 
	}

	public virtual void SetScale(Vector3 scale)
	{
        // Only the x component is kept in m_scale.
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

    /// <summary>
    /// 获取缩放值
    /// </summary>
    /// <returns></returns>
	public Vector3 GetScale()
	{
		return m_transformCatch.localScale; 
	}

    /// <summary>
    /// 获取世界坐标
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPosition()
    {
        if (m_transformCatch == null)
        {
            return Vector3.zero;
        }

        return m_transformCatch.position; 
    }

    /// <summary>
    /// 获取旋转
    /// </summary>
    /// <returns></returns>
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

    /// <summary>
    /// 设置Transform坐标的接口
    /// </summary>
    /// <param name="pos"></param>
    public void SetPosition(Vector3 pos)
    {
        if (m_transformCatch != null)
        {
            m_transformCatch.position = pos;
            // Also resets local rotation to identity, so set rotation or direction after
            // positioning.
            m_transformCatch.localRotation = Quaternion.Euler(0, 0, 0);
        }   
    }

    protected void BaseDestory()
    {
        m_rendererArray = null;
    }

    public static Vector3 GamePositonToU3DPosition(Vector2 gamePosition)
    {
        // The y value is copied into z as well, e.g. (3, 4) becomes (3, 4, 4).
        return new Vector3(gamePosition.x, gamePosition.y, gamePosition.y);
    }

    /// <summary>
    /// 设置朝向
    /// </summary>
    /// <param name="isUp">向上</param>
    public void SetDirection(bool isUp)
    {
        if (m_transformCatch != null)
        {
            // Up means identity rotation, otherwise 180 degrees about Y.
            m_transformCatch.localRotation = isUp ? Quaternion.Euler(0, 0, 0) : Quaternion.Euler(0f, 180f, 0);
        }
    }

    /// <summary>
    /// Switches the first child SkinnedMeshRenderer's material instance to the dissolve shader,
    /// then sets the mask texture and a dark red edge color where the shader has them; mat is
    /// cached for UpdateDisslove.
    /// </summary>
    public void EnableDisslove()
    {
        isEnableDisslove = true;
        if (GetComponentInChildren<Renderer>())
        {
            mat = GetComponentInChildren<SkinnedMeshRenderer>().material;
        }
        if (mat == null)
        {
            return;
        }
        if(mat)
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
            mat.SetColor("_DissolveColor",new Color(0.5f,0f,0f,1f));
        }

    }

    public void DisableDisslove()
    {
        // Clearing the flag stops UpdateDisslove; the material goes back to the fast toon shader.
        isEnableDisslove = false;
        if (GetComponentInChildren<Renderer>())
        {
            mat = GetComponentInChildren<SkinnedMeshRenderer>().material;
        }
        if (mat == null)
        {
            return;
        }
        if (mat)
            mat.shader = AssetManager.FindShader("Custom/Light/Lit - Toon - fast");

    }

    public void UpdateDisslove()
    {
        if (!isEnableDisslove)
        {
            return;
        }
        if (mat == null)
        {
            return;
        }
        if (mat.HasProperty("_DissolveValue"))
        {
            mat.SetFloat("_DissolveValue", dissolveValue);
        }
        // The value is written before it drops by 1 per second and is clamped to [-1, 1], e.g.
        // from 1 it reaches -1 after 2 s and stops changing.
        if (dissolveValue > -1f)
        {
            dissolveValue -= Time.deltaTime * 1f;
            dissolveValue = Mathf.Clamp(dissolveValue, -1f, 1f);
        }
    }
}
