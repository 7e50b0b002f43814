/*
 * Declares a plain record of three strings and a set of enums whose members each map to a fixed
 * number. codeCades and codeVersion are backed by short, and the rest by int. The file holds no
 * logic or shared state. Any code that stores or sends these values as numbers depends on the
 * numbers staying exactly as written.
 */
namespace Valdeto.Mig.Enums
{
    /// <summary>
    /// ExpiredCert is a value type, so assigning it copies all three string references, and a
    /// default instance has all three fields null.
    /// </summary>
    public struct ExpiredCert
    {
        public string user;
        public string company;
        public string group;
    }

    /// <summary>
    /// The backing type is short, so a conversion from int has to narrow.
    /// </summary>
    public enum codeCades : short
    {
        Bes = 0,
        T = 1,
        XLongType1 = 2
    }
    public enum codeDocMode : int
    {
        InOutDoc = 0,
        Partner = 1,
        Group = 2
    }
    public enum codeDocTech : int
    {
        Document = 0,
        Tech = 1
    }
    public enum codeFiles : int
    {
        All = 0,
        Xtdd = 1,
        XtddSign = 2
    }
    public enum codeFilter : int
    {
        All = 0,
        Date = 1,
        Status = 2
    }
    public enum codeFioOrg : int
    {
        MemberID = 0,
        MemberFioID = 1,
        MemberNameID = 2,
        MemberFioNameID = 3,
        MemberName = 4
    }
    public enum codeForm : int
    {
        Inbox = 0,
        Outbox = 1
    }
    public enum codeInitAuto : int
    {
        Delete = 0,
        Move = 1
    }
    public enum codeInitManual : int
    {
        Delete = 0,
        Move = 1,
        Copy = 2,
        None = 3
    }
    public enum codeRobotIcon : int
    {
        Init = 0,
        Server = 1,
        Format = 2,
        Sign = 3,
        Encrypt = 4,
        Unwork = 5,
        Upload = 6,
        Download = 7,
        Inbox = 8,
        Outbox = 9,
        InboxTM = 10,
        OutboxTM = 11,
        Processing = 12,
        Success = 13,
        Reject = 14,
        Rki = 15,
        Rnd = 16,
        Nfd = 17,
        Delete = 18,
        Save = 19,
        Data = 20,
        Trf = 21,
        Ssp = 22,
        Star = 23
    }
    /// <summary>
    /// The members are grouped by range: 0–6 are outbox steps, 7–11 inbox steps and 12–20 Fcsm
    /// steps, each group in increasing order.
    /// </summary>
    public enum codeSendReceive : int
    {
        OutboxPretest = 0,
        OutboxFormat = 1,
        OutboxSign = 2,
        OutboxEncrypt = 3,
        OutboxSend = 4,
        OutboxDb = 5,
        OutboxTech = 6,
        InboxReceive = 7,
        InboxDecrypt = 8,
        InboxFormat = 9,
        InboxSign = 10,
        InboxTech = 11,
        FcsmFormat = 12,
        FcsmSign = 13,
        FcsmSend = 14,
        FcsmDb = 15,
        FcsmTechReceive = 16,
        FcsmTechFormat = 17,
        FcsmTechSign = 18,
        FcsmTechStamp = 19,
        FcsmTechDb = 20
    }
    public enum codeSign : int
    {
        None = 0,
        Sign = 1
    }
    public enum codeStatus : int
    {
        /// <summary>
        /// All is 0, so default(codeStatus) is All, and the same holds for codeFilter and
        /// codeFiles.
        /// </summary>
        All = 0,
        Send = 1,
        Recieve = 2,
        Unwork = 3
    }
    /// <summary>
    /// Outbox values run 1–5, and inbox values 6–9 in a different order, with InboxInit last at 9.
    /// </summary>
    public enum codeTypeFiles : int
    {
        None = 0,
        OutboxInit = 1,
        OutboxFormat = 2,
        OutboxSign = 3,
        OutboxEncrypt = 4,
        OutboxSend = 5,
        InboxEncrypt = 6,
        InboxFormat = 7,
        InboxSign = 8,
        InboxInit = 9,
        Service = 10
    }
    public enum codeVerify : int
    {
        Good = 0,
        Bad = 1
    }
    public enum codeVersion : short
    {
        Major = 0,
        Minor = 1,
        Build = 2,
        Revision = 3
    }
}
