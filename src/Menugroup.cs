namespace alroRex
{
    /// <summary>
    /// The menu groups of the process screens, as UXUtilities.ShowGroups takes them.
    /// </summary>
    public static class Menugroup
    {
        public const int PROCESS = 3;
    }
}
