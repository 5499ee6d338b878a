namespace AudioGame1
{
    /// <summary>
    /// One place on the Overworld map. Overworld.GenerateLocations is still empty in this version,
    /// so nothing gives a location any details yet.
    /// </summary>
    public class OverworldLocation
    {
        public OverworldLocation()
        {
        }
    }
}
