/*
 * Coin drop that arcs under gravity for a random 0.9 to 1.1 s, plays its Stop state, waits a
 * random 0.3 to 0.5 s, and then marks itself as flying. All phases halt while paused.
 */
using UnityEngine;

public class Gold : Effect
{
    private const float E_FLY_SPEED = 15f;

    private float m_dropTime;
    private float m_stopTime;
    private float m_xSpeed;
    private float m_ySpeed;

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
                // Gravity of 9.8 per second squared lowers the vertical speed; z is fixed at 0,
                // and SetPosition also resets rotation.
                m_ySpeed -= Time.deltaTime * 9.8f;
                SetPosition(new Vector3(m_transformCatch.position.x + m_xSpeed * Time.deltaTime, m_transformCatch.position.y + m_ySpeed * Time.deltaTime, 0));
                // The next phase begins on the frame the timer drops below zero.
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

    private void FlyToUIGold()
    {
        m_isFly = true;
    }

    public void FlyArrive()
    {
        // Destroys the object outright instead of going through DestroyByOther.
        DestroyImmediate(gameObject);
    }
}
