namespace AudioGame1
{
    public enum Disposition
    {
        Unknown,
        Beneficial,
        Harmful,
        Neutral,
    }
}
