/*
 * Logs in and registers enquiries by posting form-encoded data to a local HTTP API, reading each
 * JSON reply into a Response. The static constructor builds one HttpClient over a cookie-enabled
 * handler, so cookies from the login reply are kept and sent with later requests to the same host.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Messaging
{

	/// <summary>
	/// Filled from the reply body by matching JSON names to Msg and Status, or built locally when
	/// the request fails.
	/// </summary>
	public class Response
	{
		public string Msg { get; set; }
		public string Status { get; set; }
	}

	public static class Test
	{
		static HttpClient client;
		static HttpClientHandler handler;

		static Test()
		{
			handler = new HttpClientHandler { UseCookies = true };
			client = new HttpClient(handler);
			client.DefaultRequestHeaders.Accept.Clear();
			client.DefaultRequestHeaders.Accept.Add(
				new MediaTypeWithQualityHeaderValue("application/json"));
		}

		public static async Task<Response> Login(string username, string password)
		{
			string request = "http://localhost:3000/api/user/login";

			// The school and branch names are fixed, so every login sends the same pair whatever
			// the caller passes.
			HttpContent form =
				new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
				{

					new KeyValuePair<string, string>("username", username),
					new KeyValuePair<string, string>("password", password),
					new KeyValuePair<string, string>("schoolName",  "Sample Institute"),
					new KeyValuePair<string, string>("branchName", "Central Office")

				});

			// Only HttpRequestException is caught; a failed request returns a Response with status
			// "Error", and other exceptions still reach the caller.
			try
			{
				using (HttpResponseMessage res = await client.PostAsync(request, form))
				{
					CookieCollection cookies = handler.CookieContainer.GetCookies(new Uri("http://localhost:3000/"));
					return await res.Content.ReadAsAsync<Response>();
				}
			}
			catch (HttpRequestException ex)
			{
				return new Response { Status = "Error", Msg = ex.Message };
			}
		}

		public static async Task<Response> SendEnquiry(string name, string address, string mobileNo, DateTime birthDate, string enquiryPurpose, DateTime enquiryDate)
		{
			string request = "http://localhost:3000/api/enquiry/register";

			HttpContent form =
				new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
				{

					new KeyValuePair<string, string>("name", name),
					new KeyValuePair<string, string>("address", address),
					new KeyValuePair<string, string>("mobileNo", mobileNo),
					new KeyValuePair<string, string>("birthDate", birthDate.ToString("MM/dd/yyyy")),
					new KeyValuePair<string, string>("enquiryPurpose", enquiryPurpose),
					new KeyValuePair<string, string>("enquiryDate", enquiryDate.ToString("MM/dd/yyyy"))

				});

			try
			{
				// The HTTP status code is not checked, so the body of an error reply is read the
				// same way.
				using (HttpResponseMessage res = await client.PostAsync(request, form))
				{
					// Assumes a JSON body with Msg and Status, and returns it to the caller.
					return await res.Content.ReadAsAsync<Response>();
				}
			}
			catch (HttpRequestException ex)
			{
				return new Response { Status = "Error", Msg = ex.Message };
			}
		}
	}
}
