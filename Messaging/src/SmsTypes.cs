/*
 * Supplies fixed keys as public static strings, each set to text identical to its own field name,
 * so code can name a kind of message by field instead of by a typed literal. No method or lookup
 * is defined here; the class only holds the values.
 */
namespace Messaging
{
    /// <summary>
    /// The fields are neither readonly nor const, so any code can reassign one, and the new value
    /// is then seen everywhere in the process.
    /// </summary>
    public static class SmsTypes
    {
        public static string Header = "Header";
        public static string Birthday = "Birthday";
        public static string Admission = "Admission";
        public static string Fees = "Fees";
        public static string Remainder = "Remainder";
        public static string License = "License";
        public static string Enquiry = "Enquiry";
        public static string Sankrantri = "Sankrantri";
        public static string RepublicDay = "RepublicDay";
        public static string Holi = "Holi";
        public static string ShivJayanti = "ShivJayanti";
        public static string AmbedkarJayanti = "AmbedkarJayanti";
        public static string IndependenceDay = "IndependenceDay";
        public static string GaneshChaturthi = "GaneshChaturthi";
        public static string Dussehra = "Dussehra";
        public static string LakshmiPooja = "LakshmiPooja";
        public static string Diwali = "Diwali";
        public static string GuruNanakjayanti = "GuruNanakjayanti";
        public static string Eid = "Eid";
        public static string Christmas = "Christmas";
        public static string NewYear = "NewYear";
        public static string LicenseRemainder = "LicenseRemainder";
        public static string CertificateRemainder = "CertificateRemainder";
        public static string SchoolName = "SchoolName";
        public static string Insurance = "Insurance";
    }
}
