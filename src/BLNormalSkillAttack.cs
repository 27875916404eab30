/*
 * An empty Unity component: Start and Update do nothing.
 */
using UnityEngine;

public class BLNormalSkillAttack : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
