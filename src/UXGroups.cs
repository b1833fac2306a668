namespace alroRex
{
    /// <summary>
    /// Groups of the module menus, as the menu helpers number them.
    /// </summary>
    public enum UXGroups
    {
        GlReports = 0
    }
}
