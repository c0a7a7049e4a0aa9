using System;

namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Adapts the progress interface of the download helpers to a callback that also receives the
    /// update the download belongs to.
    /// </summary>
    internal class DownloadState : Helper.IDownloadState
    {

        public delegate void RefreshDownloadStateDelegate(OnlineUpdate update, Int64 lDownloaded);
        private RefreshDownloadStateDelegate RefreshDownloadState;

        private readonly OnlineUpdate ou;
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="RefreshDownloadState">Callback</param>
        /// <param name="ou">Download ist für dieses Update. </param>
        public DownloadState(RefreshDownloadStateDelegate RefreshDownloadState, OnlineUpdate ou)
        {
            this.RefreshDownloadState = RefreshDownloadState;
            this.ou = ou;
        }

        /// <summary>
        /// Meldet den Downloadfortschritt an den Callback
        /// </summary>
        /// <param name="loaded">wie viele Bytes wurden übertragen</param>
        public virtual void Loaded(Int64 loaded)
        {
            // Passes the running total of bytes, not the size of the last chunk; a null callback
            // throws here.
            RefreshDownloadState(ou, loaded);
        }
    }
}
