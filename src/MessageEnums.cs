/*
 * Declares two enumerations: Message_Templete, sixteen codes numbered 0 to 15, and
 * Notification_Alerts, seven alert kinds numbered 0 to 6, mostly in Email and SMS pairs.
 */
namespace alroRex
{
    public enum Message_Templete
    {
        AC = 0,
        AT = 1,
        FNI = 2,
        FNO = 3,
        TIA = 4,
        TOA = 5,
        TIU = 6,
        TOU = 7,
        NVI = 8,
        NVO = 9,
        VNM = 10,
        PDT = 11,
        FCTI = 12,
        FCTO = 13,
        ISENTR = 14,
        REQNUM = 15,
    }

    public enum Notification_Alerts
    {
        Online_Investment_Alert_Email = 0,
        Online_Investment_Alert_SMS = 1,
        Online_Redemption_Alert_Email = 2,
        Online_Redemption_Alert_SMS = 3,
        Online_Conversion_Alert_Email = 4,
        Online_Conversion_Alert_SMS = 5,
        /// <summary>
        /// Only this alert has no Email or SMS pair.
        /// </summary>
        Online_Login_Alert = 6,
    }
}
