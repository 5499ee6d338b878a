namespace AudioGame1
{
using System;


    /// <summary>
    /// Enum of placement kinds; None is zero and the default.
    /// </summary>
    public enum LocationTypes
    {
        None,
        StairDown,
        Random,
        StairUp,
        AnyRoom,        
    }
}
