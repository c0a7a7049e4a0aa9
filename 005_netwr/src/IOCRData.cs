/*
 * Connects an OCR receipt module to a native booking dialog. BelegeOCRInterface is created with
 * the dialog handle and a default tax value, and reads its PDF filter option from the application
 * config. When a document is finished, the OCR results are forwarded in one call to
 * Module1.FinishDocument together with that handle. Static helpers copy managed strings into
 * native address and bank structs through bridge memory. Static helpers also write mail and TLS
 * settings to the trace output, replacing passwords with a placeholder. Most of the remaining
 * callbacks are virtual hooks that do nothing or return their input or true.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

using pelsaria.Belege.skaocr;
using pelsaria.Belege.skaocr.XML;

/**
	# managed DLL
*/

/**
	Settings fuers OCR-Modul
*/
public class OcrSettings : ISettings
{
}

/// <summary>
/// Holds the native dialog handle for the object's lifetime; every FinishDocument call passes it
/// back to native code.
/// </summary>
public class BelegeOCRInterface : IOCRInterface
{
    private decimal defaultSteuersatz;
    private bool forceOCR;
    private bool pdfOcrFilter;
    public Einstellungen geinstellungen = null;
    private unsafe HWND__* m_hBucDlg;
    public ISettings settings = null;

    public unsafe BelegeOCRInterface(HWND__* hBucDlg, decimal defaultSteuersatz)
    {
        this.m_hBucDlg = hBucDlg;
        this.settings = null;
        this.defaultSteuersatz = defaultSteuersatz;

        // look for Settings
        string strVal = ConfigurationManager.AppSettings["skaocr.pdfocrfilter"];
        if (!string.IsNullOrEmpty(strVal))
        {
            bool bVal = false;
            if (bool.TryParse(strVal, out bVal))
            {
                this.PdfOcrFilter = bVal;
            }
        }
        else
        {
            this.PdfOcrFilter = true;
        }
        // Set through the virtual Settings property, so a subclass override of that property also
        // sees this assignment.
        this.Settings = new OcrSettings();
    }

    public decimal DefaultSteuersatz
    {
        get { return defaultSteuersatz; }
        set { this.defaultSteuersatz = value; }
    }

    public virtual bool ForceOCR
    {
        // U1 marshals the bool as a single byte for native callers.
        [return: MarshalAs(UnmanagedType.U1)]
        get { return this.forceOCR; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { this.forceOCR = value; }
    }

    public virtual bool PdfOcrFilter
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return this.pdfOcrFilter; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { this.pdfOcrFilter = value; }
    }

    public virtual unsafe void OnFinishedDocument(BelegType type, Word[] words,
        string path, string xml, IOCRData ocrdata)
    {
        // Each OCR field is passed positionally, so the argument order must match FinishDocument's
        // parameter order exactly.
        Module1.FinishDocument(words, this.m_hBucDlg, type,
            ocrdata.Belegdatum, ocrdata.Gesamtbetrag, ocrdata.Waehrung,
            ocrdata.MWSt, ocrdata.UStIds, ocrdata.Knrs, ocrdata.Blzs,
            ocrdata.Ibans, ocrdata.Belegnr, ocrdata.DMS, ocrdata.Butext,
            ocrdata.Plzs, ocrdata.Adressen, ocrdata.Ucis, ocrdata.E2eids,
            ocrdata.SepaMandate, ocrdata.Nettobetrag, ocrdata.Steuerbetrag);
    }

    public virtual void OnImageCollectionErrorText(List<string> errortext)
    {
    }

    public virtual void OnLeaveDocument()
    {
    }

    private static unsafe sbyte* CopyToNative(string value)
    {
        // One extra slot is reserved for the terminating zero. For example, "Bonn" needs 5 units
        // from AllocBridgeMemory.
        int number = value.Length + 1;
        sbyte* ptr = (sbyte*)Module1.AllocBridgeMemory((uint)number);
        Module1.netstrcpy_s(ptr, (uint)number, value);
        return ptr;
    }

    public static unsafe void SetCOCRAdress(OCR.COCRAdress* adress, OCRAdress ocradress)
    {
        // The struct is treated as an array of string pointers, in the order name, postfach,
        // strasse, hausnummer, plz, ort, land, tel, fax, email, homepage. A null managed field
        // leaves its slot untouched.
        sbyte** fields = (sbyte**)adress;
        if (ocradress.name != null)
            fields[0] = CopyToNative(ocradress.name);
        if (ocradress.postfach != null)
            fields[1] = CopyToNative(ocradress.postfach);
        if (ocradress.strasse != null)
            fields[2] = CopyToNative(ocradress.strasse);
        if (ocradress.hausnummer != null)
            fields[3] = CopyToNative(ocradress.hausnummer);
        if (ocradress.plz != null)
            fields[4] = CopyToNative(ocradress.plz);
        if (ocradress.ort != null)
            fields[5] = CopyToNative(ocradress.ort);
        if (ocradress.land != null)
            fields[6] = CopyToNative(ocradress.land);
        if (ocradress.tel != null)
            fields[7] = CopyToNative(ocradress.tel);
        if (ocradress.fax != null)
            fields[8] = CopyToNative(ocradress.fax);
        if (ocradress.email != null)
            fields[9] = CopyToNative(ocradress.email);
        if (ocradress.homepage != null)
            fields[10] = CopyToNative(ocradress.homepage);
    }

