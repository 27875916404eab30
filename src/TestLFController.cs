/*
 * A MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;

public class TestLFController : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
