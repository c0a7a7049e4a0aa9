using System.Runtime.InteropServices;

namespace OCR
{
    /// <summary>
    /// A recognised address for the host: eleven zero-terminated strings the bridge allocates
    /// (AllocBridgeMemory) and frees (FreeBridgeMemory); null where nothing was found.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct COCRAdress
    {
        public sbyte* name;
        public sbyte* postfach;
        public sbyte* strasse;
        public sbyte* hausnummer;
        public sbyte* plz;
        public sbyte* ort;
        public sbyte* land;
        public sbyte* tel;
        public sbyte* fax;
        public sbyte* email;
        public sbyte* homepage;
    }

    /// <summary>A recognised bank account for the host: four strings as in COCRAdress.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct COCRBank
    {
        public sbyte* Knr;
        public sbyte* Blz;
        public sbyte* IBAN;
        public sbyte* BIC;
    }

    /// <summary>
    /// A list of strings for the host: the count at 0 and the first item at 4. Each item is a
    /// GlobalAlloc block: the link to the next item, then the zero-terminated text.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct StringList
    {
        [FieldOffset(0)] public int count;
        [FieldOffset(4)] public sbyte* head;
    }

    /// <summary>
    /// What the host passes to OCR_CreateDialog: its booking dialog, the receipt to open (empty for
    /// none), the receipt type (0 incoming, 1 outgoing invoice) and the message the booking dialog
    /// takes the recognised fields with (OCR_FreeDocument releases them).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct OCRParams
    {
        public HWND__* hBucDlg;
        public sbyte* szDatei;
        public int belegType;
        public uint uMsgFinished;
    }

    /// <summary>
    /// The recognised fields of one receipt for the host's booking dialog (a GlobalAlloc block, the
    /// message's lParam): type, date (OLE date, 0 for none), amounts and tax rate as CY (int64 in
    /// 1/10000), texts, the DMS flag, the lists and the first address and bank account.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct COCRData
    {
        public int belegType;
        public double belegdatum;
        public long gesamtbetrag;
        public long nettobetrag;
        public long steuerbetrag;
        public long mwst;
        public fixed sbyte waehrung[4];
        public fixed sbyte belegnr[41];
        public fixed sbyte butext[61];
        public byte dms;
        public StringList ustIds;
        public StringList knrs;
        public StringList blzs;
        public StringList ibans;
        public StringList plzs;
        public StringList ucis;
        public StringList e2eids;
        public StringList sepaMandate;
        public COCRAdress adresse;
        public COCRBank bank;
    }
}
