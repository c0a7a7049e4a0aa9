/*
 * Turns text into Base64 AES ciphertext and back. Both directions get their cipher from CreateAes,
 * which derives the same 256-bit key on every call, so values stored in one run decrypt in
 * another. The random IV of each encryption is stored in front of the ciphertext and read back
 * from there. Null or empty text maps to an empty string both ways.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace velrolor
{
    /// <summary>
    /// Reversible encryption of stored passwords (AES, a fresh IV in front of each value, Base64).
    /// </summary>
    public static class Verschluesselung
    {
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("velrolor.Verschluesselung");

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes("velrolor", salt, 1000))
                aes.Key = kdf.GetBytes(32);
            return aes;
        }

        public static string Verschluesseln(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            using (Aes aes = CreateAes())
            using (var ms = new MemoryStream())
            {
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                // ToArray runs after the CryptoStream's using block has ended, because disposing
                // it writes the final padded block into ms.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string Entschluesseln(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes())
            {
                // BlockSize is in bits: 128 / 8 gives the 16 IV bytes that Verschluesseln wrote
                // first.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
            }
        }
    }
}
