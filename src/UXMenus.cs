namespace alroRex
{
    /// <summary>
    /// Tabs of the module menus, as the menu helpers number them.
    /// </summary>
    public enum UXMenus
    {
        GLReports = 5
    }
}
