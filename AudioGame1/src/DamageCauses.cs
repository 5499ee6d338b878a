namespace AudioGame1
{
    /// <summary>
    /// Single-line enum; None is zero and the default value.
    /// </summary>
    public enum DamageCauses
    {
        None, Attacker, Spell, Item
    }
}
