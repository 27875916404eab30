/*
 * A MonoBehaviour with an empty constructor and a static four-slot Vector3 buffer.
 */
namespace AssemblyCSharp
{
    public class DebugUILine : UnityEngine.MonoBehaviour
    {
		static UnityEngine.Vector3[] fourCorners = new UnityEngine.Vector3[4];
	
		public DebugUILine()
		{}
    }
}
