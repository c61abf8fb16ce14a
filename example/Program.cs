/*
 * Runs the library calls once, in order: it fills the static school and SMS template values, logs
 * in, registers an enquiry, sends a registration SMS, exports a two-row grid to PDF, and then
 * shows the ReAuth form until it is closed.
 */
using Messaging;
using Models;
using ReportPDFConversion;
using Request;
using System;
using System.Windows.Forms;

namespace Example
{
    /// <summary>
    /// Does the office program's part against the stand-in in stubs/ (see App.config).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // What the office program fills after its login.
            SchoolData.SchoolID = "S001";
            SchoolData.SchoolName = "Sample Institute";
            SchoolData.Mobile = "9876543210";
            SMSCodeModel.Header = "DRVSCL";
            SMSCodeModel.SchoolName = "Sample Institute";
            SMSCodeModel.Admission = "101";

            // Result blocks Main until each call completes, so the login's session cookie is held
            // before the enquiry is sent; the tests show an enquiry sent without a login is not
            // stored.
            Console.WriteLine("Login: " + Test.Login("admin", "admin123").Result.Msg);
            Console.WriteLine("Enquiry: " + Test.SendEnquiry("Asha", "5 Hill Road", "9123456780", new DateTime(2001, 4, 9), "Car licence", DateTime.Today).Result.Msg);

            Console.WriteLine("Registration SMS: " + SendSMS.RegistrationSMS("Ravi", "9123456789").Result);

            var grid = new DataGridView();
            grid.Columns.Add("name", "Name");
            grid.Columns.Add("vehicle", "Vehicle");
            grid.Rows.Add("Ravi", "MH12AB1234");
            grid.Rows.Add("Asha", "MH14CD5678");
            // The grid is never shown; ConvertToPdf gets the header texts for the 2 columns to
            // report and an extra line that goes under the title.
            Pdf.ConvertToPdf(grid, "Admissions", new[] { "Student", "Vehicle" }, 2, "Branch: Central Office");

            Application.Run(new ReAuth());
        }
    }
}
