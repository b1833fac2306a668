namespace alroRex
{
    /// <summary>
    /// The report screens of the GL reports tab, as UXUtilities.ShowMenus takes them.
    /// </summary>
    public static class ModuleTypes
    {
        /// <summary>
        /// The cost-centre history.
        /// </summary>
        public const int BL = 34;
    }
}
