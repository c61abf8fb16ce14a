



/*
 * Keeps one process-wide string per name, such as a header, a school name, and entries for
 * birthdays, admissions, enquiries, fees, reminders, insurance and a set of festivals and
 * holidays. All of them are static auto-properties, so each starts as null and stays null until
 * some caller assigns it, and every reader in the process then sees the last value written.
 */
namespace Messaging
{
    /// <summary>
    /// Being static, the class has no instances, and there is no locking around any of the setters.
    /// </summary>
    public static class SMSCodeModel
    {
        public static string Header { get; set; }
        public static string BirthdaySMS { get; set; }
        public static string Admission { get; set; }
        public static string Enquiry { get; set; }
        public static string Remainder { get; set; }
        public static string Fees { get; set; }
        public static string License { get; set; }
        public static string RepublicDay { get; set; }
        public static string ShivJayanti { get; set; }
        public static string Holi { get; set; }
        public static string Sankranti { get; set; }
        public static string LicenseRemainder { get; set; }
        public static string AmbedkarJayanti { get; set; }
        public static string IndependenceDay { get; set; }
        public static string GaneshChaturthi { get; set; }
        public static string Dussehra { get; set; }
        public static string LakshmiPooja { get; set; }
        public static string Diwali { get; set; }
        public static string GuruNanakJayanti { get; set; }
        public static string Eid { get; set; }
        public static string Christmas { get; set; }
        public static string NewYear { get; set; }
        public static string CertificateRemainder { get; set; }
        public static string SchoolName { get; set; }
        public static string Insurance { get; set; }

   
     
    }
}
