// Stand-in for UnityEngine.Random (repeatable).
namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// The fixed seed 0 gives the same sequence on every run. Unity seeds its generator
        /// differently on each run unless Random.InitState is called.
        /// </summary>
        static System.Random s_Rng = new System.Random(0);

        public static float value => (float)s_Rng.NextDouble();
        public static float Range(float min, float max) => min + (float)s_Rng.NextDouble() * (max - min);
        public static int Range(int min, int max) => max <= min ? min : s_Rng.Next(min, max);
    }
}
