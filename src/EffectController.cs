/*
 * Base for effect scripts, holding the m_isUpdate flag that subclasses check.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{
    protected bool m_isUpdate = true;

    private void Start()
    {

    }

    private void Update()
    {

    }
}
