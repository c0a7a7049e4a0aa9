/*
 * Extracts a named embedded file from a PDF using a WPViewPDF viewer. ExtractZugferd starts and
 * licenses a viewer and loads the file. GetZugFeRDIndex then walks the viewer's attachment list to
 * find the name, ignoring case. ExtractAttachment copies that attachment's bytes from viewer
 * memory into a MemoryStream, and ExtractXml decodes such a stream as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WPViewPDF;
namespace pelsaria.PDF
{
    public class ZugferdHelper
    {

        // -----------------------------------------------------
        // The following code functions read attachments from PDF files.
        // -----------------------------------------------------

        protected internal static int GetZugFeRDIndex(PDFViewer pdfViewer, List<string> attachments, string attchmentName)
        {
            // Get Attachment Count
            int count = pdfViewer.Command(590);

            int index = -1;
            // Collect the names of all attachments and remember the index of the requested one.
            for (int i = 0; i != count; i++)
            {
                string currentFilename = pdfViewer.CommandGetStr(591, "", i);
                attachments.Add(currentFilename);
                // The index < 0 guard keeps the first match when names repeat, so "a.xml" at 1 and
                // "A.XML" at 3 gives 1, while the loop still fills the whole list.
                if(index < 0 && string.Compare(currentFilename, attchmentName, true) == 0)
                {
                    index = i;
                }
            }
            // Returns -1 when no attachment has the name, including when the count is zero and the
            // loop never runs.
            return index;
        }

        protected internal static MemoryStream ExtractAttachment(PDFViewer pdfViewer, int index)
        {
            // A negative index short-circuits, so the viewer is never queried for it, and a result
            // of zero or less gives null.
            if (index >= 0 && pdfViewer.Command(592, index) > 0)
            {
                // The stream wraps whatever GetMemory returns after the successful command.
                return new MemoryStream(pdfViewer.GetMemory());
            }
            return null;
        }

        // convert an attachment stream to its XML text
        protected internal static string ExtractXml(MemoryStream memory)
        {
            return Encoding.UTF8.GetString(memory.ToArray());
        }

        public static bool ExtractZugferd(string pdfPath, string xmlFileName, out MemoryStream memory)
        {
            memory = null;

            try
            {
                // start a viewer and open the file
                PDFViewer pdfViewer = new WPViewPDF.PDFViewer();
                pdfViewer.ViewerStart(PdfForm.ViewerStartOptions.LicenseName, PdfForm.ViewerStartOptions.LicenseKey,
                    PdfForm.ViewerStartOptions.LicenseCode);
                // If loading fails, the method goes straight to returning false.
                if (pdfViewer.LoadFromFileAsCopy(pdfPath))
                {
                    List<string> attachments = new List<string>();

                    int index = GetZugFeRDIndex(pdfViewer, attachments, xmlFileName);
                    if (index >= 0)
                    {
                        memory = ExtractAttachment(pdfViewer, index);
                        if (memory != null)
                        {
                            string text = Encoding.UTF8.GetString(memory.ToArray());
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception)
            {
            }
            // Any exception ends here, so callers only ever see false, never the error.
            return false;
        }
    }
}
