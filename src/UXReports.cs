namespace alroRex
{
    /// <summary>
    /// Links of the general ledger reports tab, as the menu helpers number them.
    /// </summary>
    public enum UXReports
    {
        GLFinancialStandardReport = 15
    }
}
