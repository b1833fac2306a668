namespace alroRex
{
    /// <summary>
    /// Shared members of the end-user screens; the customer opening balances import it.
    /// </summary>
    public static class EndUsrCommon
    {
    }
}
