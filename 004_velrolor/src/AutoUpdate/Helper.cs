/*
 * Declares the download progress callback contract and decodes bytes to text with an encoding
 * looked up by name.
 */
using System.Text;

namespace velrolor.AutoUpdate
{
    public class Helper
    {
        public interface IDownloadState
        {

            void Loaded(long loaded);
        }

        public static string Decode(byte[] bytes, string encoding) { return Encoding.GetEncoding(encoding).GetString(bytes); }
    }
}
