namespace alroRex
{
    /// <summary>
    /// The applications of the menu, as UXUtilities.ShowMenus takes them: the GL reports tab.
    /// </summary>
    public enum ApplicationType
    {
        GL = 5
    }
}
