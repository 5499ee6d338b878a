namespace AudioGame1
{
    /// <summary>
    /// Enum where Standing comes first, so it is zero and the default.
    /// </summary>
    public enum BodyPositions
    {
        Standing,
        Sitting,
        Prone,
        Flying
    }
}
