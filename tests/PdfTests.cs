/*
 * Checks that Pdf.ConvertToPdf writes a PDF named after the report into My Documents and tells the
 * path in a MessageBox. The file must hold, in reading order, the title, the optional extra line,
 * the chosen header texts and the cells of only the first columns asked for. PdfPig reads the file
 * back as a flat list of words, so each check compares one sequence.
 */
using ReportPDFConversion;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UglyToad.PdfPig;
using Xunit;

namespace Tests
{
    public class PdfTests
    {
        /// <summary>
        /// Exports a two-row grid of three columns, two of them in the report, answers the dialog
        /// that tells where, and returns the words of the PDF written.
        /// </summary>
        static string[] Export(Action<DataGridView> convert, string reportName)
        {
            string shown = Ui.Answer("OK", () =>
            {
                var grid = new DataGridView();
                grid.Columns.Add("name", "Name");
                grid.Columns.Add("vehicle", "Vehicle");
                grid.Columns.Add("fees", "Fees");
                grid.Rows.Add("Ravi", "MH12AB1234", 1500);
                // Asha's null vehicle cell gives no word, and Fees is a third column outside the 2
                // asked for, so neither 1500 nor 2500 is expected in the PDF.
                grid.Rows.Add("Asha", null, 2500);
                convert(grid);
            });
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), reportName + ".pdf");
            Assert.Equal("Report saved at " + path, shown);
            try
            {
                using (PdfDocument pdf = PdfDocument.Open(path))
                {
                    return pdf.GetPages().SelectMany(page => page.GetWords()).Select(word => word.Text).ToArray();
                }
            }
            finally
            {
                // The file is deleted even when reading it fails, so a later run of the same
                // report starts without a leftover file.
                File.Delete(path);
            }
        }

        [Fact]
        public void ReportHoldsTitleHeaderAndRows()
        {
            string[] words = Export(grid => Pdf.ConvertToPdf(grid, "AdmissionReport", new[] { "Student", "Vehicle" }, 2), "AdmissionReport");
            Assert.Equal(new[] { "AdmissionReport", "Student", "Vehicle", "Ravi", "MH12AB1234", "Asha" }, words);
        }

        [Fact]
        public void ReportWithExtraInfoHoldsItUnderTheTitle()
        {
            string[] words = Export(grid => Pdf.ConvertToPdf(grid, "FeesReport", new[] { "Student", "Vehicle" }, 2, "Branch: Central"), "FeesReport");
            // Branch: Central comes back as two words because PdfPig splits words at spaces.
            Assert.Equal(new[] { "FeesReport", "Branch:", "Central", "Student", "Vehicle", "Ravi", "MH12AB1234", "Asha" }, words);
        }
    }
}
