using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using torvivex.UtilityClasses;

namespace torvivex.WebCall
{
    /// <summary>
    /// Calls the web API: the request goes as JSON (a string request as it is) in a POST to the
    /// API base followed by the API name, and the reply text comes back. A failed call throws, and
    /// the caller's catch logs it.
    /// </summary>
    public class WebServiceCall
    {
        static readonly HttpClient ObjHttpClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        public static Task<string> GetDataFromAPI(string ApiName, object ObjRequest)
        {
            return PostRequest(ModCommon.WebAPi + ApiName, ObjRequest);
        }

        /// <summary>
        /// Same call against the default API service, used before LoadDefaults has set WebAPi.
        /// </summary>
        public static Task<string> GetDataDefaultAPI(string ApiName, object ObjRequest)
        {
            return PostRequest(ModCommon.MainAPIService_URL + ApiName, ObjRequest);
        }

        static async Task<string> PostRequest(string Url, object ObjRequest)
        {
            string Body = ObjRequest as string ?? JsonConvert.SerializeObject(ObjRequest);
            using (StringContent ObjContent = new StringContent(Body, Encoding.UTF8, "application/json"))
            using (HttpResponseMessage ObjResponse = await ObjHttpClient.PostAsync(Url, ObjContent))
            {
                ObjResponse.EnsureSuccessStatusCode();
                return await ObjResponse.Content.ReadAsStringAsync();
            }
        }
    }
}
