namespace AudioGame1
{
using System;


    /// <summary>
    /// Bit flags that can be OR'ed together; None is 0 and every other member is a distinct power
    /// of two from 2 up.
    /// </summary>
    [Flags()]
    public enum AbilityFamily
    {
        None = 0,
        Damage = 2,
        AreaEffect = 4,
        Buff = 8,
        Debuff = 16,
        Healing = 32,
        RaiseDead = 64,
        Reattach = 128,
        Size = 256,
    }
}
