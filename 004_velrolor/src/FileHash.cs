/*
 * Computes a file's SHA-256 by streaming it read-only through the hasher; both are disposed even
 * when reading throws.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace velrolor
{
    public static class FileHash
    {
        /// <summary>
        /// SHA-256 of the file's bytes as 64 lower-case hex digits.
        /// </summary>
        public static string Sha256(string file)
        {
            using (FileStream fs = System.IO.File.OpenRead(file))
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder sb = new StringBuilder();
                // "x2" pads each byte to two digits, so 0x0A becomes "0a", not "a".
                foreach (byte b in sha.ComputeHash(fs))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
