/*
 * Holds one admission record as plain settable properties with no validation or behavior, so unset
 * dates stay at DateTime.MinValue and unset strings at null.
 */
using System;

namespace Models
{
    public class AdmissionModel
    {
        public string EnrollmentNo { get; set; }
        public DateTime DtOfEnrollment { get; set; }
        public string Name { get; set; }
        public string SonWifeDaughterOf { get; set; }
        public string CurrentAddress { get; set; }
        public string PermenantAddress { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string PanNo { get; set; }
        public string AadharNo { get; set; }
        public string Cov { get; set; }
        public decimal CourseFees { get; set; }
        public string MobileNo { get; set; }
        public string StudentPhoto { get; set; }
        /// <summary>
        /// Nullable, unlike CourseFees, so a missing advance stays distinct from an advance of
        /// zero.
        /// </summary>
        public decimal? AdvanceFees { get; set; }
        public string Msg { get; set; }
        public string Status { get; set; }
    }
}
