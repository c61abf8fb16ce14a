/*
 * Holds a fixed set of message-kind strings as static get-only properties, each set once from a
 * string literal that cannot be reassigned, and most equal to their property's name.
 */
namespace Types
{
   /// <summary>
   /// Every member is static, so values are read through the class name and an instance holds no
   /// state.
   /// </summary>
   public class MessageType
    {

        public static string License { get; } = "License";
        public static string Birthday { get; } = "Birthday";
        /// <summary>
        /// The returned text is spelled Remainder10thDay rather than the property name, so stored
        /// or compared values carry that spelling; Rmainder20thDay follows the same pattern.
        /// </summary>
        public static string Rmainder10thDay { get; } = "Remainder10thDay";
        public static string Rmainder20thDay { get; } = "Remainder20thDay";
        public static string Holi { get; } = "Holi";
        public static string ShivJayanti { get; } = "ShivJayanti";
        public static string Sankranti { get; } = "Sankranti";
        public static string RepublicDay { get; } = "RepublicDay";
        public static string AmbedkarJayanti { get; } = "AmbedkarJayanti";
        public static string IndependenceDay { get; } = "IndependenceDay";
        public static string GaneshChaturthi { get; } = "GaneshChaturthi";
        public static string Dussehra { get; } = "Dussehra";
        public static string LakshmiPooja { get; } = "LakshmiPooja";
        public static string Diwali { get; } = "Diwali";
        public static string GuruNanakjayanti { get; } = "GuruNanakjayanti";
        public static string Eid { get; } = "Eid";
        public static string Christmas { get; } = "Christmas";
        public static string NewYear { get; } = "NewYear";
        public static string LicenseRemainder { get; } = "LicenseRemainder";
        public static string CertificateRemainder { get; } = "CertificateRemainder";
        public static string Insurance { get; } = "Insurance";
    }
}
