// Stand-in for the commercial WPViewPDF .NET viewer library (the PDFViewer control and its
// numbered commands), written from the calls of 003_pelsaria (skaproc) and 011_pelsariaPDF.
// It hands the work on to PdfPig (reading), PDFsharp (saving, page edits, drawing objects,
// stamps) and pdftoppm (page images); the display is a plain page image. It has no native part
// and checks no licence. A command number it does not honour answers 0, "not handled".
// Pages given to methods and drawing objects are 0-based; Page and the stamp command are 1-based.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using UglyToad.PdfPig.Content;

namespace WPViewPDF
{
    public class PDFViewer : ScrollableControl
    {
        /// <summary>
        /// The viewer's actions, as the host asks for them by name (command 583, "?name"); the id
        /// of an action is its place in this list plus one. Kind is the parameter kind the host
        /// asks for before it runs the action (3 PDF file to open, 4 PDF file to save, 13 image
        /// file, 16 drawing options for a shape, 17 drawing options for a text, 50 yes/no);
        /// flag 2 says the action takes that parameter. Actions not handled here report state 2
        /// (disabled) and do nothing.
        /// </summary>
        private static readonly (string Name, int Kind, int Flags, bool Handled)[] actions =
        {
            ("GotoFirst", 0, 0, true), ("GotoPrev", 0, 0, true), ("GotoNext", 0, 0, true), ("GotoLast", 0, 0, true),
            ("FileOpen", 3, 2, true), ("FileAppend", 3, 2, true), ("FileSaveAsPDF", 4, 2, true),
            ("ZoomToRect", 0, 0, false),
            ("SelectStd", 0, 0, true), ("SelectObjects", 0, 0, true), ("SelectText", 0, 0, false), ("SelectFillForm", 0, 0, false),
            ("DrawFieldEdit", 16, 2, true), ("DrawFieldCheck", 16, 2, true), ("DrawFieldMemo", 16, 2, true),
            ("DrawAnnotFrame", 16, 2, true), ("DrawAnnotHighlight", 16, 2, true), ("DrawAnnotFreetext", 17, 2, true),
            ("DrawAnnotSymbol", 17, 2, true), ("DrawAnnotSquiggly", 16, 2, true), ("DrawAnnotHighlightText", 16, 2, true),
            ("DrawAnnotBlackText", 17, 2, true), ("DrawTextline", 17, 2, true), ("DrawRect", 16, 2, true),
            ("DrawImage", 13, 2, true), ("DrawHighlight", 16, 2, true), ("DrawCircle", 16, 2, true),
            ("Delete", 0, 0, true), ("DocumentProps", 0, 0, false), ("PrintDialog", 0, 0, true),
            ("ApplyDrawObjects", 0, 0, true), ("ClearDrawObjects", 50, 0, true), ("FlattenAnnotations", 0, 0, false),
            ("COMMAND_ROTATE_SELECTION", 0, 0, true),
        };

        private static string dllName;

        private readonly PdfData document = new PdfData();
        private readonly Dictionary<string, string> hints = new Dictionary<string, string>();
        private byte[] memory = new byte[0];
        private int page;
        private int zoom = 100;
        private int mode;
        private string modeParam;
        private int selected = -1;
        private Point dragStart;
        private Rectangle drag;
        private int findPage = -1;
        private int findWord = -1;
        private RectangleF findBox;
        private int printImageX;
        private int printImageY;
        private int printPage;
        private Bitmap pageImage;
        private string pageImageKey;

        public event ViewerMessageEvent OnViewerMessage;

        public PDFViewer()
        {
            Plus = new PDFViewerPlus(this);
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
        }

        internal PdfData Document => document;

        public PDFViewerPlus Plus { get; }

        public bool AllowMovePages { get; set; }

        public string FileName { get; set; }

        public eViewControls ViewControls { get; set; }

        public eViewOptions ViewOptions { get; set; }

        /// <summary>
        /// The current page, 1-based.
        /// </summary>
        public int Page
        {
            get { return page + 1; }
            set { GotoPage(value - 1); }
        }

        public int PageCount => document.PageCount;

        /// <summary>
        /// Names the native library; the stand-in has none and only keeps the name.
        /// </summary>
        public static void SetDLLName(string name)
        {
            dllName = name;
        }

        /// <summary>
        /// Starts the viewer; the stand-in checks no licence.
        /// </summary>
        public void ViewerStart(string licenseName, string licenseKey, int licenseCode)
        {
        }

