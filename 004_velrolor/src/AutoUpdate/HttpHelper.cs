/*
 * Copies remote files over HTTP(S). DownloadFile asks for the length with a HEAD request, then
 * writes the GET body to a local file in 8 KiB chunks while reporting the running byte total. It
 * succeeds only when that total matches the length. Download instead returns a whole body as a
 * byte array. Errors in GetFileSize and DownloadFile are traced, not thrown, and cancellation
 * deletes the partial file.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.IO;


using Helper = velrolor.AutoUpdate.Helper;

namespace velrolor.AutoUpdate
{
	public class HttpHelper : IDownloadHelper
	{
		public Protocol TransferProtocol { get { return Protocol.HTTPS; } }
		
		/// <summary>
		/// Loads the entire response into memory; nothing here catches errors, so a failed request
		/// reaches the caller as an exception.
		/// </summary>
		public static async Task<Byte[]> Download(string uri)
		{
			var client = new System.Net.Http.HttpClient();
			return await client.GetByteArrayAsync(uri);
		}
		/// <summary>
		/// ermittelt die Dateigröße einer Datei im Web
		/// </summary>
		/// <param name="source">Datei</param>
		/// <returns>Länge in Byte -1 im Fehlerfall</returns>
		public async Task<Int64> GetFileSize(string source)
		{
			// -1 marks failure; HttpWebResponse.ContentLength also gives -1 when the server sends
			// no Content-Length header.
			Int64 lFileSize = -1;
			try
			{
				pelsaria.TlsHelper.TlsHelper.InitTlsSettings();
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(source);
				req.Method = "HEAD";

				using (HttpWebResponse rsp = (HttpWebResponse) await req.GetResponseAsync())
				{
					lFileSize = rsp.ContentLength;
					rsp.Close();
				}
			}
			catch (WebException e0)
			{
				if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.HttpHelper.GetFileSize()/WebException: {0}: {1}", source, e0.Message));
			}
			catch (Exception e)
			{
				if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.HttpHelper.GetFileSize()/Exception: {0}: {1}", source, e.Message));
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


				// The destination is created or truncated before the GET is sent, so an error
				// afterwards leaves an empty or partial file behind.
				using (FileStream streamOut = new FileStream(destination, FileMode.Create))
				{
					pelsaria.TlsHelper.TlsHelper.InitTlsSettings();
					HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
					req.Method = "GET";
					var response = await req.GetResponseAsync();
					using (HttpWebResponse rsp = (HttpWebResponse)response)
					{
						using (Stream responseStream = rsp.GetResponseStream())
						{
							byte[] buffer = new byte[8 * 1024];
							int dataLen;
							while ((dataLen = responseStream.ReadAsync(buffer, 0, buffer.Length).Result) > 0)
							{
								loaded += dataLen;
								if (state != null)
								{
									state.Loaded(loaded);
								}

								// Cancellation is checked after a chunk is read and reported but
								// before it is written, so the last reported count can exceed what
								// reached the disk.
								if (token.IsCancellationRequested)
								{
									// Closing first releases the file handle so the delete can
									// succeed; a failed delete is only traced.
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
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.HttpHelper.DownloadInfoFile()/WebException: {0}: {1}", uri, e0.Message));
			}
			catch (Exception e)
			{
				if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
					System.Diagnostics.Trace.WriteLine(string.Format("AutoUpdate.HttpHelper.DownloadInfoFile()/Exception: {0}: {1}", uri, e.Message));
			}

			// A -1 size from a failed HEAD never equals the non-negative byte count, so the result
			// is false; a length of 4096 with 4096 bytes read gives true.
			return (lFileSize != 0) && (lFileSize == loaded);
		}
	}
}
