/*
 * Checks VAT identification numbers offline, without any network call. TrimUStID first strips
 * spaces. The first two characters are then looked up in the static infos table, which pairs each
 * country code with a regular expression. On request, the rest of the number is matched against
 * that expression. Nothing is changed after the static table is built, so the methods share only
 * read-only data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace velrolor.UStID
{
    public static class UStIDoffline
    {

        /// <summary>
        /// Only the plain space character counts, so tabs, dots or hyphens stay in the number and
        /// will later fail the pattern check.
        /// </summary>
        internal static bool IsTrimChar(char c)
        {
            if (c == ' ')
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes every space anywhere in the string, not just at the ends, for example "DE 123
        /// 456 789" becomes "DE123456789"; null or empty input yields an empty string rather than
        /// null.
        /// </summary>
        public static string TrimUStID(string ustid)
        {
            StringBuilder trimmedUStID = new StringBuilder();

            if (!string.IsNullOrEmpty(ustid))
            {
                for (int i = 0; i != ustid.Length; i++)
                {
                    if (!IsTrimChar(ustid[i]))
                        trimmedUStID.Append(ustid[i]);
                }
            }
            return trimmedUStID.ToString();
        }
        /// <summary>
        /// Takes at most two characters, so "D" gives "D" and an empty string gives an empty string
        /// instead of throwing.
        /// </summary>
        internal static string GetCountryCode(string ustid)
        {
            return ustid.Substring(0, Math.Min(2, ustid.Length));
        }
        /// <summary>
        /// Throws for strings shorter than two characters; IsUStID calls it only after a table
        /// lookup succeeded, which needs a full two-letter code.
        /// </summary>
        internal static string GetAdditionalChars(string ustid)
        {
            return ustid.Substring(2);
        }
        public static bool IsUStID(string ustid, bool checkAdditionalChars)
        {
            ustid = TrimUStID(ustid);

            string countryCode = GetCountryCode(ustid);
            // The comparison is exact and case-sensitive, so a lowercase "de123456789" finds no
            // entry and the method returns false; an empty or one-character input also falls
            // through here.
            var ustidInfo = infos.Find(x => x.CountryCode == countryCode);

            if (ustidInfo == null)
                return false;

            // Without the pattern check, any string starting with a listed code passes, for
            // example "DEXYZ" returns true.
            if (!checkAdditionalChars)
                return true;

            // Reached only if a table entry has no pattern; every entry built below sets one.
            if (ustidInfo.AdditonalChars == null)
                throw new InvalidOperationException("Für dieses Land ist keine Prüfregel hinterlegt.");

            string extrachecks = GetAdditionalChars(ustid);
            // Every pattern is anchored with ^ and $, so a match means the whole remainder
            // conforms: "DE123456789" leaves "123456789", which matches ^\d{9}$ and gives true,
            // while "DE12345678" gives false.
            var matches = ustidInfo.AdditonalChars.Matches(extrachecks);
            return matches.Count > 0;
        }

        /// <summary>
        /// One table row: a two-letter prefix and the pattern that the characters after it must
        /// match.
        /// </summary>
        internal class UstidInfo
        {
            public string CountryCode { get; set; }
            public Regex AdditonalChars { get; set; }
        }

        /// <summary>
        /// Each country code appears once; Find returns the first match, so a duplicated code would
        /// hide every later entry. Some patterns use \w, which also accepts digits and underscores,
        /// and the SE entry requires the number to end in 01.
        /// </summary>
        internal static List<UstidInfo> infos = new List<UstidInfo> {
            new UstidInfo () {
                CountryCode = "BE",
                AdditonalChars = new Regex("^\\d{10}$")
            },
            new UstidInfo () {
                CountryCode = "BG",
                AdditonalChars = new Regex("^(\\d{9}|\\d{10})$")
            },
            new UstidInfo () {
                CountryCode = "DK",
                AdditonalChars = new Regex("^\\d{8}$")
            },
            new UstidInfo () {
                CountryCode = "DE",
                AdditonalChars = new Regex("^\\d{9}$")
            },
            new UstidInfo () {
                CountryCode = "EE",
                AdditonalChars = new Regex("^\\d{9}$")
            },
            new UstidInfo () {
                CountryCode = "FI",
                AdditonalChars = new Regex("^\\d{8}$")
            },
            new UstidInfo () {
                CountryCode = "FR",
                AdditonalChars = new Regex("^\\w{2}\\d{9}$")
            },
            new UstidInfo () {
                CountryCode = "EL",
                AdditonalChars = new Regex("^\\d{9}$")
            },
            new UstidInfo () {
                CountryCode = "IE",
                AdditonalChars = new Regex("^((\\d\\w\\d{5}[A-Za-z])|(\\d{7}[A-Wa-w][A-Ia-i]))$")
            },
            new UstidInfo () {
                CountryCode = "IT",
                AdditonalChars = new Regex("^\\d{11}$")
            },
            new UstidInfo () {
                CountryCode = "HR",
                AdditonalChars = new Regex("^\\d{11}$")
            },
            new UstidInfo () {
                CountryCode = "LV",
                AdditonalChars = new Regex("^\\d{11}$")
            },
            new UstidInfo () {
                CountryCode = "LT",
                AdditonalChars = new Regex("^(\\d{9}|\\d{12})$")
            },
            new UstidInfo () {
                CountryCode = "LU",
                AdditonalChars = new Regex("^\\d{8}$")
            },
            new UstidInfo () {
                CountryCode = "MT",
                AdditonalChars = new Regex("^\\d{8}$")
            },
            new UstidInfo () {
                CountryCode = "NL",
                AdditonalChars = new Regex("^[0-9a-zA-Z+*]{10}\\d{2}$")
            },
            new UstidInfo () {
                CountryCode = "AT",
                AdditonalChars = new Regex("^U\\w{8}$")
            },
            new UstidInfo () {
                CountryCode = "PL",
                AdditonalChars = new Regex("^\\d{10}$")
            },
            new UstidInfo () {
                CountryCode = "PT",
                AdditonalChars = new Regex("^\\d{9}$")
            },
            new UstidInfo () {
                CountryCode = "RO",
                AdditonalChars = new Regex("^[1-9]\\d{0,9}$")
            },
            new UstidInfo () {
                CountryCode = "SE",
                AdditonalChars = new Regex("^\\d{10}01$")
            },
            new UstidInfo () {
                CountryCode = "SK",
                AdditonalChars = new Regex("^\\d{10}$")
            },
            new UstidInfo () {
                CountryCode = "SI",
                AdditonalChars = new Regex("^\\d{8}$")
            },
            new UstidInfo () {
                CountryCode = "ES",
                AdditonalChars = new Regex("^\\w\\d{7}\\w$")
            },
            new UstidInfo () {
                CountryCode = "CZ",
                AdditonalChars = new Regex("^\\d{8,10}$")
            },
            new UstidInfo () {
                CountryCode = "HU",
                AdditonalChars = new Regex("^\\d{8}$")
            },
            new UstidInfo () {
                CountryCode = "CY",
                AdditonalChars = new Regex("^\\w{8}[a-zA-Z]$")
            },
            new UstidInfo () {
                CountryCode = "XI",
                AdditonalChars = new Regex("^(\\d{9}|\\d{12}|GD\\d{3}|HA\\d{3})$")
            }
        };

    }
}
