namespace WelveTia.Print.Drawing.Object.Load.Line
{
    /// <summary>
    /// The multi-leader groups of the load drawings: the tags of loads and the tags of reactions
    /// are placed in separate groups (the names the other load drawings pass as strings).
    /// </summary>
    public static class MultiLeaderPut
    {
        public const string MultiLeaderForces = "MultiLeaderForces";
        public const string MultiLeaderReactions = "MultiLeaderReactions";
    }
}
