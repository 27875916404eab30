/*
 * Empty MonoBehaviour: its constructor, Start and Update contain no code.
 */
using System.Timers;
using UnityEngine;

public class ActInfo : MonoBehaviour
{
    public ActInfo()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