    public static unsafe void SetCOCRBank(OCR.COCRBank* bank, OCRBank ocrbank)
    {
        // A null bank leaves the whole struct unchanged. Otherwise Knr, Blz, IBAN and BIC fill
        // pointer slots 0 to 3.
        if (ocrbank != null)
        {
            sbyte** fields = (sbyte**)bank;
            if (ocrbank.Knr != null)
                fields[0] = CopyToNative(ocrbank.Knr);
            if (ocrbank.Blz != null)
                fields[1] = CopyToNative(ocrbank.Blz);
            if (ocrbank.IBAN != null)
                fields[2] = CopyToNative(ocrbank.IBAN);
            if (ocrbank.BIC != null)
                fields[3] = CopyToNative(ocrbank.BIC);
        }
    }

    private void SetField(pelsaria.Belege.skaocr.Spezialcontrols.CtlTextBox txt,
        string value, string user_value)
    {
        // A user-entered value wins over the OCR value, and an empty string is used when both are
        // null. The checkbox reflects only whether OCR supplied a value, e.g. user "X" with OCR
        // null shows "X" unchecked.
        string tttext = ((user_value != null) ? user_value : ((value != null) ? value : string.Empty));
        txt.Text = tttext;
        txt.SetChecked(value != null);
    }

    public virtual string GetDebitorString(string name)
    {
        return name;
    }

    public virtual string GetKreditorString(string name)
    {
        return name;
    }

    public virtual void OnBankverbindung(List<pelsaria.Belege.skaocr.OCRBank> banken)
    {
    }

    public virtual void OnEditBankverbindung(List<pelsaria.Belege.skaocr.OCRBank> banken)
    {
    }

    public virtual void OnPostFinishedDocument(BelegType type, Word[] words, string path, string xml, IOCRData ocrdata)
    {
    }

    public virtual void OnNewBankverbindung(OCRBank ocrbank, [MarshalAs(UnmanagedType.U1)] bool bankaufloesung)
    {
    }

    public virtual void OnNewBelegnr(ref string tib)
    {
    }

    /// <summary>
    /// Returning true lets the folder open; a subclass can return false to stop it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool OnOpenDocumentFolder(string destpath)
    {
        return true;
    }

    public virtual void OnClosing()
    {
    }

    public static void TraceMailSettingsOutlook(pelsaria.MailHelper.Einstellungen.CEinstellungenOutlook outlook)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("Mail-Outlook={");
        sb.AppendFormat("User={{{0}}}", outlook.login.user);
        // Only whether a password exists is traced, never its text.
        string pwd = string.IsNullOrEmpty(outlook.login.pwd) ? "<empty>" : "<set>";
        sb.AppendFormat("Pwd={{{0}}}", pwd);
        sb.AppendFormat("Login={{{0}}}", outlook.login.login);
        sb.AppendFormat("Folder={{{0}}}", outlook.folder);
        sb.Append("}");
        Trace.WriteLine(sb.ToString());
    }

    public static void TraceMailSettingsSmtpPop3(
        pelsaria.MailHelper.Einstellungen.CEinstellungenPOP3 pop3,
        pelsaria.MailHelper.Einstellungen.CEinstellungenSMTP smtp)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("Mail-SMTP/POP={");
        sb.Append("POP3={");
        sb.AppendFormat("Host={{{0}}} ", pop3.connect.host);
        sb.AppendFormat("Port={{{0}}} ", pop3.connect.port);
        // The stored option number is cast to the MailKit enum so its name, not the number,
        // appears in the trace.
        sb.AppendFormat("SecureSocketOptions={{{0}}} ", ((MailKit.Security.SecureSocketOptions)pop3.connect.secureSocketOptions).ToString());
        sb.AppendFormat("Use OAuth={{{0}}}", pop3.connect.useOAuth);
        sb.AppendFormat("OAuth Interactive={{{0}}}", pop3.connect.interactiveOAuth);
        sb.AppendFormat("Login={{{0}}} ", pop3.login.login);
        sb.AppendFormat("User={{{0}}} ", pop3.login.user);
        string pwd = string.IsNullOrEmpty(pop3.login.pwd) ? "<empty>" : "<set>";
        sb.AppendFormat("Pwd={{{0}}}", pwd);
        sb.Append("}");
        sb.Append("}");
        Trace.WriteLine(sb);
    }

    public static void TraceMailSettingsMapi()
    {
        Trace.WriteLine("Mail-MAPI={<system-default>}");
    }

    public static void TraceSslSettings()
    {
        pelsaria.TlsHelper.TlsHelper.TraceTlsSettings();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool OnOpenDocument(string datei)
    {
        return true;
    }

    /// <summary>
    /// The booking dialog takes split lines for either receipt type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool IsReadyForSplit([MarshalAs(UnmanagedType.U1)] bool bER)
    {
        return true;
    }

    public virtual decimal GetDefaultSteuersatz()
    {
        return this.defaultSteuersatz;
    }

    public virtual string NLSTranslate(string Begriff)
    {
        return Begriff;
    }

    public virtual ISettings Settings
    {
        get { return this.settings; }
        set { this.settings = value; }
    }
}
