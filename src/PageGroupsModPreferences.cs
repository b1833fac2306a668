namespace alroRex
{
    /// <summary>
    /// Links of the statements tab, as the menu helpers number them.
    /// </summary>
    public enum PageGroupsModPreferences
    {
        Reports = 18
    }
}
