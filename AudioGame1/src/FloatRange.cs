using System;

namespace AudioGame1
{
    /// <summary>
    /// A range of floating point values, such as a spell's damage, from Lower to Upper.
    /// </summary>
    [Serializable]
    public class FloatRange
    {
        public FloatRange(float lowEnd, float highEnd)
        {
            this.Upper = highEnd;
            this.Lower = lowEnd;
        }

        public float Upper { get; set; }
        public float Lower { get; set; }
    }
}
