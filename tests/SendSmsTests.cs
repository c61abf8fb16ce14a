/*
 * Checks the SendSMS methods against a StandIn gateway. The constructor fills the static
 * SchoolData and SMSCodeModel values before each test, since xUnit makes a new instance for every
 * test. Send runs a method on the shared UI thread while Ui.Answer answers any MessageBox, and
 * Received lists what reached the gateway. The tests cover the text of each message, what each
 * method returns, shows or throws on a gateway error, and what happens when nothing is listening.
 */
using Messaging;
using Models;
using Stubs;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class SendSmsTests
    {
        /// <summary>
        /// In the messages this date shows as 5/3/2027, so the day is expected before the month,
        /// with no zero padding.
        /// </summary>
        static readonly DateTime Expiry = new DateTime(2027, 3, 5);

        public SendSmsTests()
        {
            // As the office program fills them after its login.
            SchoolData.Mobile = "9876543210";
            SMSCodeModel.Header = "DRVSCL";
            SMSCodeModel.SchoolName = "Sample Institute";
            SMSCodeModel.Admission = "101";
            SMSCodeModel.Enquiry = "102";
            SMSCodeModel.Fees = "103";
            SMSCodeModel.License = "104";
            SMSCodeModel.Remainder = "105";
            SMSCodeModel.LicenseRemainder = "106";
            SMSCodeModel.Insurance = "107";
            SMSCodeModel.CertificateRemainder = "108";
            SMSCodeModel.BirthdaySMS = "109";
            SMSCodeModel.Sankranti = "110";
            SMSCodeModel.RepublicDay = "111";
            SMSCodeModel.ShivJayanti = "112";
            SMSCodeModel.Holi = "113";
        }

        static StandIn Started()
        {
            var standIn = new StandIn();
            standIn.Start();
            return standIn;
        }

        /// <summary>
        /// Sends with any dialog answered by the test; returns what the method returned.
        /// </summary>
        static bool Send(Func<Task<bool>> send, out string shown, string answer = "No")
        {
            bool result = false;
            // result is set by the continuation on the UI thread. Answer waits for that task to
            // finish, so result holds the returned value by the time Answer returns.
            shown = Ui.Answer(answer, async () => result = await send());
            return result;
        }

        static bool Send(Func<Task<bool>> send)
        {
            bool result = Send(send, out string shown);
            // This overload is for calls that must show no MessageBox.
            Assert.Null(shown);
            return result;
        }

        /// <summary>
        /// Each SMS reads as number, sender ID, template ID and the variables, with the variables
        /// joined by | as the methods send them.
        /// </summary>
        static string[] Received(StandIn standIn) => standIn.Sms.Select(sms => sms.ToString()).ToArray();

        [Fact]
        public void TransactionalSmsReachTheGateway()
        {
            using (StandIn standIn = Started())
            {
                Assert.True(Send(() => SendSMS.RegistrationSMS("Ravi", "9123456789")));
                Assert.True(Send(() => SendSMS.EnquiryMsg("Asha", "9123456780")));
                Assert.True(Send(() => SendSMS.FeesPaidMsg("Ravi", "9123456789", 1500)));
                Assert.True(Send(() => SendSMS.SendLicenseMsg("Ravi", "9123456789")));
                // Template IDs 101 to 104 come from SMSCodeModel. The fees message puts Rs. 1500
                // before the mobile and the school name, and the licence message carries the name
                // only.
                Assert.Equal(new[]
                {
                    "9123456789 DRVSCL 101 Ravi|Sample Institute|9876543210",
                    "9123456780 DRVSCL 102 Asha|Sample Institute|9876543210",
                    "9123456789 DRVSCL 103 Ravi|Rs. 1500|9876543210|Sample Institute",
                    "9123456789 DRVSCL 104 Ravi",
                }, Received(standIn));
            }
        }

        [Fact]
        public void RemindersReachTheGateway()
        {
            using (StandIn standIn = Started())
            {
                // Both fee reminders use template 105, the Remainder value; only the amount
                // differs.
                Assert.True(Send(() => SendSMS.Rmainder10thDay("Ravi", "9123456789", 2500)));
                Assert.True(Send(() => SendSMS.Rmainder20thDay("Ravi", "9123456789", 1000)));
                Assert.True(Send(() => SendSMS.SendLicenseRemainder("Ravi", "9123456789", Expiry)));
                Assert.True(Send(() => SendSMS.SendInsuranceSMS("Ravi", "9123456789", Expiry, "MH12AB1234")));
                Assert.True(Send(() => SendSMS.CertificateRemainderSMS("Ravi", "9123456789", "MH12AB1234", Expiry)));
                Assert.Equal(new[]
                {
                    "9123456789 DRVSCL 105 Ravi|Rs. 2500|Sample Institute|9876543210",
                    "9123456789 DRVSCL 105 Ravi|Rs. 1000|Sample Institute|9876543210",
                    "9123456789 DRVSCL 106 Ravi|5/3/2027|Sample Institute|9876543210",
                    "9123456789 DRVSCL 107 Ravi|MH12AB1234|5/3/2027|Sample Institute|9876543210",
                    "9123456789 DRVSCL 108 Ravi|MH12AB1234|5/3/2027|Sample Institute|9876543210",
                }, Received(standIn));
            }
        }

        [Fact]
        public void GreetingsReachTheGateway()
        {
            using (StandIn standIn = Started())
            {
                // BirthdayMsg's return value is not compared; the test only checks that no box
                // showed. Its SMS, template 109, is still expected first.
                Assert.Null(Ui.Answer("No", () => SendSMS.BirthdayMsg("Ravi", "9123456789")));
                Assert.True(Send(() => SendSMS.SankrantriSMS("Ravi", "9123456789")));
                Assert.True(Send(() => SendSMS.RepublicDaySMS("Ravi", "9123456789")));
                Assert.True(Send(() => SendSMS.ShivJayantiSMS("Ravi", "9123456789")));
                Assert.True(Send(() => SendSMS.HoliSMS("Ravi", "9123456789")));
                // FestivalSMS takes its template ID as an argument, so 120 goes to the gateway as
                // given rather than from SMSCodeModel.
                Assert.True(Send(() => SendSMS.FestivalSMS("Ravi", "9123456789", "120")));
                Assert.Equal(new[] { "109", "110", "111", "112", "113", "120" }.Select(id => $"9123456789 DRVSCL {id} Ravi|Sample Institute|9876543210"), Received(standIn));
            }
        }

        [Fact]
        public void GatewayErrorsComeBackAsEachMethodSays()
        {
            using (StandIn standIn = Started())
            {
                // Five-digit numbers fail StandIn's 10-digit check, which gives status 411 in an
                // HTTP 400 reply. These three methods then return false with no box.
                Assert.False(Send(() => SendSMS.SendLicenseMsg("Ravi", "12345")));
                Assert.False(Send(() => SendSMS.Rmainder10thDay("Ravi", "12345", 2500)));
                Assert.False(Send(() => SendSMS.SendLicenseRemainder("Ravi", "12345", Expiry)));
                // EnquiryMsg instead shows the gateway's message and asks whether to continue;
                // answering Yes makes it return true.
                Assert.True(Send(() => SendSMS.EnquiryMsg("Asha", "12345"), out string shown, "Yes"));
                Assert.Equal("An error occured: Invalid Numbers\nDo you want to continue?", shown);
                // RegistrationSMS throws on the same error, with the reason phrase of the 400
                // reply as its message. Ui.Answer passes the exception out of the call on the UI
                // thread.
                Exception thrown = Assert.Throws<Exception>(() => Ui.Answer("No", () => SendSMS.RegistrationSMS("Ravi", "12345")));
                Assert.Equal("Bad Request", thrown.Message);
                // Nothing is stored, since StandIn checks every number before it keeps any.
                Assert.Empty(standIn.Sms);
            }
        }

        [Fact]
        public void OfflineRegistrationAsksWhetherToContinue()
        {
            // No StandIn runs in this test, so the connection fails. RegistrationSMS then asks
            // whether to continue and returns true for Yes and false for No.
            Assert.True(Send(() => SendSMS.RegistrationSMS("Ravi", "9123456789"), out string shown, "Yes"));
            Assert.StartsWith("You are not connected to internet. SMS cannot be sent.", shown);
            Assert.False(Send(() => SendSMS.RegistrationSMS("Ravi", "9123456789"), out shown, "No"));
            Assert.NotNull(shown);
            // Offline, SendLicenseMsg shows no box and returns false.
            Assert.False(Send(() => SendSMS.SendLicenseMsg("Ravi", "9123456789")));
        }
    }
}
