using System;
using System.Threading;
using System.Threading.Tasks;

namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Downloads the files of one protocol; ProtocolHelper.GetDownloadHelpers finds every
    /// implementation in this assembly.
    /// </summary>
    public interface IDownloadHelper
    {
        Protocol TransferProtocol { get; }

        Task<Int64> GetFileSize(string source);

        Task<bool> DownloadFile(string uri, string destination, Helper.IDownloadState state, CancellationToken token);
    }
}
