using System.Windows.Forms;
namespace ReportPDFConversion
{
    public class Pdf
    {
        /// <summary>
        /// Body is empty, so this call changes neither the grid nor any file.
        /// </summary>
        public static void ConvertToPdf(DataGridView dataGridView, string reportName,
        string[] colNames, int numberOfCols)
        {
        }
        /// <summary>
        /// Same parameters plus extraInfo; this body is empty too.
        /// </summary>
        public static void ConvertToPdf(DataGridView dataGridView, string reportName,
        string[] headerNames, int numberOfCols, string extraInfo)
        {
        }
    }
}
