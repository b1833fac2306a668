namespace alroRex
{
    /// <summary>
    /// Groups of the module menus, as the menu helpers number them.
    /// </summary>
    public enum MenuGroup
    {
        ModPreferences = 0
    }
}