        public bool LoadFromFile(string filename)
        {
            if (!document.Load(filename))
            {
                return false;
            }
            FileName = filename;
            page = 0;
            selected = -1;
            findPage = -1;
            Changed();
            return true;
        }

        public bool LoadFromFileAsCopy(string filename)
        {
            return LoadFromFile(filename);
        }

        public bool DeletePage(int pageNo)
        {
            bool done = pageNo >= 0 && pageNo < PageCount && document.Edit(doc => doc.Pages.RemoveAt(pageNo));
            page = Math.Max(0, Math.Min(page, PageCount - 1));
            Changed();
            return done;
        }

        public int AddDrawObject(AddDrawObjectMode mode, string name, TPDFDrawObjectRec drawObject, string text, string options)
        {
            DrawObject o = new DrawObject { Rec = drawObject, Text = text, Font = Option(options, "Font") };
            document.Objects.Add(o);
            document.Changed();
            Changed();
            return document.Objects.Count;
        }

        /// <summary>
        /// The memory buffer that command 592 fills.
        /// </summary>
        public byte[] GetMemory()
        {
            return memory;
        }

        /// <summary>
        /// The text of a page (0-based); the format "xyhtm" gives each word with its box.
        /// </summary>
        public string GetPageTextW(int pageNo, string format)
        {
            if (string.Compare(format, "xyhtm", true) == 0)
            {
                return document.PositionedText(pageNo);
            }
            return document.GetPage(pageNo).Text;
        }

        /// <summary>
        /// Writes a page (0-based) as PNG. A width or height (of the unrotated page, 0 = keep the
        /// aspect) sets the size, else the resolution in dpi does.
        /// </summary>
        public int WriteBitmap(int pageNo, BitmapFormat format, string filename, int resolution, int width, int height, int options)
        {
            string args = "-r " + resolution;
            if (width > 0 || height > 0)
            {
                // pdftoppm too takes the size of the unrotated page
                args = string.Format("-scale-to-x {0} -scale-to-y {1}", width > 0 ? width : -1, height > 0 ? height : -1);
            }
            return document.RenderPng(pageNo, args, filename) ? 1 : 0;
        }

        /// <summary>
        /// Looks for the text from the first page, or after the last hit when findNext is set,
        /// goes to the page of the hit and marks it. Returns the page (0-based) or -1; an empty
        /// text ends the search.
        /// </summary>
        public int FindText(string text, bool highlight, bool findNext, bool ignoreCase, bool gotoPage)
        {
            if (string.IsNullOrEmpty(text) || !document.Loaded)
            {
                findPage = -1;
                findWord = -1;
                return -1;
            }
            StringComparison comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            int startPage = findNext && findPage >= 0 ? findPage : 0;
            int startWord = findNext && findPage >= 0 ? findWord + 1 : 0;
            for (int p = startPage; p < PageCount; p++)
            {
                List<Word> words = document.GetPage(p).GetWords().ToList();
                for (int w = (p == startPage ? startWord : 0); w < words.Count; w++)
                {
                    if (words[w].Text.IndexOf(text, comparison) >= 0)
                    {
                        findPage = p;
                        findWord = w;
                        var box = words[w].BoundingBox;
                        findBox = highlight ? new RectangleF((float)box.Left, (float)(document.GetPage(p).Height - box.Top), (float)box.Width, (float)box.Height) : RectangleF.Empty;
                        if (gotoPage)
                        {
                            GotoPage(p);
                        }
                        Invalidate();
                        return p;
                    }
                }
            }
            findPage = -1;
            findWord = -1;
            Invalidate();
            return -1;
        }

        /// <summary>
        /// Adds the file actions to the host's file menu and the document properties to its info
        /// menu; each item carries its action id in Tag.
        /// </summary>
        public void InitMainMenu(MenuStrip menu, EventHandler onClick, ToolStripMenuItem fileMenu, ToolStripMenuItem infoMenu)
        {
            foreach (string name in new[] { "FileOpen", "FileAppend", "FileSaveAsPDF", "PrintDialog" })
            {
                fileMenu.DropDownItems.Add(new ToolStripMenuItem(Hint(Action(name)), null, onClick) { Tag = Action(name) });
            }
            infoMenu.DropDownItems.Add(new ToolStripMenuItem(Hint(Action("DocumentProps")), null, onClick) { Tag = Action("DocumentProps") });
        }

        #region Commands

        public int Command(int id)
        {
            return Command(id, 0);
        }

        public int Command(uint id, long param)
        {
            return Command((int)id, (int)param);
        }

