/*
 * Imports CAMT data from a file or an XML string and hands the transfers to a NotifyUeberweisung
 * callback. ImportFile first treats the file as a ZIP archive, unpacks it into a temporary
 * directory and imports each .xml entry through ImportSingleFile. If opening or unpacking throws,
 * it falls back to importing the file itself when it has an .xml extension. ImportText wraps
 * ImportSingleText for in-memory XML. Failures are reported through the ref meldung string and a
 * false result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using velrolor.Zip;
using velrolor.Temp;
using System.IO;
using pelsaria.CAMT;

namespace Camt
{
    [SuppressMessage("Microsoft.Design", "CA1014:MarkAssembliesWithClsCompliant", Justification = "This code will never be called from managed code")]
    internal class Importer
    {
        /// <summary>
        /// Message prefix; ImportFile appends the missing file name.
        /// </summary>
        private string FILE_NOT_FOUND = "Die Datei existiert nicht: ";

        private string CAMT_WRONG_FILE_TYPE = "Es können nur XML- oder ZIP-Dateien eingelesen werden!";
        private string xmlExt = ".xml";

        /// <summary>
        /// Der Dateiinhalt wird eingelesen.
        /// </summary>
        /// <param name="filename">Die Datei</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Application.ErrorHandling is respnsible for handling all unhandled exceptions")]
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ImportSingleFile(string filename, NotifyUeberweisung Insert, ref string meldung, bool noSkipCamt54)
        {
            // Returns true only when the file loads and the reader reports CAMT content. A failed
            // load or non-CAMT content returns false and leaves meldung untouched. Any exception
            // becomes the full exception text in meldung, and false is returned.
            IReader camt;
            try
            {
                camt = null;
                if (ReaderFactory.LoadFile(filename, out camt))
                {
                    if (camt.IsCAMT)
                    {
                        camt.GetUeberweisungen(Insert, filename, noSkipCamt54);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                meldung = ex.ToString();
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ImportSingleText(string xml, NotifyUeberweisung Insert, ref string meldung, ref string messageID, bool noSkipCamt54)
        {
            IReader camt;
            Exception ex = null;

            try
            {
                camt = null;
                // Follows the same flow as ImportSingleFile, but for XML text. The message ID is
                // copied out before the transfers are read, so it is set even if GetUeberweisungen
                // throws. string.Empty is passed in place of a file name.
                if (ReaderFactory.LoadXml(xml, out camt))
                {
                    if (camt.IsCAMT)
                    {
                        messageID = camt.MsgId;
                        camt.GetUeberweisungen(Insert, string.Empty, noSkipCamt54);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                ex = e;
                meldung = ex.ToString();
            }
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Application.ErrorHandling is respnsible for handling all unhandled exceptions")]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ImportFile(string filename, NotifyUeberweisung Insert, ref string meldung, bool noSkipCamt54)
        {
            string tmpDir = null;
            string[] array = null;
            string[] array2 = null;
            string text = null;
            string text2 = null;
            string item = null;
            // tmpDir stays empty until GetTmpDir runs, so the finally block deletes a directory
            // only once one has been obtained.
            tmpDir = string.Empty;
            // flag turns true as soon as one entry imports and is not reset inside the loop. One
            // good entry among failing ones therefore still yields true, while meldung may hold a
            // failed entry's error text.
            bool flag = false;
            try
            {
                if (!File.Exists(filename))
                {
                    meldung = this.FILE_NOT_FOUND + filename;
                    return false;
                }
                else
                {
                    ZipDatei zipFile = new ZipDatei(filename, true);
                    tmpDir = Temp.GetTmpDir();
                    // If unpacking returns false, nothing is imported and false is returned
                    // without any message.
                    if (zipFile.Entpacken(tmpDir))
                    {
                        text = string.Empty;
                        array = zipFile.GetEntrieNames();
                        array2 = array;
                        for (int i = 0; i < array2.Length; i++)
                        {
                            text = array2[i];
                            text2 = Path.GetExtension(text);
                            // The extension match ignores case, so a.xml and b.XML are both
                            // imported while readme.txt is skipped. Entry paths are resolved
                            // inside tmpDir.
                            if (string.Compare(text2, this.xmlExt, true) == 0)
                            {
                                item = Path.Combine(tmpDir, text);
                                if (this.ImportSingleFile(item, Insert, ref meldung, noSkipCamt54))
                                {
                                    flag = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Reached when opening, unpacking or listing the archive throws. A file with an
                // .xml extension is imported directly; anything else gets the wrong-type message.
                // In that second branch, flag keeps any value set before the exception.
                if (!(string.Compare(Path.GetExtension(filename), this.xmlExt, true) == 0))
                {
                    meldung = this.CAMT_WRONG_FILE_TYPE;
                }
                else
                {
                    flag = this.ImportSingleFile(filename, Insert, ref meldung, noSkipCamt54);
                }
            }
            finally
            {
                // Runs on every exit, so unpacked entries are removed after success, failure or
                // fallback.
                if (!string.IsNullOrEmpty(tmpDir))
                {
                    Temp.DeleteDir(tmpDir);
                }
            }
            return flag;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Application.ErrorHandling is respnsible for handling all unhandled exceptions")]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ImportText(string xml, NotifyUeberweisung Insert, ref string meldung, ref string messageID, bool noSkipCamt54)
        {
            // Exceptions that escape ImportSingleText are appended to whatever meldung already
            // holds rather than replacing it. They are also written to the trace when TraceCamt is
            // at Error level or above.
            bool result = false;
            try
            {
                result = this.ImportSingleText(xml, Insert, ref meldung, ref messageID, noSkipCamt54);
            }
            catch (Exception e)
            {
                if (EnvSettings.TraceCamt.Level >= System.Diagnostics.TraceLevel.Error)
                {
                    System.Diagnostics.Trace.WriteLine(e);
                }
                meldung = meldung + e;
            }
            return result;
        }
    }
}
