/*
 * Sends templated SMS messages by posting form-encoded requests to an SMS gateway, with one public
 * async method per kind of message. Each method builds its own HttpClient with a JSON Accept
 * header and an authorization header. It then fills route "dlt", a sender id from
 * SMSCodeModel.Header, a template from SMSCodeModel and a pipe-separated variables_values string
 * made from its arguments, SMSCodeModel.SchoolName and Models.SchoolData.Mobile, and posts it to
 * the shared url. The methods judge success in three ways: by the HTTP status, by the Return flag
 * in the JSON body, or by any response arriving at all. Several methods turn a failure into a
 * Yes/No MessageBox whose answer becomes the result, so they need to run where a Windows Forms
 * dialog can be shown.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Messaging
{
    /// <summary>
    /// The only field is the read-only url. Every method makes its own client and content, so calls
    /// keep no state between them.
    /// </summary>
    public static class SendSMS
    {
        #region Functions

        /// <summary>
        /// The gateway's address: the running program's appSettings key "SmsGatewayUrl", else
        /// fast2sms itself.
        /// </summary>
        static readonly string url = ConfigurationManager.AppSettings["SmsGatewayUrl"] ?? "https://www.fast2sms.com/dev/bulkV2";

        /// <summary>
        /// Returns a new client on every call. Callers then set its Timeout and default headers.
        /// HttpClient only allows Timeout to be set before its first request, so each method
        /// configures a client that nothing else has used.
        /// </summary>
        static HttpClient CreateNewClient()
        {
            return new HttpClient();
        }

        /// <summary>
        /// SMS for registration.
        /// </summary>
        public static async Task<bool> RegistrationSMS(string senderName, string phoneNo)
        {
            // Returns true only when the gateway answers with a success status. A connection
            // failure instead asks the user whether to continue and returns that choice.
            var client = CreateNewClient();
            // Thirty-minute limit. When it runs out, HttpClient throws TaskCanceledException
            // rather than HttpRequestException, so the catch below does not handle it and it
            // reaches the caller.
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            // The client is new, so this is the only authorization value it sends.
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            // Registration uses the Admission template with three slots filled in order. For
            // example, senderName "A" gives "A|<SchoolName>|<school mobile>". A null senderName
            // becomes an empty first slot, because interpolation writes null as "".
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message", SMSCodeModel.Admission),
                new KeyValuePair<string,string>("variables_values", $"{senderName}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", phoneNo),
            });
            try
            {
                // The using block disposes the response when the block exits, including through
                // the return or throw inside it.
                using (var response =
                    await client.PostAsync(url, content))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // A non-success status throws a plain Exception carrying the reason
                        // phrase. The handler below only catches HttpRequestException, so this
                        // exception leaves the method instead of showing the warning dialog.
                        throw new System.Exception(response.ReasonPhrase); 
                    }
                    else
                    {
                        return true;
                    }
                } 
            }
            catch (HttpRequestException)
            {
                // A failure to reach the gateway shows a Yes/No warning. Yes returns true, so the
                // caller carries on as if the SMS were sent; No returns false.
                return MessageBox.Show("You are not connected to internet. SMS cannot be sent." +
                        "\nDo you want to continue", "Warning", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes;
            }
        }
        /// <summary>
        /// Sms to send License details.
        /// </summary>
        public static async Task<bool> SendLicenseMsg(string studentName, string phoneNo)
        {
            // Success here comes from the gateway's JSON reply rather than the HTTP status, and
            // network failures return false without a dialog.
            var client = CreateNewClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            // The License template gets a single slot holding only the student name. A null name
            // is replaced by an empty string before encoding.
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.License),
                new KeyValuePair<string,string>("variables_values", studentName??""),
                new KeyValuePair<string,string>("numbers", phoneNo),
            });
            try
            {
                using (var response =
                    await client.PostAsync(url, content))
                {
                    // The body is read as MessageErrorModel whatever the status code is. Its
                    // Return flag becomes the result, so a reply with Return false gives false.
                    var result =
                    await response.Content.ReadAsAsync<MessageErrorModel>();
                    return result.Return;
                }
            }
            catch (HttpRequestException)
            {
                // A connection failure returns false quietly, unlike the enquiry and fees methods,
                // which prompt the user.
                return false;
            }
        }
        /// <summary>
        /// SMS for enquiry.
        /// </summary>
        public static async Task<bool> EnquiryMsg(string name, string phoneNo)
        {
            // Same reply handling as the fees message: the gateway's Return flag decides, and on
            // failure the user can choose to continue.
            var client = CreateNewClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            // Enquiry template with the same three-slot layout as registration: name, school name,
            // school mobile.
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message", SMSCodeModel.Enquiry),
                new KeyValuePair<string,string>("variables_values", $"{name}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", phoneNo),
            });
            try
            {
                using (var response =
                    await client.PostAsync(url, content))
                {
                    // Deserialises the gateway's JSON reply into MessageErrorModel, reading the
                    // body even when the status is not successful.
                    var result =
                    await response.Content.ReadAsAsync<MessageErrorModel>();
                    // Short-circuit evaluation means no dialog appears when Return is true.
                    // Otherwise the gateway's Message is shown, and answering Yes still turns the
                    // failed send into true.
                    return result.Return || MessageBox.Show($"An error occured: {result.Message}\nDo you want to continue?",
                        "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes;
                }
            }
            catch (HttpRequestException)
            {
                // The same connection-failure prompt as registration, with the user's answer
                // returned as the result.
                return MessageBox.Show("You are not connected to internet. SMS cannot be sent." +
                        "\nDo you want to continue", "Warning", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes;
            }
        }
        /// <summary>
        /// SMS for fees paid.
        /// </summary>
        public static async Task<bool> FeesPaidMsg(string name, string phoneNo, double amountPaid)
        {
            // Reports the amount received. Success and failure are handled exactly as in the
            // enquiry message.
            var client = CreateNewClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            // Four slots, with the amount second and the mobile before the school name. For
            // example, name "A" and amountPaid 1500.5 give "A|Rs. 1500.5|<school
            // mobile>|<SchoolName>". The double uses the current culture and no fixed decimals, so
            // 1500 prints as "Rs. 1500".
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message", SMSCodeModel.Fees),
                new KeyValuePair<string,string>("variables_values", $"{name}|Rs. {amountPaid}|{Models.SchoolData.Mobile}|{SMSCodeModel.SchoolName}"),
                new KeyValuePair<string,string>("numbers", phoneNo),
            });
            try
            {
                using (var response =
                    await client.PostAsync(url, content))
                {
                    var result =
                    await response.Content.ReadAsAsync<MessageErrorModel>();
                    // The first operand is true only when the gateway accepted the message. The
                    // dialog runs only when it did not.
                    return result.Return || MessageBox.Show($"An error occured: {result.Message}\nDo you want to continue?",
                        "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes;
                }
            }
            catch (HttpRequestException)
            {
                return MessageBox.Show("You are not connected to internet. SMS cannot be sent." +
                        "\nDo you want to continue", "Warning", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes;
            }
        }
        /// <summary>
        /// SMS for birthday
        /// </summary>
        public static async Task BirthdayMsg(string name, string phoneNo)
        {
            // Returns a bare Task, so the caller gets no outcome. The method finishes normally on
            // any response, whatever its status, and also when HttpRequestException is thrown.
            var client = CreateNewClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message", SMSCodeModel.BirthdaySMS),
                new KeyValuePair<string,string>("variables_values",$"{name}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", phoneNo)
            });
            // The response is disposed right away without its status or body being read.
            try
            {
                using
                    (await client.PostAsync(url, content)) { return; }
            }
            catch (HttpRequestException)
            {
            }
        }

        /// <summary>
        /// Sms to send remainder on 10 th day.
        /// </summary>
        public static async Task<bool> Rmainder10thDay(string studentName, string phoneNo, double balance)
        {
            // Returns the gateway's Return flag, or false if the gateway could not be reached.
            var client = CreateNewClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            // Remainder template with four slots: name, "Rs. " plus the balance, school name,
            // school mobile. For example, balance 2000 gives "A|Rs. 2000|<SchoolName>|<school
            // mobile>".
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.Remainder),
                new KeyValuePair<string,string>("variables_values", $"{studentName}|Rs. {balance}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", phoneNo),
            });
            try
            {
                using (var response =
                    await client.PostAsync(url, content))
                {
                    // The body is deserialised whatever the status, and a reply with Return false
                    // produces false without prompting.
                    var result =
                        await response.Content.ReadAsAsync<MessageErrorModel>();
                    return result.Return;
                }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send remainder on 20 th day.
        /// </summary>
        public static async Task<bool> Rmainder20thDay(string studentName, string phoneNo, double balance)
        {
            // Builds the same request as the 10th-day method, with the same Remainder template and
            // slot order. Only the caller's choice of method tells the two apart.
            var client = CreateNewClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            // Slot order matches the 10th-day message: student name, formatted balance, school
            // name, school mobile.
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message", SMSCodeModel.Remainder),
                new KeyValuePair<string,string>("variables_values",
$"{studentName}|Rs. {balance}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", phoneNo),
            });
            try
            {
                using (var response =
                    await client.PostAsync(url, content))
                {
                    // As in the 10th-day method, the Return flag in the reply is the result.
                    var result =
                        await response.Content.ReadAsAsync<MessageErrorModel>();
                    return result.Return;
                }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send sankranti wishes.
        /// </summary>
        public static async Task<bool> SankrantriSMS(string Name, string PhoneNo)
        {
            // Creates the client directly. This behaves the same as calling CreateNewClient.
            var client = new HttpClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.Sankranti),
                new KeyValuePair<string,string>("variables_values",
                $"{Name}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            // Any completed response returns true, even one with an error status. Only
            // HttpRequestException gives false.
            try
            {
                using 
                    (await client.PostAsync(url, content)) { return true; }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send republic day and independence day wishes.
        /// </summary>
        public static async Task<bool> RepublicDaySMS(string Name, string PhoneNo)
        {
            // Sends the RepublicDay template with the three-slot greeting layout. It returns true
            // on any response and false only when the gateway cannot be reached.
            var client = new HttpClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.RepublicDay),
                new KeyValuePair<string,string>("variables_values",
                $"{Name}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            try
            {
                using
                    (await client.PostAsync(url, content)) { return true; }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send shiv jayanti wishes.
        /// </summary>
        public static async Task<bool> ShivJayantiSMS(string Name, string PhoneNo)
        {
            // Sends the ShivJayanti template with the same three-slot greeting layout and the same
            // rule: true on any response.
            var client = new HttpClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.ShivJayanti),
                new KeyValuePair<string,string>("variables_values",
                $"{Name}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            try
            {
                using
                    (await client.PostAsync(url, content)) { return true; }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send license expiry remainder.
        /// </summary>
        public static async Task<bool> SendLicenseRemainder(string Name, string PhoneNo, System.DateTime expiryDate)
        {
            // Unlike the greeting methods, this one checks the HTTP status before reporting
            // success.
            var client = new HttpClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            // The date is built from its integer parts, so there is no zero padding and the format
            // does not depend on culture. For example, day 5 of month 3 gives "5/3/" followed by
            // the full year.
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.LicenseRemainder),
                new KeyValuePair<string, string>("variables_values",
$"{Name}|{expiryDate.Day}/{expiryDate.Month}/{expiryDate.Year}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            try
            {
                using
                    (var response = await client.PostAsync(url, content))
                {
                    // The result mirrors IsSuccessStatusCode, and the body is never read.
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the Insurance template with five slots: name, car number, validity date as
        /// day/month/year without padding, school name and school mobile. It returns true only for
        /// a success status, and false for an error status or a connection failure.
        /// </summary>
        public static async Task<bool> SendInsuranceSMS(string Name, string PhoneNo, System.DateTime ValidityDate,string CarNo)
        {
            var client = CreateNewClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.Insurance),
                new KeyValuePair<string, string>("variables_values",
            $"{Name}|{CarNo}|{ValidityDate.Day}/{ValidityDate.Month}/{ValidityDate.Year}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            try
            {
                using
                    (var response = await client.PostAsync(url, content))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send holi wishes.
        /// </summary>
        public static async Task<bool> HoliSMS(string Name, string PhoneNo)
        {
            // Sends the Holi template with the three-slot greeting layout. It returns true once
            // any response arrives.
            var client = new HttpClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.Holi),
                new KeyValuePair<string,string>("variables_values",
                $"{Name}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            try
            {
                using
                    (await client.PostAsync(url, content)) { return true; }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send festival wishes.
        /// </summary>
        public static async Task<bool> FestivalSMS(string Name, string PhoneNo,string SMSCode)
        {
            // The caller passes the template id as SMSCode, so this method can send any template
            // that takes the name, school name and mobile slots.
            var client = new HttpClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCode),
                new KeyValuePair<string,string>("variables_values",
                $"{Name}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            // As with the other greetings, reaching the gateway counts as success whatever the
            // status.
            try
            {
                using
                    (await client.PostAsync(url, content)) { return true; }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sms to send certificate remainder
        /// </summary>
        public static async Task<bool> CertificateRemainderSMS(string Name, string PhoneNo,
            string CarNo,System.DateTime ExpiryDate)
        {
            // Uses the same five-slot layout as the insurance message with the
            // CertificateRemainder template. Success means only that a response arrived, not that
            // its status was successful.
            var client = new HttpClient();
            client.Timeout = System.TimeSpan.FromMinutes(30);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("authorization", "YOUR_FAST2SMS_API_KEY");
            var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("route","dlt"),
                new KeyValuePair<string,string>("sender_id",SMSCodeModel.Header),
                new KeyValuePair<string,string>("message",SMSCodeModel.CertificateRemainder),
                new KeyValuePair<string, string>("variables_values",
                $"{Name}|{CarNo}|{ExpiryDate.Day}/{ExpiryDate.Month}/{ExpiryDate.Year}|{SMSCodeModel.SchoolName}|{Models.SchoolData.Mobile}"),
                new KeyValuePair<string,string>("numbers", PhoneNo)
            });
            // The response is disposed unread, and only HttpRequestException leads to false.
            try
            {
                using
                    (await client.PostAsync(url, content)) { return true; }
            }
            catch (HttpRequestException)
            {
                return false;
            }
        }
        #endregion
    }
}
