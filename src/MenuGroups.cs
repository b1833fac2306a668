namespace alroRex
{
    /// <summary>
    /// The menu groups, as UXUtilities.ShowGroups takes them.
    /// </summary>
    public enum MenuGroups
    {
        Reports = 0
    }
}
