namespace alroRex
{
    /// <summary>
    /// Tabs of the module menus holding the statements, as the menu helpers number them.
    /// </summary>
    public enum MenusModPreferences
    {
        GenLdgrStatementWthTax_152 = 5
    }
}
