/*
 * Hides the m_cell template object on Awake when one is assigned.
 */
using SLua;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Custom/UI/Grid")]
[CustomLuaClass]
public partial class UIGrid : MonoBehaviour
{
    private void Awake()
    {
        if (m_cell != null)
        {
            m_cell.SetActive(false);
        }
    }
}
