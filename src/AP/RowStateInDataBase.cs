namespace alroRex.AP
{
    /// <summary>
    /// The state of a grid row against the database, which the voucher pages keep in the
    /// RowState column of their lines: NONE for a row not yet written.
    /// </summary>
    public enum RowStateInDataBase
    {
        NONE = 0
    }
}
