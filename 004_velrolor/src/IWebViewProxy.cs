namespace velrolor
{
    /// <summary>
    /// What the host tells about a web view it embeds (005's netwr.WebView.WebViewProxy).
    /// </summary>
    public interface IWebViewProxy
    {
        /// <summary>
        /// True when the pages come from file:// addresses.
        /// </summary>
        bool NeedsFileProtocol { get; }
    }
}
