// Stand-in for UnityEngine.QualitySettings: the quality level chosen, among the project's levels.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static string[] names { get; } = { "Low", "Middle", "High" };
        static int s_level = 2;
        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int index) { s_level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { SetQualityLevel(index); }
    }
}
