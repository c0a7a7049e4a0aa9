/*
 * Maps the integer encoding ids that ExternTable saves as attribute text to System.Text.Encoding
 * instances, so an id can be stored and parsed back.
 */
using System.Text;

namespace zendador
{
    public class Encodings
    {
        public const int Default = 0;
        public const int UTF7 = 1;
        public const int UTF8 = 2;
        public const int UTF32 = 3;
        public const int ASCII = 4;
        public const int Unicode = 5; // UTF-16-Little Endian
        public const int BigEndianUnicode = 6; // UTF-16-big Endian

        public static Encoding GetEncoding(int encoding_id)
        {
            switch (encoding_id)
            {
                case UTF7:
                    return Encoding.UTF7;
                case UTF8:
                    return Encoding.UTF8;
                case UTF32:
                    return Encoding.UTF32;
                case ASCII:
                    return Encoding.ASCII;
                case Unicode:
                    return Encoding.Unicode;
                case BigEndianUnicode:
                    return Encoding.BigEndianUnicode;
                // Default (0) and any id outside 1 to 6, negative ones included, fall back to the
                // platform default encoding.
                default:
                    return Encoding.Default;
            }
        }
    }
}
