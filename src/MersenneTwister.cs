/// <summary>
/// The fight's seeded random source: a Mersenne Twister (MT19937). The same seed and the same order of
/// calls give the same numbers, so a fight computed from a report's seed comes out the same again.
/// </summary>
public class MersenneTwister : InstanceObject
{
    private const int N = 624;
    private const int M = 397;
    private const uint MATRIX_A = 0x9908b0dfU;
    private const uint UPPER_MASK = 0x80000000U;
    private const uint LOWER_MASK = 0x7fffffffU;

    private readonly uint[] m_state = new uint[N];
    private int m_index;

    public MersenneTwister(uint seed, FightManager manager) : base(manager)
    {
        m_state[0] = seed;
        for (int i = 1; i < N; i++)
        {
            m_state[i] = 1812433253U * (m_state[i - 1] ^ (m_state[i - 1] >> 30)) + (uint)i;
        }
        m_index = N;
    }

    /// <summary>
    /// The next 32-bit number of the sequence.
    /// </summary>
    public uint NextUInt()
    {
        if (m_index >= N)
        {
            for (int i = 0; i < N; i++)
            {
                uint y = (m_state[i] & UPPER_MASK) | (m_state[(i + 1) % N] & LOWER_MASK);
                m_state[i] = m_state[(i + M) % N] ^ (y >> 1) ^ ((y & 1U) != 0 ? MATRIX_A : 0U);
            }
            m_index = 0;
        }
        uint x = m_state[m_index++];
        x ^= x >> 11;
        x ^= (x << 7) & 0x9d2c5680U;
        x ^= (x << 15) & 0xefc60000U;
        x ^= x >> 18;
        return x;
    }

    /// <summary>
    /// A whole number between a and b, both included, in either order: Random(10000, 1) gives 1 to 10000.
    /// </summary>
    public int Random(int a, int b)
    {
        long low = System.Math.Min(a, b);
        ulong range = (ulong)(System.Math.Max(a, b) - low + 1);
        return (int)(low + (long)((NextUInt() * range) >> 32));
    }
}
