using UnityEngine;

/// <summary>
/// The army sprite's material, its render queue setting and the atlas row of its heading. The
/// heading is measured clockwise from screen up (0) and each of the eight rows covers 45 degrees:
/// up is row 3, then clockwise right-up 2, right 1, right-down 8, down 7, left-down 6, left 5 and
/// left-up 4.
/// </summary>
public partial class WorldArmyMove : MonoBehaviour
{
    // Upper end of each sector; up runs from ANGLE_LEFT_UP_MAX round to ANGLE_UP_MAX.
    const float ANGLE_UP_MAX = 22.5f;
    const float ANGLE_RIGHT_UP_MAX = 67.5f;
    const float ANGLE_RIGHT_MAX = 112.5f;
    const float ANGLE_RIGHT_DOWN_MAX = 157.5f;
    const float ANGLE_DOWN_MAX = 202.5f;
    const float ANGLE_LEFT_DOWN_MAX = 247.5f;
    const float ANGLE_LEFT_MAX = 292.5f;
    const float ANGLE_LEFT_UP_MAX = 337.5f;

    Material m_mat;
    RenderQueueSetting m_renderQueueSetting;
    [SerializeField]
    int m_row = 1;
}
