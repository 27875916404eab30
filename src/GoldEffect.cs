/*
 * Animates a gold coin drop. Start randomizes fall time, pause time and initial velocity. While
 * not paused, Update applies gravity of 9.8 per second squared, moves the coin in x and y with z
 * held at 0, plays the Stop animation when the fall ends, then marks it flying once the pause runs
 * out.
 */
using UnityEngine;

/// <summary>
/// 金币特效
/// </summary>
public partial class Gold : Effect 
{
	

	public  Gold()
	{
	
	}

    public override void Start()
    {
        base.Start();

        m_dropTime = Random.Range(0.9f, 1.1f);
        m_stopTime = Random.Range(0.3f, 0.5f);
        m_xSpeed = Random.Range(-4f, 0.5f);
        m_ySpeed = Random.Range(2f, 5f);
    }

    public override void Update()
    {
        base.Update();

        if (!IsPause)
        {
            if (m_dropTime > 0)
            {
                m_dropTime -= Time.deltaTime;

                m_ySpeed -= Time.deltaTime * 9.8f;

                // SetPosition also resets rotation; e.g. m_ySpeed 5 drops by 0.98 over 0.1 s.
                SetPosition(new Vector3(m_transformCatch.position.x + m_xSpeed * Time.deltaTime, m_transformCatch.position.y + m_ySpeed * Time.deltaTime, 0));

                if (m_dropTime < 0)
                {
                    m_animator.Play("Stop");
                }
            }
            else if (m_stopTime > 0)
            {
                m_stopTime -= Time.deltaTime;
                if (m_stopTime < 0)
                {
                    FlyToUIGold();
                }
            }
        }
    }

    private void Destory()
    {
        BaseDestory();
    }
    
    /// <summary>
    /// 飞到UI界面的金币图标
    /// </summary>
    private void FlyToUIGold()
    {
        m_isFly = true;
    }

    /// <summary>
    /// 飞到UI界面上
    /// </summary>
    public void FlyArrive()
    {
        // Destroys the object outright instead of returning it to a pool.
        DestroyImmediate(gameObject);
    }
}
