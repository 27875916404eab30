// Stand-in for UnityEngine.Profiling.Profiler: memory figures come from the .NET runtime.
using System;

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static long GetMonoUsedSizeLong() { return GC.GetTotalMemory(false); }
        public static long GetTotalAllocatedMemoryLong() { return GC.GetTotalAllocatedBytes(); }
        public static long GetTotalUnusedReservedMemoryLong() { return Math.Max(0, Environment.WorkingSet - GC.GetTotalMemory(false)); }
    }
}
