using System.Net;

namespace velrolor
{
    /// <summary>
    /// Kept in pelsaria.Shared so that velrolor and the Inkasso client (which velrolor references)
    /// can both use it.
    /// </summary>
    public static class WebProxyHelper
    {
        /// <summary>
        /// Builds the proxy from the host's settings; null when no proxy is to be used or no
        /// address is set. Credentials are added only when a user name is given.
        /// </summary>
        public static WebProxy GetProxy(bool useProxy, string user, string password, string domain, string port, string address)
        {
            if (!useProxy || string.IsNullOrEmpty(address))
                return null;

            WebProxy proxy = string.IsNullOrEmpty(port) ? new WebProxy(address) : new WebProxy(address, int.Parse(port));
            if (!string.IsNullOrEmpty(user))
                proxy.Credentials = new NetworkCredential(user, password, domain);
            return proxy;
        }
    }
}
