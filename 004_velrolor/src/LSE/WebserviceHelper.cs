/*
 * Offers synchronous callers a blocking Transfer; Task.Run moves the async work to the thread
 * pool, so blocking a UI context cannot deadlock its awaits.
 */
using System.Threading.Tasks;

namespace velrolor.LSE
{
    #region WebserviceHelper

    public class WebserviceHelper
    {
        public static string Transfer(string lseSrcFilePath, string pdfDstFilePath, Meldung meldung, string user, string password, bool useProxy, string proxyUser, string proxyPassword, string proxyDomain, string proxyPort, string proxyAddress)
        {
            return Task.Run(() => Webservice.TransferAsync(lseSrcFilePath, pdfDstFilePath, meldung, user, password, useProxy, proxyUser, proxyPassword, proxyDomain, proxyPort, proxyAddress)).GetAwaiter().GetResult();
        }
    }
    #endregion
}
