namespace pelsaria.CAMT
{
    /// <summary>
    /// A bank account as a camt message names it: IBAN or other id, and the servicing bank.
    /// Knr and Blz are the domestic account number and bank code, read from the message or,
    /// for Austrian and German IBANs, taken from the IBAN.
    /// </summary>
    public struct Acct
    {
        public string Iban;

        public string Knr;

        public string Blz;

        public string Bic;

        public string BankName;

        public Acct(string iban, string othrId, string bic, string blz, string bankName)
        {
            this.Iban = iban ?? string.Empty;
            this.Knr = othrId ?? string.Empty;
            this.Bic = bic ?? string.Empty;
            this.Blz = blz ?? string.Empty;
            this.BankName = bankName ?? string.Empty;

            // AT: 5-digit bank code and 11-digit account number, DE: 8 and 10 digits.
            int blzLen = this.Iban.StartsWith("AT") && this.Iban.Length == 20 ? 5 : this.Iban.StartsWith("DE") && this.Iban.Length == 22 ? 8 : 0;
            if (blzLen > 0)
            {
                if (this.Blz.Length == 0)
                    this.Blz = this.Iban.Substring(4, blzLen);
                if (this.Knr.Length == 0)
                    this.Knr = this.Iban.Substring(4 + blzLen).TrimStart('0');
            }
        }
    }
}
