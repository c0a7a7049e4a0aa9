/*
 * Copies a remote file over FTP into a local file. The size is first asked for with the SIZE
 * command. RETR then streams the content in 8 KiB chunks and reports the running byte total to the
 * optional progress state. The download counts as successful only when the bytes read equal the
 * nonzero size found beforehand. Errors are traced, not thrown, and a cancelled transfer deletes
 * its partial file.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;


using Helper = velrolor.AutoUpdate.Helper;

namespace velrolor.AutoUpdate
{
    public class FtpHelper : IDownloadHelper
    {
        public Protocol TransferProtocol { get { return Protocol.FTP; } }

        /// <summary>
        /// ermittelt die Dateigröße einer Datei im Web
        /// </summary>
        /// <param name="source">Datei</param>
        /// <returns>Länge in Byte, 0 im Fehlerfall</returns>
		public async Task<Int64> GetFileSize(string source)
		{
			// Stays 0 when the request or response fails, and DownloadFile treats that as an
			// unusable size.
			Int64 lFileSize = 0;
			try
			{
				// TLS settings are set up before each request, so this method also works when
				// called on its own.
				pelsaria.TlsHelper.TlsHelper.InitTlsSettings();

				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(source);
				req.Method = "SIZE";

				using (FtpWebResponse rsp = (FtpWebResponse) await req.GetResponseAsync())
				{
					lFileSize = rsp.ContentLength;
					rsp.Close();
				}
			}
			catch (WebException e0)
			{
				if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.FtpHelper.GetFileSize()/WebException: {0}: {1}", source, e0.Message));
			}
			catch (Exception e)
			{
				if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.FtpHelper.GetFileSize()/Exception: {0}: {1}", source, e.Message));
			}
			return lFileSize;
		}

		/// <summary>
		/// Es wird nicht entpackt!!
		/// </summary>
		public async Task<bool> DownloadFile(string uri, string destination, Helper.IDownloadState state, CancellationToken token)
		{
			Int64 lFileSize = 0, loaded = 0;
			try
			{
				lFileSize = await GetFileSize(uri);


				// FileMode.Create creates or truncates the file before RETR is sent, so an error
				// after this point leaves an empty or partial file at the destination.
				using (FileStream streamOut = new FileStream(destination, FileMode.Create))
				{
					pelsaria.TlsHelper.TlsHelper.InitTlsSettings();

					FtpWebRequest req = (FtpWebRequest)WebRequest.Create(uri);
					req.Method = "RETR";
					var response = await req.GetResponseAsync();
					using (FtpWebResponse rsp = (FtpWebResponse)response)
					{
						using (Stream responseStream = rsp.GetResponseStream())
						{
							byte[] buffer = new byte[8 * 1024];
							int dataLen;
							// The progress count is cumulative: if each read fills the buffer, a
							// 20,000-byte file reports 8192, 16384, then 20000.
							while ((dataLen = responseStream.ReadAsync(buffer, 0, buffer.Length).Result) > 0)
							{
								loaded += dataLen;
								if (state != null)
								{
									state.Loaded(loaded);
								}

								if (token.IsCancellationRequested)
								{
									// Closing the stream first releases its handle so the partial
									// file can be deleted; a failed delete is only traced.
									streamOut.Close();
									try
									{
										File.Delete(destination);
									}
									catch (Exception ex)
									{
										if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
											System.Diagnostics.Trace.WriteLine(string.Format("Löschen der Datei nach Abbruch ging nicht weil: {0}", ex.Message));
									}
									return false;
								}
								await streamOut.WriteAsync(buffer, 0, dataLen);
							}
							responseStream.Close();
						}
						rsp.Close();
					}
					streamOut.Close();
				}
			}
			catch (WebException e0)
			{
				if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.FtpHelper.DownloadInfoFile()/WebException: {0}: {1}", uri, e0.Message));
			}
			catch (Exception e)
			{
				if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.FtpHelper.DownloadInfoFile()/Exception: {0}: {1}", uri, e.Message));
			}

			// Example: size 5000 with 5000 bytes read gives true; size 0 from a failed SIZE query
			// gives false, even if data arrived.
			return (lFileSize != 0) && (lFileSize == loaded);

		}
	}
}
