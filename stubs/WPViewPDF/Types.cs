// Stand-in for the commercial WPViewPDF .NET viewer library: the types that 003_pelsaria
// (skaproc) and 011_pelsariaPDF use, written from their calls. See PDFViewer.cs.
using System;

namespace PDFViewerLib
{
    // The callers only name this namespace in a using.
    internal static class NamespaceMarker
    {
    }
}

namespace WPViewPDF
{
    /// <summary>
    /// Raised by the viewer; ID 104 asks the host to update its toolbar.
    /// </summary>
    public delegate void ViewerMessageEvent(object Sender, ref int ID, int param);

    /// <summary>
    /// Named command numbers. 501 and 590 to 592 are the numbers 011 sends raw for the same
    /// commands; the others are only ever named by the callers, so their numbers are this
    /// stand-in's own (chosen clear of every raw number the callers send).
    /// </summary>
    public enum CommandMessages
    {
        COMPDF_SAVE_AS = 501,
        COMPDF_ATTACHMENT_GETCOUNT = 590,
        COMPDF_ATTACHMENT_GETNAME = 591,
        COMPDF_ATTACHMENT_GET_MEM = 592,
        COMPDF_GetPageRotation = 700,
        COMPDF_GETPAGEX = 701,
        COMPDF_GETPAGEY = 702,
        COMPDF_SETPRINTER_IMAGEX = 710,
        COMPDF_SETPRINTER_IMAGEY = 711,
        COMPDF_SET_PRINTER_PAGE_NO = 712,
        COMPDF_PRINT_HDC = 713,
        COMPDF_MERGE_HBITMAP_UNDERLAY = 720,
        COMPDF_MERGE_HBITMAP_OVERLAY = 721,
        COMPDF_SETIMAGDECODER = 730,
    }

    public enum BitmapFormat
    {
        BITMAP_PNG24_MEM = 1,
    }

    public enum AddDrawObjectMode
    {
        addReplaceExisting = 0,
    }

    [Flags]
    public enum eViewControls
    {
        viewControlsNone = 0,
    }

    [Flags]
    public enum eViewOptions
    {
    }

    /// <summary>
    /// One drawing object. Positions are in points at zoom 100 and rotation 0, from the upper
    /// left corner of the page, or from the lower left one with CreateOptions bit 0x10000.
    /// Colours are COLORREF (0x00BBGGRR), FontSize is in 1/100 pt, PenWidth in 1/1000 pt
    /// (0 = 1 pt), Alpha the brush opacity in percent (0 = opaque), Angle in degrees.
    /// grtyp: 1 rectangle, 2 circle, 3 ellipse, 100 text; ObjectOptions: 4 centred, 16 fill
    /// with ColorBrush, 2048 right-aligned text.
    /// </summary>
    public struct TPDFDrawObjectRec
    {
        public int grtyp;
        public int PageNo;
        public int x;
        public int y;
        public int w;
        public int h;
        public int CreateOptions;
        public int ObjectOptions;
        public int ColorBrush;
        public uint ColorPen;
        public uint ColorText;
        public int Alpha;
        public int PenWidth;
        public int FontSize;
        public int Angle;
    }

    /// <summary>
    /// The viewer's extended functions.
    /// </summary>
    public class PDFViewerPlus
    {
        private readonly PDFViewer viewer;

        internal PDFViewerPlus(PDFViewer viewer)
        {
            this.viewer = viewer;
        }

        /// <summary>
        /// Writes the document with its drawing objects; false when there is no document or
        /// the file can't be written.
        /// </summary>
        public bool SaveToFile(string filename)
        {
            return viewer.Document.SaveTo(filename);
        }
    }
}
