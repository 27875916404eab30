// Stand-in for UnityEngine.CanvasGroup: holds the group's alpha and interactable flag that the code sets and reads back.
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }
}
