/*
 * Drives the school service client against a StandIn. Messaging.Test must log in before an enquiry
 * it sends is stored. The ReAuth form is made and clicked on the shared UI thread, and its
 * MessageBoxes are answered through Ui.Answer. Each test starts and disposes its own StandIn, so
 * recorded requests and enquiries never carry over between tests.
 */
using Models;
using Request;
using Stubs;
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class SchoolServiceTests
    {
        [Fact]
        public void TestClientLogsInThenRegistersTheEnquiry()
        {
            using (var standIn = new StandIn())
            {
                standIn.Start();
                Messaging.Test.Login("admin", "admin123").Wait();
                Messaging.Test.SendEnquiry("Asha", "5 Hill Road", "9123456780", new DateTime(2001, 4, 9), "Car licence", new DateTime(2024, 1, 15)).Wait();
                Enquiry enquiry = Assert.Single(standIn.Enquiries);
                // The school ID and the branch come from the server's session, not from the form
                // fields, so they show that the login's cookie reached the enquiry request. The
                // dates must survive the MM/dd/yyyy text that StandIn parses.
                Assert.Equal(("S001", "Central Office", "Asha", "9123456780", new DateTime(2001, 4, 9), new DateTime(2024, 1, 15)),
                    (enquiry.SchoolID, enquiry.BranchName, enquiry.Name, enquiry.MobileNo, enquiry.BirthDate, enquiry.EnquiryDate));
            }
        }

        [Fact]
        public void TestClientEnquiryWithoutLoginIsNotStored()
        {
            using (var standIn = new StandIn())
            {
                standIn.Start();
                // API keeps its cookie from test to test, but a session made by an earlier StandIn
                // is unknown to this new one, so the enquiry is refused whatever order the tests
                // run in.
                Messaging.Test.SendEnquiry("Asha", "5 Hill Road", "9123456780", new DateTime(2001, 4, 9), "Car licence", new DateTime(2024, 1, 15)).Wait();
                Assert.Empty(standIn.Enquiries);
            }
        }

        /// <summary>
        /// ReAuth shown after SchoolData was filled, as at the office program's first login.
        /// </summary>
        static ReAuth Show()
        {
            SchoolData.SchoolID = "S001";
            return Ui.Invoke(() =>
            {
                var form = new ReAuth();
                form.Show();
                return form;
            });
        }

        /// <summary>
        /// Types the credentials, clicks Login and answers the dialog that follows, if any; returns
        /// its text once it was answered or the form closed.
        /// </summary>
        static string Login(ReAuth form, string username, string password)
        {
            return Ui.Answer("OK", () =>
            {
                form.Controls["txtUsername"].Text = username;
                form.Controls["txtPassword"].Text = password;
                ((Button)form.Controls["btnlogin"]).PerformClick();
            }, () => form.IsDisposed);
        }

        [Fact]
        public void ReAuthRefusesEmptyFieldsAndAnotherSchool()
        {
            using (var standIn = new StandIn())
            {
                standIn.Start();
                ReAuth form = Show();
                Assert.Equal("Please enter username", Login(form, "", "admin123"));
                Assert.Equal("Please enter password", Login(form, "admin", ""));
                // Empty fields are refused by the form itself, before any request reaches the
                // service.
                Assert.Empty(standIn.Requests);
                // The clerk login does reach the service, once, yet the form stays open and shows
                // this message.
                Assert.Equal("Please login with same username and password", Login(form, "clerk", "clerk123"));
                Assert.Equal(new[] { "/api/user/login" }, standIn.Requests);
                Assert.False(form.IsDisposed);
                // A good login shows no box and closes the form, so Login returns null once
                // IsDisposed holds.
                Assert.Null(Login(form, "admin", "admin123"));
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void ReAuthShowButtonTogglesMaskingAndItsImage()
        {
            // No StandIn is started here, since toggling the mask sends no request.
            ReAuth form = Show();
            var images = new ResourceManager("Request.Properties.Resources", typeof(ReAuth).Assembly);
            // The box starts masked. The first click unmasks it and shows eye_open, and the second
            // masks it again with eye_close. The images are compared by their top-left pixel
            // against the ones read from the assembly's resources.
            foreach (var (masked, image) in new[] { (false, "eye_open"), (true, "eye_close") })
            {
                Ui.Invoke(() => ((Button)form.Controls["btnPwdShow"]).PerformClick());
                Assert.Equal(masked, Ui.Invoke(() => ((TextBox)form.Controls["txtPassword"]).UseSystemPasswordChar));
                Color shown = Ui.Invoke(() => ((Bitmap)form.Controls["btnPwdShow"].BackgroundImage).GetPixel(0, 0));
                Assert.Equal(((Bitmap)images.GetObject(image)).GetPixel(0, 0), shown);
            }
            Ui.Invoke(form.Close);
        }
    }
}
