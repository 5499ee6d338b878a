/*
 * Draws random numbers from one shared static Random.
 */
using System;

namespace AudioGame1
{
    public class MyMath
    {
        public MyMath()
        {
        }

        static Random m_Rand = new Random();

        public static float RandomNumber(double min, double max)
        {
            return (float)((max - min) * m_Rand.NextDouble() + min);
        }

        public static int RandomInt(int min, int max)
        {
            // The upper bound is exclusive: RandomInt(0, 3) yields 0, 1 or 2.
            return m_Rand.Next(min, max);
        }
    }
}
