namespace velrolor.SepaMandat
{
    public static class SepaMandat
    {
        /// <summary>
        /// The SEPA (EPC) Latin character set: letters a-z and A-Z, digits and / - ? : ( ) . , ' +
        /// and space.
        /// </summary>
        private const string sSepaZeichen = "/-?:().,'+ ";

        /// <summary>
        /// True when every character belongs to the SEPA character set; an empty text is valid.
        /// </summary>
        public static bool IsValidChars(string text)
        {
            foreach (char c in text)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                    continue;
                if (sSepaZeichen.IndexOf(c) < 0)
                    return false;
            }
            return true;
        }
    }
}