        /// <summary>
        /// 713 prints the page set by 712 into a device context, in the size set by 710/711
        /// (negative: pixels).
        /// </summary>
        public int Command(uint id, IntPtr param)
        {
            if (id != (uint)CommandMessages.COMPDF_PRINT_HDC || !document.Loaded)
            {
                return 0;
            }
            using (Graphics graphics = Graphics.FromHdc(param))
            using (Bitmap image = document.Render(printPage, 150))
            {
                graphics.DrawImage(image, 0, 0, Math.Abs(printImageX), Math.Abs(printImageY));
            }
            return 1;
        }

        public int Command(int id, int param)
        {
            switch (id)
            {
                case 43: // zoom in percent
                    if (param > 0)
                    {
                        zoom = param;
                        Changed();
                    }
                    return zoom;
                case 49: // zoom
                    return zoom;
                case 586: // state of an action: 1 checked, 2 disabled
                    return ActionState(param);
                case (int)CommandMessages.COMPDF_ATTACHMENT_GETCOUNT:
                    return document.Attachments().Count;
                case (int)CommandMessages.COMPDF_ATTACHMENT_GET_MEM:
                    if (param < 0 || param >= document.Attachments().Count)
                    {
                        return 0;
                    }
                    memory = document.Attachments()[param].Bytes.ToArray();
                    return memory.Length;
                case (int)CommandMessages.COMPDF_GetPageRotation:
                    return document.GetPage(param).Rotation.Value;
                case (int)CommandMessages.COMPDF_GETPAGEX:
                    return (int)Math.Round(document.GetPage(param).MediaBox.Bounds.Width);
                case (int)CommandMessages.COMPDF_GETPAGEY:
                    return (int)Math.Round(document.GetPage(param).MediaBox.Bounds.Height);
                case (int)CommandMessages.COMPDF_SETPRINTER_IMAGEX:
                    printImageX = param;
                    return 1;
                case (int)CommandMessages.COMPDF_SETPRINTER_IMAGEY:
                    printImageY = param;
                    return 1;
                case (int)CommandMessages.COMPDF_SET_PRINTER_PAGE_NO:
                    printPage = param;
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// 584 takes the localisation XML: &lt;action name="..."&gt;text&lt;/action&gt; elements.
        /// </summary>
        public int Command(int id, string text)
        {
            if (id == 584)
            {
                foreach (XElement action in XDocument.Parse(text).Descendants("action"))
                {
                    hints[(string)action.Attribute("name")] = action.Value;
                }
                return 1;
            }
            return 0;
        }

        public int Command(int id, string text, int param)
        {
            switch (id)
            {
                case 117: // go to a page (0-based)
                    GotoPage(param);
                    return 1;
                case 583: // "param" flags and "paramkind" of an action
                    if (param < 1 || param > actions.Length)
                    {
                        return 0;
                    }
                    return text == "param" ? actions[param - 1].Flags : text == "paramkind" ? actions[param - 1].Kind : 0;
            }
            return 0;
        }

        public string CommandGetStr(int id, string text, int param)
        {
            if (id == (int)CommandMessages.COMPDF_ATTACHMENT_GETNAME)
            {
                IReadOnlyList<EmbeddedFile> files = document.Attachments();
                return param >= 0 && param < files.Count ? files[param].Name : string.Empty;
            }
            if (id == 583 && param >= 1 && param <= actions.Length)
            {
                return text == "name" ? actions[param - 1].Name : text == "hint" ? Hint(param) : string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// 501 saves the document with its drawing objects (1, or 0 when it can't);
        /// 583 with "?name" gives the id of an action, 0 for an unknown one.
        /// </summary>
        public int CommandStr(int id, string text)
        {
            if (id == (int)CommandMessages.COMPDF_SAVE_AS)
            {
                return document.SaveTo(text) ? 1 : 0;
            }
            if (id == 583 && text != null && text.StartsWith("?"))
            {
                return Action(text.Substring(1));
            }
            return 0;
        }

        /// <summary>
        /// 581 runs an action with its parameter; 325 appends a page with the given content
        /// stream; 102 appends the pages of a PDF file; 720/721 put an enhanced metafile (its
        /// handle in param) under/over the page given 1-based in the text (1, or -1 on failure).
        /// </summary>
        public int CommandStrEx(int id, string text, long param)
        {
            switch (id)
            {
                case 581:
                    return RunAction((int)param, text);
                case 325:
                    return Edited(document.AppendPage(text));
                case 102:
                    return Edited(document.AppendFile(text));
                case (int)CommandMessages.COMPDF_MERGE_HBITMAP_UNDERLAY:
                case (int)CommandMessages.COMPDF_MERGE_HBITMAP_OVERLAY:
                    if (!int.TryParse(text, out int pageNo) || pageNo < 1 || pageNo > PageCount)
                    {
                        return -1;
                    }
                    using (Metafile meta = new Metafile(new IntPtr(param), false))
                    {
                        MetafileHeader header = meta.GetMetafileHeader();
                        float widthPt = header.Bounds.Width * 72f / header.DpiX;
                        float heightPt = header.Bounds.Height * 72f / header.DpiY;
                        using (Bitmap picture = new Bitmap((int)Math.Ceiling(widthPt * 2), (int)Math.Ceiling(heightPt * 2), PixelFormat.Format32bppArgb))
                        {
                            using (Graphics graphics = Graphics.FromImage(picture))
                            {
                                graphics.Clear(Color.Transparent);
                                graphics.DrawImage(meta, 0, 0, picture.Width, picture.Height);
                            }
                            bool under = id == (int)CommandMessages.COMPDF_MERGE_HBITMAP_UNDERLAY;
                            return document.Stamp(pageNo - 1, picture, widthPt, heightPt, under) ? 1 : -1;
                        }
                    }
            }
            return 0;
        }

        #endregion

        #region Actions

        private static int Action(string name)
        {
            return Array.FindIndex(actions, a => a.Name == name) + 1;
        }

        private string Hint(int action)
        {
            string name = actions[action - 1].Name;
            return hints.TryGetValue(name, out string hint) ? hint : name;
        }

        private int ActionState(int action)
        {
            if (action < 1 || action > actions.Length)
            {
                return 0;
            }
            string name = actions[action - 1].Name;
            bool disabled = !actions[action - 1].Handled
                || (!document.Loaded && name != "FileOpen")
                || ((name == "GotoFirst" || name == "GotoPrev") && page <= 0)
                || ((name == "GotoNext" || name == "GotoLast") && page >= PageCount - 1)
                || (name == "Delete" && selected < 0);
            return (disabled ? 2 : 0) | (mode == action ? 1 : 0);
        }

        private int RunAction(int action, string param)
        {
            if ((ActionState(action) & 2) != 0)
            {
                return 0;
            }
            string name = actions[action - 1].Name;
            switch (name)
            {
                case "GotoFirst":
                    return GotoPage(0);
                case "GotoPrev":
                    return GotoPage(page - 1);
                case "GotoNext":
                    return GotoPage(page + 1);
                case "GotoLast":
                    return GotoPage(PageCount - 1);
                case "FileOpen":
                    return LoadFromFile(param) ? 1 : 0;
                case "FileAppend":
                    return Edited(document.AppendFile(param));
                case "FileSaveAsPDF":
                    return document.SaveTo(param) ? 1 : 0;
                case "Delete":
                    document.Objects.RemoveAt(selected);
                    selected = -1;
                    document.Changed();
                    Changed();
                    return 1;
                case "PrintDialog":
                    return Print();
                case "ApplyDrawObjects":
                    document.ApplyObjects();
                    Changed();
                    return 1;
                case "ClearDrawObjects":
                    document.Objects.Clear();
                    document.Changed();
                    Changed();
                    return 1;
                case "COMMAND_ROTATE_SELECTION":
                    // the page shown is the selection: it turns by 90 degrees clockwise
                    return Edited(document.Edit(doc => doc.Pages[page].Rotate = (doc.Pages[page].Rotate + 90) % 360));
            }
            // select and drawing modes: the mouse selects or draws on the page
            mode = name == "SelectStd" ? 0 : action;
            modeParam = param;
            selected = -1;
            Changed();
            return 1;
        }

        private int Print()
        {
            using (PrintDocument print = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = print })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return 0;
                }
                int next = 0;
                print.PrintPage += (s, e) =>
                {
                    using (Bitmap image = document.Render(next, 150))
                    {
                        e.Graphics.DrawImage(image, e.MarginBounds);
                    }
                    next++;
                    e.HasMorePages = next < PageCount;
                };
                print.Print();
                return 1;
            }
        }

        /// <summary>
        /// One value of an option list such as "Font=Arial,contents=..." (quotes are dropped).
        /// </summary>
        private static string Option(string options, string key)
        {
            foreach (string item in (options ?? string.Empty).Trim('"').Split(','))
            {
                int equal = item.IndexOf('=');
                if (equal > 0 && string.Compare(item.Substring(0, equal).Trim(), key, true) == 0)
                {
                    return item.Substring(equal + 1).Trim('"');
                }
            }
            return null;
        }

        #endregion

        #region Display

        private int Edited(bool done)
        {
            page = Math.Max(0, Math.Min(page, PageCount - 1));
            Changed();
            return done ? 1 : -1;
        }

        private int GotoPage(int pageNo)
        {
            if (pageNo < 0 || pageNo >= PageCount)
            {
                return 0;
            }
            page = pageNo;
            Changed();
            return 1;
        }

        /// <summary>
        /// Repaints and tells the host to update its toolbar (message 104).
        /// </summary>
        private void Changed()
        {
            Invalidate();
            int id = 104;
            OnViewerMessage?.Invoke(this, ref id, 0);
        }

        private float Scale => zoom / 100f;

        private Bitmap PageImage()
        {
            string key = page + "/" + zoom + "/" + document.Version;
            if (pageImageKey != key)
            {
                pageImage?.Dispose();
                pageImage = document.Render(page, 72 * zoom / 100);
                pageImageKey = key;
            }
            return pageImage;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!document.Loaded || PageImage() == null)
            {
                return;
            }
            if (AutoScrollMinSize != pageImage.Size)
            {
                AutoScrollMinSize = pageImage.Size;
            }
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            e.Graphics.DrawImage(pageImage, 0, 0, pageImage.Width, pageImage.Height);
            if (findPage == page && !findBox.IsEmpty)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(90, Color.Yellow)))
                {
                    e.Graphics.FillRectangle(brush, findBox.X * Scale, findBox.Y * Scale, findBox.Width * Scale, findBox.Height * Scale);
                }
            }
            if (selected >= 0)
            {
                using (Pen pen = new Pen(Color.Blue) { DashStyle = DashStyle.Dash })
                {
                    e.Graphics.DrawRectangle(pen, ObjectRect(document.Objects[selected]));
                }
            }
            if (!drag.IsEmpty)
            {
                e.Graphics.DrawRectangle(Pens.Blue, drag);
            }
        }

        private Rectangle ObjectRect(DrawObject o)
        {
            TPDFDrawObjectRec r = o.Rec;
            double top = (r.CreateOptions & 0x10000) != 0 ? document.GetPage(r.PageNo).MediaBox.Bounds.Height - r.y - r.h : r.y;
            return new Rectangle((int)(r.x * Scale), (int)(top * Scale), (int)(r.w * Scale), (int)(r.h * Scale));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!document.Loaded)
            {
                return;
            }
            if (mode == Action("SelectObjects"))
            {
                Point at = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
                selected = document.Objects.FindLastIndex(o => o.Rec.PageNo == page && ObjectRect(o).Contains(at));
                Changed();
            }
            else if (mode != 0)
            {
                dragStart = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mode != 0 && mode != Action("SelectObjects") && e.Button == MouseButtons.Left)
            {
                int x = e.X - AutoScrollPosition.X;
                int y = e.Y - AutoScrollPosition.Y;
                drag = Rectangle.FromLTRB(Math.Min(dragStart.X, x), Math.Min(dragStart.Y, y), Math.Max(dragStart.X, x), Math.Max(dragStart.Y, y));
                Invalidate();
            }
        }

        /// <summary>
        /// Ends a drawing mode's drag: the framed area becomes a drawing object of that kind.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (drag.Width < 2 || drag.Height < 2)
            {
                drag = Rectangle.Empty;
                return;
            }
            string name = actions[mode - 1].Name;
            TPDFDrawObjectRec r = new TPDFDrawObjectRec
            {
                PageNo = page,
                x = (int)(drag.X / Scale),
                y = (int)(drag.Y / Scale),
                w = (int)(drag.Width / Scale),
                h = (int)(drag.Height / Scale),
                grtyp = name == "DrawCircle" ? 3 : name == "DrawImage" ? 20 : actions[mode - 1].Kind == 17 ? 100 : 1,
                ColorText = 0,
                ColorPen = 0,
            };
            string text = Option(modeParam, "contents");
            if (name == "DrawImage")
            {
                text = Option(modeParam, "file");
            }
            else if (name.Contains("Highlight"))
            {
                // highlighting: a see-through yellow area
                r.ObjectOptions = 16;
                r.ColorBrush = 0x00FFFF;
                r.ColorPen = 0x00FFFF;
                r.Alpha = 40;
            }
            drag = Rectangle.Empty;
            AddDrawObject(AddDrawObjectMode.addReplaceExisting, string.Empty, r, text ?? Hint(mode), modeParam);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                pageImage?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
