namespace alroRex
{
    /// <summary>
    /// The menu tabs of the process screens, as UXUtilities.ShowMenus takes them.
    /// </summary>
    public static class MenuTags
    {
        public const int PROCESS = 3;
    }
}
