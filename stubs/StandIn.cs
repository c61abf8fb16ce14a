// Stand-in, on this machine, for the servers these libraries talk to and that can't be reached
// from here: the fast2sms SMS gateway (POST /dev/bulkV2) and the school's web service
// (POST /api/user/login, POST /api/enquiry/register). Sessions, SMS and enquiries live in memory.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    public class Sms
    {
        public string SenderId, MessageId, Variables, Number;

        public override string ToString() => $"{Number} {SenderId} {MessageId} {Variables}";
    }

    public class Enquiry
    {
        public string SchoolID, BranchName, Name, Address, MobileNo, EnquiryPurpose;
        public DateTime BirthDate, EnquiryDate;
    }

    public class StandIn : IDisposable
    {
        public readonly string Prefix;
        public readonly List<string> Requests = new List<string>();
        public readonly List<Sms> Sms = new List<Sms>();
        public readonly List<Enquiry> Enquiries = new List<Enquiry>();
        readonly HttpListener listener = new HttpListener();
        readonly JArray users;
        readonly Dictionary<string, (JObject user, string branch)> sessions = new Dictionary<string, (JObject, string)>();

        public StandIn(int port = 3000)
        {
            Prefix = $"http://localhost:{port}/";
            listener.Prefixes.Add(Prefix);
            users = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json")));
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose() => listener.Close();

        async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                HttpListenerRequest request = context.Request;
                // Parsed here rather than by System.Web, which takes over the configuration of the
                // process it is loaded in, and the tests run this in theirs.
                var form = new NameValueCollection();
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    foreach (string pair in reader.ReadToEnd().Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = pair.Split(new[] { '=' }, 2);
                        form[WebUtility.UrlDecode(parts[0])] = WebUtility.UrlDecode(parts.Length > 1 ? parts[1] : "");
                    }
                }
                (int status, object body) reply;
                lock (Requests)
                {
                    Requests.Add(request.Url.AbsolutePath);
                    switch (request.HttpMethod + " " + request.Url.AbsolutePath)
                    {
                        case "POST /dev/bulkV2":
                            reply = SendSms(request.Headers["authorization"], form);
                            break;
                        case "POST /api/user/login":
                            reply = Login(form, context.Response);
                            break;
                        case "POST /api/enquiry/register":
                            reply = RegisterEnquiry(request.Cookies["session"]?.Value, form);
                            break;
                        default:
                            reply = (404, new { Status = "Error", Msg = "Not found" });
                            break;
                    }
                }
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply.body));
                context.Response.StatusCode = reply.status;
                // No connection outlives a reply, so none is left to a stopped stand-in.
                context.Response.KeepAlive = false;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        (int, object) SendSms(string key, NameValueCollection form)
        {
            string[] numbers = (form["numbers"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            (int code, string message) error =
                string.IsNullOrEmpty(key) ? (412, "Invalid Authentication, Check Authorization Key")
                : form["route"] == null ? (403, "Route Missing")
                : form["route"] != "dlt" ? (408, "Invalid Route")
                : string.IsNullOrEmpty(form["sender_id"]) ? (401, "Sender ID Missing")
                : string.IsNullOrEmpty(form["message"]) ? (402, "Message Text Missing")
                : numbers.Length == 0 ? (405, "Numbers Missing")
                : numbers.Any(n => n.Trim().Length != 10 || !n.Trim().All(char.IsDigit)) ? (411, "Invalid Numbers")
                : (0, null);
            if (error.message != null)
            {
                return (error.code == 412 ? 401 : 400, new Dictionary<string, object> { ["return"] = false, ["status_code"] = error.code, ["message"] = error.message });
            }
            // The real gateway delivers a text to each number; this one only keeps each number in
            // Sms and prints it to the console, so nothing is sent.
            foreach (string number in numbers)
            {
                var sms = new Sms { SenderId = form["sender_id"], MessageId = form["message"], Variables = form["variables_values"], Number = number.Trim() };
                Sms.Add(sms);
                Console.WriteLine($"SMS to {sms.Number} from {sms.SenderId}, template {sms.MessageId}: {sms.Variables}");
            }
            return (200, new Dictionary<string, object> { ["return"] = true, ["request_id"] = Guid.NewGuid().ToString("N"), ["message"] = new[] { "SMS sent successfully." } });
        }

        (int, object) Login(NameValueCollection form, HttpListenerResponse response)
        {
            JObject user = users.Children<JObject>().FirstOrDefault(u => (string)u["Username"] == form["username"] && (string)u["Password"] == form["password"]);
            if (user == null)
            {
                return (200, new { Status = "Error", Msg = "Wrong username or password" });
            }
            if (form["schoolName"] != null && form["schoolName"] != (string)user["SchoolName"])
            {
                return (200, new { Status = "Error", Msg = $"{form["username"]} is not a user of {form["schoolName"]}" });
            }
            string branch = form["branchName"] ?? (string)user["Branches"][0];
            if (!user["Branches"].Values<string>().Contains(branch))
            {
                return (200, new { Status = "Error", Msg = $"{branch} is not a branch of {user["SchoolName"]}" });
            }
            string session = Guid.NewGuid().ToString("N");
            sessions[session] = (user, branch);
            response.AppendHeader("Set-Cookie", $"session={session}; Path=/");
            return (200, new
            {
                Status = "Success",
                Msg = "Login successful",
                SchoolID = user["SchoolID"],
                SchoolName = user["SchoolName"],
                BranchName = branch,
                Branches = user["Branches"],
                Address = user["Address"],
                MobileNo = user["MobileNo"],
                Validity = user["Validity"],
                IsAdmin = user["IsAdmin"],
            });
        }

        (int, object) RegisterEnquiry(string session, NameValueCollection form)
        {
            if (session == null || !sessions.TryGetValue(session, out var login))
            {
                return (200, new { Status = "Error", Msg = "Please login first" });
            }
            DateTime birthDate = default(DateTime), enquiryDate = default(DateTime);
            string missing = string.IsNullOrEmpty(form["name"]) ? "name"
                : string.IsNullOrEmpty(form["mobileNo"]) ? "mobileNo"
                : !TryDate(form["birthDate"], out birthDate) ? "birthDate"
                : !TryDate(form["enquiryDate"], out enquiryDate) ? "enquiryDate"
                : null;
            if (missing != null)
            {
                return (200, new { Status = "Error", Msg = $"Invalid or missing {missing}" });
            }
            var enquiry = new Enquiry
            {
                SchoolID = (string)login.user["SchoolID"],
                BranchName = login.branch,
                Name = form["name"],
                Address = form["address"],
                MobileNo = form["mobileNo"],
                BirthDate = birthDate,
                EnquiryPurpose = form["enquiryPurpose"],
                EnquiryDate = enquiryDate,
            };
            Enquiries.Add(enquiry);
            Console.WriteLine($"Enquiry for {enquiry.SchoolID}/{enquiry.BranchName}: {enquiry.Name}, {enquiry.MobileNo}, {enquiry.EnquiryPurpose}, born {enquiry.BirthDate:dd/MM/yyyy}, on {enquiry.EnquiryDate:dd/MM/yyyy}");
            return (200, new { Status = "Success", Msg = "Enquiry registered" });
        }

        static bool TryDate(string text, out DateTime date) =>
            DateTime.TryParseExact(text, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
    }
}
