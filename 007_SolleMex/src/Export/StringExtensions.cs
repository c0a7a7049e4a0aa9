/*
 * Left keeps at most maxLength leading characters, using the absolute value of a negative limit
 * and returning null or empty input unchanged; Right keeps the last length characters, treating
 * null as empty.
 */
namespace SolleMex.Export
{
    using System;

    public static class StringExtensions
    {
        public static string Left(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            maxLength = Math.Abs(maxLength);
            if (value.Length > maxLength)
            {
                return value.Substring(0, maxLength);
            }
            return value;
        }
        public static string Right(this string str, int length)
        {
            str = str ?? string.Empty;
            return (str.Length < length) ? str : str.Substring(str.Length - length, length);
        }
    }
}
