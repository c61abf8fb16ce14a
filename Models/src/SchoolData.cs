/*
 * Keeps a single process-wide set of school and branch details in static properties shared by
 * every caller.
 */
using System;

namespace Models
{
    public static class SchoolData
    {
        public static  string BranchName { get; set; }
        public static  string SchoolName { get; set; }
        public static  string SchoolID { get; set; }
        public static  string Address { get; set; }
        public static  string Mobile { get; set; }
        /// <summary>
        /// Stays null until a validity date is assigned.
        /// </summary>
        public static  DateTime? Validity { get; set; }
        public static  bool  IsAdmin { get; set; }
    }
}
