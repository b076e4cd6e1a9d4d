/*
 * Holds the message IDs as string constants whose values are the same text as their names.
 * MessageConstants is a plain class rather than a static one so that WarningMessageID,
 * InformationMessageID and ApplicationConst.MessageId can inherit it. Because constants are static
 * members, any ID reached through one of those names is the very same constant. Adding or changing
 * an ID here therefore changes it for every one of those names at once.
 */
namespace RensaRix.Define
{
    /// <summary>
    /// メッセージID（resources の messages.xml のキー）
    /// </summary>
    /// <remarks>
    /// WarningMessageID、InformationMessageID、ApplicationConst.MessageId も同じ一覧を指します。
    /// </remarks>
    public class MessageConstants
    {
        /// <summary>
        /// Each value matches its own name exactly, and the numbering has gaps. An ID exists only
        /// if it is declared in this list, and a new one should follow the same pattern of value
        /// equal to name.
        /// </summary>
        public const string C0001 = "C0001";
        public const string C0009 = "C0009";
        public const string C0016 = "C0016";
        public const string C0037 = "C0037";
        public const string C0066 = "C0066";
        public const string C0082 = "C0082";
        public const string C0083 = "C0083";
        /// <summary>
        /// The E, I, C and W prefixes are only part of the key text; nothing in this class treats
        /// the groups differently.
        /// </summary>
        public const string E0001 = "E0001";
        public const string E0004 = "E0004";
        public const string E0012 = "E0012";
        public const string I0001 = "I0001";
        public const string I0003 = "I0003";
        public const string I0016 = "I0016";
        /// <summary>
        /// The W series is the longest group. WarningMessageID adds no members of its own, so it
        /// exposes the C, E and I IDs as well as these.
        /// </summary>
        public const string W0001 = "W0001";
        public const string W0002 = "W0002";
        public const string W0003 = "W0003";
        public const string W0004 = "W0004";
        public const string W0005 = "W0005";
        public const string W0006 = "W0006";
        public const string W0007 = "W0007";
        public const string W0008 = "W0008";
        public const string W0009 = "W0009";
        public const string W0010 = "W0010";
        public const string W0011 = "W0011";
        public const string W0012 = "W0012";
        public const string W0013 = "W0013";
        public const string W0014 = "W0014";
        public const string W0015 = "W0015";
        public const string W0016 = "W0016";
        public const string W0017 = "W0017";
        public const string W0018 = "W0018";
        public const string W0019 = "W0019";
        public const string W0024 = "W0024";
        public const string W0029 = "W0029";
        public const string W0030 = "W0030";
        public const string W0056 = "W0056";
        public const string W0065 = "W0065";
        public const string W0095 = "W0095";
        public const string W0112 = "W0112";
        public const string W0115 = "W0115";
        public const string W0116 = "W0116";
        public const string W0117 = "W0117";
        public const string W0118 = "W0118";
        public const string W0119 = "W0119";
        public const string W0120 = "W0120";
        public const string W0121 = "W0121";
        public const string W0122 = "W0122";
        public const string W0123 = "W0123";
        public const string W0124 = "W0124";
        public const string W0125 = "W0125";
        public const string W0144 = "W0144";
        public const string W0146 = "W0146";
        public const string W0149 = "W0149";
        public const string W0250 = "W0250";
        public const string W0262 = "W0262";
        public const string W0313 = "W0313";
        public const string W0327 = "W0327";
        public const string W0496 = "W0496";
        public const string W0497 = "W0497";
        /// <summary>
        /// The derived classes below declare nothing, so this closing entry is the last ID
        /// available through every one of those names.
        /// </summary>
        public const string W0507 = "W0507";
    }

    /// <summary>
    /// 警告メッセージID（MessageConstants と同じ一覧）
    /// </summary>
    public class WarningMessageID : MessageConstants
    {
    }

    /// <summary>
    /// 情報・確認メッセージID（MessageConstants と同じ一覧）
    /// </summary>
    public class InformationMessageID : MessageConstants
    {
    }
}
