/*
 * Plain holder pairing a floor number with an intelligent-only flag.
 */
namespace AudioGame1
{
    public class GetEncounterAttributes
    {
        public int Floor { get; set; }
        public bool IntelligentOnly { get; set; }
    }
}
