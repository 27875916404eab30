/*
 * Declares a static four-slot Vector3 array shared by all DebugUILine instances.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class DebugUILine : MonoBehaviour
    {
        private    static Vector3[] fourCorners = new Vector3[4];
    }
}
