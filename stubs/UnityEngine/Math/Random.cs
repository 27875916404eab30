// Stand-in for UnityEngine.Random (the engine's seeded random numbers), written from the callers in src/.
namespace UnityEngine
{
    // One shared generator; InitState re-creates it, so the same seed gives the same sequence.
    public static class Random
    {
        static System.Random s_Generator = new System.Random();

        public static void InitState(int seed) { s_Generator = new System.Random(seed); }

        // 0..1, both ends included.
        public static float value { get { return (float)(s_Generator.Next() / (double)(int.MaxValue - 1)); } }

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        // Max excluded; equal bounds give min; with max < min the result is in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive > minInclusive) return (int)(minInclusive + s_Generator.NextInt64((long)maxExclusive - minInclusive));
            if (maxExclusive == minInclusive) return minInclusive;
            return (int)(minInclusive - s_Generator.NextInt64((long)minInclusive - maxExclusive));
        }

        // A point inside or on the sphere of radius 1.
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f) return p;
                }
            }
        }
    }
}
