/*
 * Holds a reply with a status and message plus optional school, branch and JSON payload fields,
 * most typed as Json.NET JArray or JToken; any field left unset stays null, zero or false.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Response
{
    public class StandardResponse
    {
        public string Status { get; set; }
        public string Msg { get; set; }
        /// <summary>
        /// The int School_id and the string SchoolID are separate properties, and setting one
        /// leaves the other unchanged.
        /// </summary>
        public int School_id { get; set; }
        public string SchoolID { get; set; }
        public string SchoolName { get; set; }
        public string[] Branches { get; set; }
        public string BranchName { get; set; }
        public object BranchData { get; set; }
        public string Address { get; set; }
        public string MobileNo { get; set; }
        /// <summary>
        /// Nullable, so a reply can leave the validity date out instead of sending a default date.
        /// </summary>
        public DateTime? Validity { get; set; }
        public bool IsAdmin { get; set; }
        public object AdmissionAutoC { get; set; }
        public JArray EnquiryAutoC { get; set; }
        public JArray AdmissionData { get; set; }
        public JArray FeesDetails { get; set; }
        public JArray Expenses { get; set; }
        public JArray FitnessCertData { get; set; }
        public JArray CertFeesData { get; set; }
        public JArray OnlyLicenseData { get; set; }
        public JArray EnquiryData { get; set; }
        public JArray Data { get; set; }
        public object TransferFees { get; set; }
        public JArray LicenseDetails { get; set; }
        public JToken SearchData { get; set; }
        public JToken ProfitLossReport { get; set; }
        public StandardResponse() { }
        /// <summary>
        /// Sets only Status and Msg; every payload field keeps its default.
        /// </summary>
        public StandardResponse(string status, string Msg)
        {
            this.Status = status;
            this.Msg = Msg;
        }
    }
}
