/*
 * Stores Time.realtimeSinceStartup in m_onEnableTime each time the component becomes enabled,
 * including every re-enable.
 */
using UnityEngine;

public class MonoTimer : MonoBehaviour {
	
	//----------------------------------------------------------------------
	/// 记录OnEnable的时间
	float m_onEnableTime;
	//----------------------------------------------------------------------
	void OnEnable(){
		m_onEnableTime = Time.realtimeSinceStartup;
	}
	
	void OnDisable(){
	}
}
