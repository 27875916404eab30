/*
 * Plays one skill sound once per use after a delay. The owner passes the stage time to
 * UpdateByUseTime. Reset re-arms the sound for the next use, and StopAudio stops it.
 */
using UnityEngine;

public class SkillAudio
{


    private int m_audioID;
    private float m_delayTime;
    private bool m_isPlay;
    private bool m_isLoop;
	private float m_volome = 1.0f;
	/// <summary>
	/// isLoop counts as looping only when it equals 1; any other value plays the sound once.
	/// </summary>
	public SkillAudio(int audioResId,float delayTime,int isLoop = 0,float volome =1.0f)
    {
        m_audioID = audioResId;
        // Stored as given. Unlike SkillCameraEffect, it is not divided by calculateBase.
        m_delayTime = delayTime;
        m_isLoop = isLoop == 1;
		m_volome = volome;

    }

    public void UpdateByUseTime(float stageTime)
    {
        if (!m_isPlay && stageTime >= m_delayTime)
        {
            
			// m_isPlay ensures the sound starts at most once until Reset. The loop argument is 1
			// or 999, the same value StopAudio passes.
			CSingletonMonoBehaviour<AudioMgr>.Instance.PlayAudio(m_audioID, "Fight", m_isLoop == false ? 1 : 999,m_volome);
			m_isPlay = true;
        }
    }

    public void StopAudio()
    {
		CSingletonMonoBehaviour<AudioMgr>.Instance.StopAudio(m_audioID, !m_isLoop ? 1 : 999);
    }

    public float GetDelayTime()
    {
        return m_delayTime;
    }

    public void Reset()
    {
        m_isPlay = false;
    }
}
