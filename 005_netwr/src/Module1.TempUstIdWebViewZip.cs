/*
 * Exposes managed helpers to native callers. Each method turns zero-terminated byte strings into
 * managed strings, forwards them to velrolor routines for temporary directories, UStID checks, a
 * web view form, ZIP archives and XML documents, and copies results back into caller buffers or
 * NativeText outputs. Web views and XML documents are kept in velrolor.HandleTable, and archives
 * sit behind ZipArchive handles. A caller creates one, passes the returned int to later calls, and
 * ends with the matching Close, Free or Release method.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// szDir must hold at least 260 bytes, the size passed to netstrcpy_s.
    /// </summary>
    internal static unsafe void CreateTmpDir(sbyte* szDir)
    {
        string dir = velrolor.Temp.Temp.GetTmpDir();
        netstrcpy_s(szDir, 260u, dir);
    }

    /// <summary>
    /// szDirName is passed to GetTmpDir as the directory name, and szDir receives the resulting
    /// path in up to 260 bytes.
    /// </summary>
    internal static unsafe void CreateNamedTmpDir(sbyte* szDir, sbyte* szDirName)
    {
        string dir = velrolor.Temp.Temp.GetTmpDir(new string(szDirName));
        netstrcpy_s(szDir, 260u, dir);
    }

    internal static unsafe void DeleteTmpFile(sbyte* szFile)
    {
        velrolor.Temp.Temp.DeleteFile(new string(szFile));
    }

    internal static unsafe void DeleteTmpDir(sbyte* szDir)
    {
        velrolor.Temp.Temp.DeleteDir(new string(szDir));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckUstIdOffline(sbyte* szIdnr)
    {
        return velrolor.UStID.UStIDoffline.IsUStID(new string(szIdnr), true);
    }

    /// <summary>
    /// Chooses Land.Schweiz when bSchweiz is set, otherwise Land.Deutschland, and passes every
    /// pointer argument on as a managed string. All outputs are written whether or not the check
    /// reports valid. Texts go through MarshalString, each Erg value is cast to one signed byte,
    /// the error code is copied, and Datum is stored as an OLE Automation date double.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckUstIdOnline([MarshalAs(UnmanagedType.U1)] bool bSchweiz, sbyte* sEigeneUStID, sbyte* sUStID, sbyte* sName, sbyte* sStrasse, sbyte* sPLZ, sbyte* sOrt, NativeText* pdsResult, NativeText* pdsUrl, NativeText* pdsXml, [MarshalAs(UnmanagedType.U1)] bool bUseProxy, sbyte* sProxyAddress, sbyte* sProxyPort, sbyte* sProxyUser, sbyte* sProxyPasswort, sbyte* sProxyDomain, sbyte* cErgName, sbyte* cErgStrasse, sbyte* cErgPlz, sbyte* cErgOrt, int* lErrorCode, NativeText* pdsGueltigAb, NativeText* pdsGueltigBis, double* pdt)
    {
        velrolor.UstidOnline.Land land = bSchweiz ? velrolor.UstidOnline.Land.Schweiz : velrolor.UstidOnline.Land.Deutschland;
        velrolor.UstidOnline.CheckUstIDOnline check = new velrolor.UstidOnline.CheckUstIDOnline();
        bool valid = check.CheckUStIDOnline(land, new string(sEigeneUStID), new string(sUStID), new string(sName), new string(sStrasse), new string(sPLZ), new string(sOrt), bUseProxy, new string(sProxyAddress), new string(sProxyPort), new string(sProxyUser), new string(sProxyPasswort), new string(sProxyDomain));
        MarshalString(check.Fehler, pdsResult);
        MarshalString(check.Url, pdsUrl);
        MarshalString(check.Xml, pdsXml);
        *cErgName = (sbyte)check.ErgName;
        *cErgStrasse = (sbyte)check.ErgStrasse;
        *cErgPlz = (sbyte)check.ErgPlz;
        *cErgOrt = (sbyte)check.ErgOrt;
        *lErrorCode = check.ErrorCode;
        MarshalString(check.GültigAb, pdsGueltigAb);
        MarshalString(check.GültigBis, pdsGueltigBis);
        *pdt = check.Datum.ToOADate();
        return valid;
    }

    /// <summary>
    /// Registers a new WebViewForm in HandleTable and returns its handle. The other web view
    /// methods look the form up by that handle and cast it, so a handle to another kind of object
    /// throws InvalidCastException.
    /// </summary>
    internal static int CreateWebViewEnv()
    {
        return velrolor.HandleTable.AddEnv(new velrolor.WebViewForm());
    }

    /// <summary>
    /// Closes the form before removing its entry; ReleaseEnv2 removes an entry without closing
    /// anything.
    /// </summary>
    internal static void CloseWebView(int env)
    {
        ((velrolor.WebViewForm)velrolor.HandleTable.GetEnv(env)).Close();
        velrolor.HandleTable.DelEnv(env);
    }

    internal static void ReleaseEnv2(int env)
    {
        velrolor.HandleTable.DelEnv(env);
    }

    internal static void ResizeWebView(int env, int cx, int cy)
    {
        ((velrolor.WebViewForm)velrolor.HandleTable.GetEnv(env)).OnSize(cx, cy);
    }

    internal static void RefreshWebView(int env)
    {
        ((velrolor.WebViewForm)velrolor.HandleTable.GetEnv(env)).Refresh();
    }

    internal static void ShowWebView(int env)
    {
        ((velrolor.WebViewForm)velrolor.HandleTable.GetEnv(env)).Show();
    }

    internal static unsafe void SetWebViewSource(int env, sbyte* szTarget)
    {
        ((velrolor.WebViewForm)velrolor.HandleTable.GetEnv(env)).Source = new string(szTarget);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MergeConfig(sbyte* szZiel, sbyte* szQuelle)
    {
        // Passes the target szZiel first and the source szQuelle second, and returns
        // XmlConfigMerge's result.
        return velrolor.XmlConfigMerge.MergeConfig(new string(szZiel), new string(szQuelle));
    }

    /// <summary>
    /// The archive methods below pass the int handle straight to ZipArchive, and FreeArchiv ends
    /// the use of that handle.
    /// </summary>
    internal static int CreateArchiv()
    {
        return velrolor.Zip.ZipArchive.CreateArchive();
    }

    internal static unsafe int OpenArchiv(sbyte* szFile, [MarshalAs(UnmanagedType.U1)] bool bSilent)
    {
        return velrolor.Zip.ZipArchive.OpenArchive(new string(szFile), bSilent);
    }

    internal static void SetSilent(int env)
    {
        velrolor.Zip.ZipArchive.SetSilent(env);
    }

    internal static void SetCompressionLevel(int env, int iCompression)
    {
        velrolor.Zip.ZipArchive.SetCompressionLevel(env, iCompression);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Packen(int env, sbyte* file)
    {
        return velrolor.Zip.ZipArchive.Packen(env, new string(file));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EntpackeDatei(int env, sbyte* szDatei, sbyte* szPfad)
    {
        return velrolor.Zip.ZipArchive.EntpackeDatei(env, new string(szDatei), new string(szPfad));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EntpackenInVerz(int env)
    {
        return velrolor.Zip.ZipArchive.Entpacken(env);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool Entpacken(int env, sbyte* path)
    {
        return velrolor.Zip.ZipArchive.Entpacken(env, new string(path));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TemporaerEntpacken(int env, sbyte* szDir)
    {
        // A null directory means unpacking produced no path. szDir is then left unchanged;
        // otherwise it receives up to 260 bytes.
        string dir = velrolor.Zip.ZipArchive.TemporaerEntpacken(env);
        if (dir == null)
        {
            return false;
        }
        netstrcpy_s(szDir, 260u, dir);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AddFile(int env, sbyte* file)
    {
        return velrolor.Zip.ZipArchive.AddFile(env, new string(file));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AddDirectory(int env, sbyte* dir)
    {
        return velrolor.Zip.ZipArchive.AddDirectory(env, new string(dir));
    }

    internal static int GetEntrieCount(int env)
    {
        return velrolor.Zip.ZipArchive.GetEntrieCount(env);
    }

    /// <summary>
    /// Copies at most anz names, clamped to the archive's entry count: with 10 caller slots and 3
    /// entries, 3 names are copied. Each entries[i] buffer must be bufferlen bytes.
    /// </summary>
    internal static unsafe void GetEntrieNames(int env, sbyte** entries, int anz, int bufferlen)
    {
        int count = velrolor.Zip.ZipArchive.GetEntrieCount(env);
        if (count < anz)
        {
            anz = count;
        }
        string[] names = velrolor.Zip.ZipArchive.GetEntrieNames(env);
        for (int i = 0; i < anz; i++)
        {
            netstrcpy_s(entries[i], (uint)bufferlen, names[i]);
        }
    }

    internal static void FreeArchiv(int env)
    {
        velrolor.Zip.ZipArchive.FreeArchive(env);
    }

    /// <summary>
    /// Stores the XML document built from pXml in HandleTable. ExtractXmlValue evaluates an XPath
    /// against it and writes the result to pErsatz, and ReleaseXmlDoc removes it.
    /// </summary>
    internal static unsafe int CreateXmlDocEnv(sbyte* pXml)
    {
        return velrolor.HandleTable.AddEnv(velrolor.Zm.ErrorHandling.CreateXmlDoc(new string(pXml)));
    }

    internal static unsafe void ExtractXmlValue(int env, sbyte* xpath, NativeText* pErsatz)
    {
        MarshalString(velrolor.Zm.ErrorHandling.Extract(velrolor.HandleTable.GetEnv(env), new string(xpath)), pErsatz);
    }

    internal static void ReleaseXmlDoc(int env)
    {
        velrolor.HandleTable.DelEnv(env);
    }
}
