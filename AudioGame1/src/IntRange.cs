/*
 * Holds an integer lower and upper bound and draws a random value between them through
 * MyMath.RandomInt.
 */
using System;

namespace AudioGame1
{
    [Serializable]
    public class IntRange
    {
        public IntRange(int lowEnd, int highEnd)
        {
            this.Upper = highEnd;
            this.Lower = lowEnd;
        }

        public int Upper { get; set; }
        public int Lower { get; set; }

        public int GetRandom()
        {
            return MyMath.RandomInt(this.Lower, this.Upper);
        }
    }
}
