using Response;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Request
{
    /// <summary>
    /// Client for the school's web service; all calls share one HttpClient and handler, so the
    /// session cookie of a login is sent with later requests.
    /// </summary>
    public static class API
    {
        static HttpClient client;
        static HttpClientHandler handler;

        /// <summary>
        /// The service's base address, from the running program's appSettings key
        /// "SchoolServiceUrl"; it takes the place of the scheme and host of each URL. Absent, the
        /// URLs are used as given.
        /// </summary>
        static readonly string baseUrl = ConfigurationManager.AppSettings["SchoolServiceUrl"];

        static API()
        {
            handler = new HttpClientHandler { UseCookies = true };
            client = new HttpClient(handler);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Posts the pairs form-encoded and reads the service's StandardResponse. A connection
        /// failure comes back as a response with status "Error" instead of an exception.
        /// </summary>
        public static async Task<StandardResponse> PostRequest(List<KeyValuePair<string, string>> DataList, string url)
        {
            if (baseUrl != null)
            {
                url = new Uri(new Uri(baseUrl), new Uri(url).PathAndQuery).ToString();
            }
            try
            {
                using (HttpResponseMessage res = await client.PostAsync(url, new FormUrlEncodedContent(DataList)))
                {
                    return await res.Content.ReadAsAsync<StandardResponse>();
                }
            }
            catch (HttpRequestException ex)
            {
                return new StandardResponse("Error", ex.Message);
            }
        }
    }
}
