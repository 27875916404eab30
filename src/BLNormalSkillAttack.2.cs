using UnityEngine;

/// <summary>
/// Start and Update are both empty, so this component has no effect at runtime.
/// </summary>
public class BLNormalSkillAttack : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
