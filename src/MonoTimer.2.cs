/*
 * Records the real time since startup each time this component is enabled.
 */
using UnityEngine;

public partial class MonoTimer : MonoBehaviour
{ 
    private void OnEnable()
    {
        m_onEnableTime = Time.realtimeSinceStartup;
    }

    private void OnDisable()
    {
   
    }
}
