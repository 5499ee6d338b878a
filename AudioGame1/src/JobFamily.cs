namespace AudioGame1
{
using System;


    /// <summary>
    /// Bit flags that can be OR'ed together; None is 0 and each other member is a distinct power of
    /// two.
    /// </summary>
    [Flags()]
    public enum JobFamily
    {
       None=0,
       Melee=2,
       Magic=4,
        Attacking=8,
        Defending=16,
        Rare=32,
    }
}
