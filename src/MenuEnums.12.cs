namespace alroRex
{
    /// <summary>
    /// The applications of the menu, as UXUtilities.ShowMenus takes them: the GL reports tab.
    /// </summary>
    public enum ApplicationType
    {
        GL = 5
    }

    /// <summary>
    /// The menu groups, as UXUtilities.ShowGroups takes them.
    /// </summary>
    public enum MenuGroups
    {
        Reports = 0
    }
}
