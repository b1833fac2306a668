namespace iSherp_Core
{
    /// <summary>
    /// Kind of message shown by Utilities.SetMessage; it picks the style of the message label.
    /// The code base writes several spellings of the same kind, so all of them stand here.
    /// </summary>
    public enum MessageType
    {
        Normal, normal, Empty, StatusBar,
        Success, success,
        Error, error, ERR, DBError, Failure, failure, Failed, Fail, Critical, danger, Danger, NGN,
        Warning, Attention, Question, Notify,
        Info, info, INFO, Information, Message, Details
    }
}
