using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Windows.Forms;
namespace ReportPDFConversion
{
    public class Pdf
    {
        /// <summary>
        /// Writes the grid as a PDF report with no extra info line.
        /// </summary>
        public static void ConvertToPdf(DataGridView dataGridView, string reportName,
        string[] colNames, int numberOfCols)
        {
            ConvertToPdf(dataGridView, reportName, colNames, numberOfCols, null);
        }
        /// <summary>
        /// Writes &lt;reportName&gt;.pdf in the user's Documents folder, replacing an older one: the
        /// title, the extraInfo line, then a table of numberOfCols columns with headerNames as its
        /// header row and the text of the first numberOfCols cells of each grid row.
        /// </summary>
        public static void ConvertToPdf(DataGridView dataGridView, string reportName,
        string[] headerNames, int numberOfCols, string extraInfo)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), reportName + ".pdf");
            var document = new Document(PageSize.A4, 20, 20, 30, 30);
            PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
            document.Open();
            document.Add(new Paragraph(reportName, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 16)));
            if (extraInfo != null)
            {
                document.Add(new Paragraph(extraInfo));
            }
            var table = new PdfPTable(numberOfCols) { WidthPercentage = 100, HeaderRows = 1, SpacingBefore = 10 };
            Font headerFont = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 10);
            Font cellFont = FontFactory.GetFont(FontFactory.HELVETICA, 10);
            foreach (string headerName in headerNames)
            {
                table.AddCell(new Phrase(headerName, headerFont));
            }
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                for (int i = 0; i < numberOfCols; i++)
                {
                    table.AddCell(new Phrase(Convert.ToString(row.Cells[i].Value), cellFont));
                }
            }
            document.Add(table);
            document.Close();
            MessageBox.Show("Report saved at " + path, "PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
