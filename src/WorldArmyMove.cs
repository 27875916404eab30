/*
 * Picks which row of a sprite atlas an army marker shows from its direction of travel on the
 * ground plane and writes it to the material's _Row property, either derived in SetMoveDirection
 * or given directly in SetRow.
 */
using UnityEngine;

public partial class WorldArmyMove : MonoBehaviour
{
    private void Awake()
    {
        m_mat = GetComponent<Renderer>().material;
        m_renderQueueSetting = GetComponentInChildren<RenderQueueSetting>();
        UpdateAtlasRow();
    }

    public void SetMoveDirection(Vector3 from, Vector3 to)
    {
        // Signed angle from the x-z direction to up, in degrees, shifted by -45 and wrapped to
        // 0..360: moving along +z gives 315, moving along +x gives 45.
        float angle = Vector2.SignedAngle(new Vector2(to.x, to.z) - new Vector2(from.x, from.z), Vector2.up);
        angle += -45f;

        if (angle < 0f)
        {
            angle += 360f;
        }
        else if (angle > 360f)
        {
            angle -= 360f;
        }

        if (angle >= ANGLE_UP_MAX && angle < ANGLE_RIGHT_UP_MAX)
        {
            m_row = 2;
        }
        else if (angle >= ANGLE_RIGHT_UP_MAX && angle < ANGLE_RIGHT_MAX)
        {
            m_row = 1;
        }
        else if (angle >= ANGLE_RIGHT_MAX && angle < ANGLE_RIGHT_DOWN_MAX)
        {
            m_row = 8;
        }
        else if (angle >= ANGLE_RIGHT_DOWN_MAX && angle < ANGLE_DOWN_MAX)
        {
            m_row = 7;
        }
        else if (angle >= ANGLE_DOWN_MAX && angle < ANGLE_LEFT_DOWN_MAX)
        {
            m_row = 6;
        }
        else if (angle >= ANGLE_LEFT_DOWN_MAX && angle < ANGLE_LEFT_MAX)
        {
            m_row = 5;
        }
        else if (angle >= ANGLE_LEFT_MAX && angle < ANGLE_LEFT_UP_MAX)
        {
            m_row = 4;
        }
        else
        {
            m_row = 3;
        }

        UpdateAtlasRow();

        if (m_renderQueueSetting)
        {
            m_renderQueueSetting.SetRenderQueue();
        }
    }

    public void SetRow(int row)
    {
        m_row = row;
        UpdateAtlasRow();
    }

    /// <summary>
    /// Skips when the material lacks _Row; the row stays stored in m_row.
    /// </summary>
    private void UpdateAtlasRow()
    {
        if (m_mat != null && m_mat.HasProperty("_Row"))
        {
            m_mat.SetFloat("_Row", m_row);
        }
    }
}
