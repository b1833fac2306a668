namespace alroRex
{
    /// <summary>
    /// The menu a screen belongs to, as UXUtilities.ShowMenus takes it.
    /// </summary>
    public enum Menu
    {
        Info = 0,
        GL = 0,
        Options = 0,
        Edit = 4
    }

    /// <summary>
    /// The tab of a menu, as UXUtilities.ShowMenus takes it.
    /// </summary>
    public enum SubMenus
    {
        Setup = 1
    }

    /// <summary>
    /// The setup screens of the GL menu, as UXUtilities.ShowMenus takes them.
    /// </summary>
    public enum Setups
    {
        Department = 22
    }

    /// <summary>
    /// The menu groups, as UXUtilities.ShowGroups takes them.
    /// </summary>
    public enum Group
    {
        ISherpSetup = 0
    }
}
