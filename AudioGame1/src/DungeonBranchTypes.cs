namespace AudioGame1
{
    /// <summary>
    /// Enum of branch values; Main comes first, so it is zero and the default.
    /// </summary>
    public enum DungeonBranchTypes
    {
        Main,
        GoblinStronghold,
        OldMineWorks,
        AlyssandriaOssuary,
        WallsOfNature,
        OgmoksMound,
        Neverkeep,
        GatesOfAlyssandria
    }
}
