/*
 * Opens a StreamWriter on the path with Encoding.Default, appending by default; callers dispose
 * it.
 */
namespace SolleMex.Export
{
    using System.Text;

    internal class Functions
    {
        public static System.IO.StreamWriter GetFileStream(string path, bool append = true)
        {
            return new System.IO.StreamWriter(path, append, Encoding.Default);
        }
    }
}
