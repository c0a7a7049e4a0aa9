/*
 * Sends a saldenliste XML file to the statistik.at portal and stores the PDF it returns.
 * TransferAsync reads the file and Base64-encodes it. It then PUTs it with Basic authentication
 * and a status header taken from the Meldung value. The target is the test or production endpoint,
 * or the same path on a configured base address. An HTML reply is treated as an error page; any
 * other successful reply is decoded from Base64 and written to the PDF path. Every outcome is a
 * string: empty for success, otherwise an error text or exception message.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading.Tasks;
using pelsaria.TlsHelper;

namespace velrolor.LSE
{
    internal class Webservice
    {
        /// <summary>
        /// Runs once, before the first use of any Webservice member, so the TLS setup is in place
        /// before any request is built.
        /// </summary>
        static Webservice()
        {
            TlsHelper.InitTlsSettings();
        }

        #region private Methoden

        /// <summary>
        /// Reads the whole file as text; the StreamReader honours a byte order mark and otherwise
        /// decodes UTF-8.
        /// </summary>
        private static string GetXml(string lseFilePath)
        {
            var xml = string.Empty;  
            using (var fsReader = new FileStream(lseFilePath, FileMode.Open))
            {
                using (TextReader strRdr = new StreamReader(fsReader))
                {
                    xml = strRdr.ReadToEnd();
                }
            }
            return xml;
        }

        private static string GetBase64Encoded(string input)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(input);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// The reply body is expected to be Base64 text of the PDF bytes. Invalid Base64 or a write
        /// failure is only traced, so TransferAsync still returns an empty string.
        /// </summary>
        private static void ExtractResponse(string response, string destFilePath)
        {
            try
            {
                var bytes = Convert.FromBase64String(response);

                if (string.IsNullOrEmpty(destFilePath))
                    destFilePath = Path.GetRandomFileName();

                // TraceLevel.Error is the lowest level above Off, so this trace appears at any
                // enabled level.
                if (EnvSettings.TraceLse.Level >= TraceLevel.Error)
                    Trace.WriteLine("LSE-PDF-Path: " + destFilePath);

                using (var fs = new FileStream(destFilePath, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ex)
            { 
                if (EnvSettings.TraceLse.Level >= TraceLevel.Error)
                    Trace.WriteLine(ex);
            }
        }

        private static bool UseTestSystem()
        {
            var cfg = EnvSettings.GetAppSetting("velrolor.LSE.TestSystem");

            // A missing or unparseable setting falls back to production; bool.TryParse accepts
            // only "true" or "false", in any letter case.
            if (!bool.TryParse(cfg, out bool value))
                value = false;

            return value;
        }

        private static string GetUrl()
        {
            var urlTest = "https://portal.statistik.at/statistik.at/lsesalden/test/server/sendSaldenliste";
            var urlProd = "https://portal.statistik.at/statistik.at/lsesalden/server/sendSaldenliste";

            if (UseTestSystem())
                urlProd = urlTest;

            // A set base address takes the portal's place, e.g. http://127.0.0.1:port for a stand-in.
            var baseAddress = EnvSettings.GetAppSetting("velrolor.LSE.BaseAddress");
            if (!string.IsNullOrEmpty(baseAddress))
                urlProd = baseAddress.TrimEnd('/') + new Uri(urlProd).AbsolutePath;

            return urlProd;
        }

        private static string GetMeldungType(Meldung meldung)
        {
            // The header value is the first character of the enum member's name.
            return meldung.ToString().Substring(0, 1);
        }
        #endregion  private Methoden

        public static async Task<string> TransferAsync(string lseSrcFilePath, string pdfDstFilePath, Meldung meldung, string clientId, string clientSecret, bool useProxy, string proxyUser, string proxyPassword, string proxyDomain, string proxyPort, string proxyAddress)
        {
            var proxySetting = WebProxyHelper.GetProxy(useProxy, proxyUser, proxyPassword, proxyDomain, proxyPort, proxyAddress);

            using (var handler = new HttpClientHandler { UseProxy = useProxy, Proxy = proxySetting })
            {
                using (var httpClient = new HttpClient(handler))
                {
                    try
                    {
                        var url = GetUrl();
                        // Constructing a Uri checks the URL; a malformed base address throws here,
                        // and the catch returns its message before anything is sent.
                        new Uri(url);
                        // The XML text becomes UTF-8 bytes and then Base64, so the body is Base64
                        // text even though its content type says application/xml.
                        var payload = GetBase64Encoded(GetXml(lseSrcFilePath));
                        var authString = clientId + ":" + clientSecret;
                        // Credentials are clientId:clientSecret encoded as ASCII, then Base64; any
                        // non-ASCII character turns into '?'.
                        var authBase64 = Convert.ToBase64String(Encoding.ASCII.GetBytes(authString));

                        using (var httpContent = new StringContent(payload, Encoding.UTF8, "application/xml"))
                        {
                            using (var httpRequest = new HttpRequestMessage(HttpMethod.Put, url))
                            {
                                httpRequest.Content = httpContent;

                                httpRequest.Headers.Authorization = new AuthenticationHeaderValue("Basic", authBase64);
                                httpRequest.Headers.Add("status", GetMeldungType(meldung));

                                using (var httpResonse = await httpClient.SendAsync(httpRequest, HttpCompletionOption.ResponseContentRead))
                                {
                                    if (EnvSettings.TraceLse.Level >= TraceLevel.Error)
                                        Trace.WriteLine(string.Format("{0} {1}", httpResonse.StatusCode, httpResonse.ReasonPhrase));

                                    using (var hc = httpResonse.Content)
                                    {
                                        var response = await hc.ReadAsStringAsync();
                                        // An HTML reply means an error page; the text of the
                                        // error_message div is returned, or the HTTP status if
                                        // none is found.
                                        if (hc.Headers.ContentType.ToString().StartsWith("text/html"))
                                        {
                                            var regex = "<div[^>]*id=\"error_message\"[^>]*>(.*?)</div>";
                                            // Singleline lets the lazy .*? span line breaks inside
                                            // the div. For example, an error_message div holding "
                                            // Ung&uuml;ltig " yields "Ungültig".
                                            var match = Regex.Match(response, regex, RegexOptions.Singleline);
                                            string errMsg = string.Empty;
                                            if (match.Success)
                                            {
                                                errMsg = WebUtility.HtmlDecode(match.Groups[1].Value.Trim());
                                                Trace.WriteLine("Fehlermeldung: " + errMsg);
                                            }
                                            if (string.IsNullOrEmpty(errMsg))
                                                errMsg = string.Format("{0} {1}", httpResonse.StatusCode, httpResonse.ReasonPhrase);
                                            return errMsg;
                                        }

                                        // A non-HTML error reply returns its status code and
                                        // reason phrase, for example "Unauthorized Unauthorized"
                                        // for a 401.
                                        if (!httpResonse.IsSuccessStatusCode)
                                            return string.Format("{0} {1}", httpResonse.StatusCode, httpResonse.ReasonPhrase);

                                        ExtractResponse(response, pdfDstFilePath);

                                        return string.Empty;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (EnvSettings.TraceLse.Level >= TraceLevel.Error)
                            Trace.WriteLine(ex);

                        return ex.Message;
                    }
                }
            }
        }
    }
}
