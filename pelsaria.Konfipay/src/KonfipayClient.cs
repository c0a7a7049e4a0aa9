using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace pelsaria.Konfipay
{
    /// <summary>
    /// Client of the Konfipay bank API: fetches new camt statements of a client and uploads SEPA
    /// pain files. The awaits do not return to the caller's context, so a caller may block on the
    /// tasks (Task.WaitAll) from the UI thread.
    /// </summary>
    public class KonfipayClient : IDisposable
    {
        private readonly HttpClient httpClient;

        /// <param name="baseAddress">The API's address, e.g. https://host/api/.</param>
        /// <param name="apiKey">Sent as bearer token with each request.</param>
        public KonfipayClient(string baseAddress, string apiKey)
        {
            pelsaria.TlsHelper.TlsHelper.InitTlsSettings();
            this.httpClient = new HttpClient();
            this.httpClient.BaseAddress = new Uri(baseAddress.EndsWith("/") ? baseAddress : baseAddress + "/");
            this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", apiKey);
        }

        /// <summary>
        /// The oldest camt file of the client not fetched before; empty when there is none.
        /// </summary>
        public async Task<string> GetCamtFile(string clientId)
        {
            using (HttpResponseMessage response = await this.httpClient.GetAsync("camt/" + Uri.EscapeDataString(clientId)).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                if (response.StatusCode == HttpStatusCode.NoContent)
                    return string.Empty;
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Uploads a pain.001/pain.008 file; returns the path of the upload, ending in its id.
        /// A refused file throws FileUploadException with the server's reason.
        /// </summary>
        public async Task<string> UploadSepaFile(string xml)
        {
            using (StringContent content = new StringContent(xml, Encoding.UTF8, "application/xml"))
            using (HttpResponseMessage response = await this.httpClient.PostAsync("sepa", content).ConfigureAwait(false))
            {
                string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw new FileUploadException(string.Format("{0} {1}: {2}", (int)response.StatusCode, response.ReasonPhrase, text));
                return text;
            }
        }

        public void Dispose()
        {
            this.httpClient.Dispose();
        }
    }
}
