/*
 * Hosts a PDF viewer control in a borderless WinForms form, builds its toolbar from a list of
 * action descriptions, and sends every command through ExecuteAction. ExecuteAction asks the
 * viewer for the action's name, parameter flags and parameter kind, collects any input the user
 * must give, and then runs the action in the viewer. The constructor builds the action tables
 * first, then the controls, then starts the viewer, and only then builds the toolbar, because each
 * button's tag is a viewer action id. LoadPDF opens a document and can apply tab-separated drawing
 * instructions, then save the result to a destination. Two pieces of state are shared by all
 * handlers: Settings.FileName, the current path that dialogs and Save use, and ModifiedObjects,
 * which is counted up by editing commands and cleared by a successful Save.
 */
using pelsaria.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WPViewPDF;

namespace pelsaria.PDF
{

    /// <summary>
    /// When constructed with bFormular true, toolbar entries marked IgnoreOnForms are left out.
    /// Host-supplied callbacks get their own buttons, and pdfPrint runs after a successful print.
    /// </summary>
    public class PdfForm : Form
    {

        /// <summary>
        /// Pairs a command with an optional handler. When ExecuteAction finds a handler for the
        /// command, it returns that handler's result instead of running the command in the viewer
        /// itself.
        /// </summary>
        private class ActionDescription
        {
            public Command Action { get; set; }
            public PdfAction PdfAction { get; set; }
        }
        
        /// <summary>
        /// IconFilename is part of the resource path Icons.{color}.{IconFilename}.ico, except for
        /// the Edit entry, where it becomes the search box's name. Modification entries raise the
        /// change count. ExternalAction is wired straight to Click and bypasses ExecuteAction.
        /// Text, when set, becomes the button caption.
        /// </summary>
        private class ToolbarActionDescription : ActionDescription
        {
            public string IconFilename { get; set; }
            public string TooltipText { get; set; }
            public bool Modification { get; set; }
            public PdfActionHelper ExternalAction { get; set; }
            public bool IgnoreOnForms { get; set; }
            public bool CallbackPresent { get; set; }
            public string Text { get; set; }
            public object Tag { get; set; }
        }

        /// <summary>
        /// Serves two roles: InitToolbar builds the buttons from it in list order, and
        /// ExecuteAction scans it for the Modification flag and any handler.
        /// </summary>
        private List<ToolbarActionDescription> toolbarActions;
        /// <summary>
        /// ExecuteAction checks these only after toolbarActions. The PrintDialog toolbar entry has
        /// no handler, so the loop there breaks and OnPrint is taken from here.
        /// </summary>
        private ActionDescription[] additionalActions;
        /// <summary>
        /// Host-supplied entries, each turned into a toolbar button in the constructor.
        /// </summary>
        private List<PdfActionDescription> pdfActions;

        private System.ComponentModel.IContainer components;
        protected internal WPViewPDF.PDFViewer pdfViewer;
        private ToolStrip toolStrip;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private ToolStripMenuItem menFileattachment;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// FileName is the current document path. It is the default for the open and save dialogs,
        /// the target of Save, and the source of their initial folder.
        /// </summary>
        protected internal PdfSettings Settings { get; private set; }
        /// <summary>
        /// Counts executed actions whose toolbar entry has Modification set. It is reset to zero
        /// only by a successful Save.
        /// </summary>
        private int ModifiedObjects { get; set; }
        /// <summary>
        /// True hides the editing tools (entries with IgnoreOnForms) when the toolbar is built.
        /// </summary>
        private bool Formular { get; set; }
        /// <summary>
        /// These static values are passed to ViewerStart in the constructor, so they must be set
        /// before a PdfForm is created, and they apply to every instance.
        /// </summary>
        protected internal struct ViewerStartOptions
        {
            public static string LicenseName = "Example Licensee"; 
            public static string LicenseKey = "YOUR-LICENSE-KEY";
            public static int LicenseCode = 0; // placeholder for the license code
        }

        /// <summary>
        /// Maps a drawing command to an appSettings key. ExecuteAction uses that key's value as the
        /// parameter string when the action's parameter kind is DrawRect or DrawText.
        /// </summary>
        private struct CommandOptionsKey
        {
            public Command Command { get; set; }
            public string Key { get; set; }
            public bool Annot { get; set; }
        }

        /// <summary>
        /// ExecuteAction looks this up with Array.FindIndex, so the first entry whose Command
        /// matches is the one used.
        /// </summary>
        private CommandOptionsKey[] commandOptionKey =
        {
            new CommandOptionsKey { Command = Command.DrawFieldMemo, Key = "pelsaria.PDF.OptionsCommaList.DrawFieldMemo", Annot = false },
            new CommandOptionsKey { Command = Command.DrawFieldEdit, Key = "pelsaria.PDF.OptionsCommaList.DrawFieldEdit", Annot = false },
            new CommandOptionsKey { Command = Command.DrawFieldCheck, Key = "pelsaria.PDF.OptionsCommaList.DrawFieldCheck", Annot = false },
            new CommandOptionsKey { Command = Command.DrawRect, Key = "pelsaria.PDF.OptionsCommaList.DrawRect", Annot = false },
            new CommandOptionsKey { Command = Command.DrawHighlight, Key = "pelsaria.PDF.OptionsCommaList.DrawHighlight", Annot = false },
            new CommandOptionsKey { Command = Command.DrawAnnotFrame, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotFrame", Annot = true },
            new CommandOptionsKey { Command = Command.DrawAnnotSquiggly, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotSquiggly", Annot = true },
            new CommandOptionsKey { Command = Command.DrawAnnotHighlightText, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotHighlightText", Annot = true },
            new CommandOptionsKey { Command = Command.DrawAnnotFreetext, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotFreetext", Annot = true },
            new CommandOptionsKey { Command = Command.DrawAnnotHighlight, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotHighlight", Annot = true },
            new CommandOptionsKey { Command = Command.DrawTextline, Key = "pelsaria.PDF.OptionsCommaList.DrawTextline", Annot = false },
            new CommandOptionsKey { Command = Command.DrawCircle, Key = "pelsaria.PDF.OptionsCommaList.DrawCircle", Annot = false },
            new CommandOptionsKey { Command = Command.DrawAnnotFreetext, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotFreetext", Annot = true },
            new CommandOptionsKey { Command = Command.DrawAnnotSymbol, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotSymbol", Annot = true },
            new CommandOptionsKey { Command = Command.DrawAnnotHighlight, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotHighlight", Annot = true },
            new CommandOptionsKey { Command = Command.DrawAnnotBlackText, Key = "pelsaria.PDF.OptionsCommaList.DrawAnnotBlackText", Annot = true },
        };

        /// <summary>
        /// Handler signature for ActionDescription. It receives the same action id, quiet flag,
        /// name, parameter flags and kind that ExecuteAction read from the viewer. Its int return
        /// goes back to the caller, and 0 is what the handlers here return on cancel.
        /// </summary>
        public delegate int PdfAction(int action, bool quiet, string actionname, int param, Paramkind paramkind);
        public delegate void ExternalAction(object sender, EventArgs e);

        /// <summary>
        /// Called with null arguments by OnPrint after the viewer's print action returns a positive
        /// result.
        /// </summary>
        private PdfActionHelper pdfPrint;

        public PdfForm(bool bFormular, List<PdfActionDescription> pdfActions, PdfActionHelper pdfPrint)
        {
            Formular = bFormular;
            this.pdfActions = pdfActions;
            this.pdfPrint = pdfPrint;

            // List order is toolbar order. Host callbacks and the About button are appended after
            // these entries.
            toolbarActions = new List<ToolbarActionDescription>()
            {
                new ToolbarActionDescription() { Action = Command.FileOpen, IconFilename = "01 folder_out", TooltipText = Properties.Resources.FileOpen },
                new ToolbarActionDescription() { Action = Command.FileAppend, IconFilename = "02 folder_cubes", TooltipText = Properties.Resources.FileAppend, Modification = true },
                new ToolbarActionDescription() { Action = Command.FileSaveAsPDF, IconFilename = "03 folder_open_floppy_disk", TooltipText = Properties.Resources.FileSaveAsPDF, PdfAction = OnFileSaveAsPDF },
                new ToolbarActionDescription() { Action = Command.PrintDialog, IconFilename = "39 printer", TooltipText = Properties.Resources.PrintDialog },
                new ToolbarActionDescription() { Action = Command.Separator },
                new ToolbarActionDescription() { Action = Command.GotoFirst, IconFilename = "04 navigate_beginning", TooltipText = Properties.Resources.GotoFirst },
                new ToolbarActionDescription() { Action = Command.GotoPrev, IconFilename = "05 navigate_left", TooltipText = Properties.Resources.GotoPrev },
                new ToolbarActionDescription() { Action = Command.GotoNext, IconFilename = "06 navigate_right", TooltipText = Properties.Resources.GotoNext },
                new ToolbarActionDescription() { Action = Command.GotoLast, IconFilename = "07 navigate_end", TooltipText = Properties.Resources.GotoLast },
                new ToolbarActionDescription() { Action = Command.ZoomToRect, IconFilename = "08 selection_view", TooltipText = Properties.Resources.ZoomToRect, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.Separator, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.SelectStd, IconFilename = "12 arrow_up_left", TooltipText = Properties.Resources.SelectStd, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.SelectObjects, IconFilename = "13 objects_checkbox_checked", TooltipText = Properties.Resources.SelectObjects, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.Delete, IconFilename = "34 selection_delete", TooltipText = Properties.Resources.Delete, Modification = true, PdfAction = OnDelete , IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.Separator, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawFieldMemo, IconFilename = "09 spellcheck2_up_left", TooltipText = Properties.Resources.DrawFieldMemo, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawFieldEdit, IconFilename = "16 text_field_up_left", TooltipText = Properties.Resources.DrawFieldEdit, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawFieldCheck, IconFilename = "17 checkbox_up_left", TooltipText = Properties.Resources.DrawFieldCheck, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawRect, IconFilename = "22 shape_rectangle_up_left", TooltipText = Properties.Resources.DrawRect, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawHighlight, IconFilename = "24 layout_west_up_left", TooltipText = Properties.Resources.DrawHighlight, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawAnnotSquiggly, IconFilename = "11 water_up_left", TooltipText = Properties.Resources.DrawAnnotSquiggly, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawAnnotFrame, IconFilename = "19 breakpoint_up_left", TooltipText = Properties.Resources.DrawAnnotFrame, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawAnnotHighlightText, IconFilename = "20 breakpoint_selection_up_left", TooltipText = Properties.Resources.DrawAnnotHighlightText, Modification = true, IgnoreOnForms = true },
                new ToolbarActionDescription() { Action = Command.DrawImage, IconFilename = "23 chart_line_up_left", TooltipText = Properties.Resources.DrawImage, Modification = true, IgnoreOnForms = true },
                // The host's rotate command turns pages: counted as a modification, with no icon and so no button.
                new ToolbarActionDescription() { Action = Command.COMMAND_ROTATE_SELECTION, Modification = true },
                new ToolbarActionDescription() { Action = Command.Separator },
                new ToolbarActionDescription() { Action = Command.Edit, IconFilename = "search" },
                new ToolbarActionDescription() { Action = Command.ExternalFindFirst, IconFilename = "35 find_text", ExternalAction = OnFindFirst },
                new ToolbarActionDescription() { Action = Command.ExternalFindNext, IconFilename = "36 find_again", ExternalAction = OnFindNext },
                new ToolbarActionDescription() { Action = Command.ExternalFindEnd, IconFilename = "37 binocular_delete", ExternalAction = OnFindEnd },
                new ToolbarActionDescription() { Action = Command.Separator },
            };

            // When the host passes a list, each entry becomes a button with a shared icon and its
            // text as caption and tooltip, followed by one separator. An empty non-null list adds
            // only the separator.
            if (pdfActions != null)
            {
                for (int i = 0; i != pdfActions.Count; i++)
                {
                    toolbarActions.Add(
                        new ToolbarActionDescription()
                        {
                            Action = Command.ExternalCallback,
                            IconFilename = "38 window_oscillograph",
                            TooltipText = pdfActions[i].PdfActionText,
                            CallbackPresent = true,
                            ExternalAction = pdfActions[i].PdfActionHelper,
                            Text = pdfActions[i].PdfActionText,
                        });
                }

                toolbarActions.Add(
                    new ToolbarActionDescription()
                    {
                        Action = Command.Separator,
                        CallbackPresent = true
                    });
            }

            // About is added last in every case, so it is always the rightmost button.
            toolbarActions.Add(
                    new ToolbarActionDescription()
                    {
                        Action = Command.ExternalAbout,
                        IconFilename = "26 about",
                        TooltipText = Properties.Resources.About,
                        ExternalAction = OnAbout
                    });

            // Covers commands whose toolbar entry carries no handler; see ExecuteAction's second
            // lookup.
            additionalActions = new ActionDescription[]
            {
                new ActionDescription() { Action = Command.PrintDialog, PdfAction = OnPrint },
            };
            Settings = new PdfSettings();

            // Creates pdfViewer and the strips, so every viewer call below has to come after this.
            InitializeComponent();

            pelsaria.DarkMode.DarkMode.SetDarkMode(this);

            // Starts the viewer before any option or Command call is made on it.
            pdfViewer.ViewerStart(ViewerStartOptions.LicenseName, ViewerStartOptions.LicenseKey, ViewerStartOptions.LicenseCode);
            pdfViewer.ViewOptions = (eViewOptions)8913944;
            // The values are summed as distinct bits, so 1 + 2 + 8 = 11 is the same as OR-ing
            // them.
            pdfViewer.ViewControls = (eViewControls)(1 + 2 + 8); //PageNr
            // Overrides the false that InitializeComponent sets.
            pdfViewer.AllowMovePages = true;
            pdfViewer.Command(117, "", 0); //View first page
            pdfViewer.Command(331, 16); // Textselect = DrawRectangle
            pdfViewer.Command(557, "", 1); // Textselect = isTextSelectOptionsfile
            pdfViewer.Command(571, 1); // Textselect = modeUser

            // When localization is on, the text of an embedded XML resource is read in full and
            // handed to the viewer as one string.
            if (Environment.Localized)
            {

                using (StreamReader reader = pelsaria.Shared.ResourceHelper.LoadFromResource(typeof(PdfForm), "pelsaria.PDF", "Xml.pdf_de.xml"))
                {
                    string enCodes = reader.ReadToEnd();
                    pdfViewer.Command(584, enCodes);
                }
            }

            if (Environment.Menu)
            {
                // The viewer fills the File and Info menus with its own items and routes their
                // clicks to DoExecuteWPViewAction.
                pdfViewer.InitMainMenu(menuStrip, DoExecuteWPViewAction, fileToolStripMenuItem, infoToolStripMenuItem);
            }
            else
            {
                // Without a menu, the menu controls are discarded and the layout closes the gap.
                // With the designer values, the toolStrip moves from Y 24 to 0 and the viewer
                // moves up by the same 24, from Y 49 to 25.
                menuStrip.Dispose();
                fileToolStripMenuItem.Dispose();
                infoToolStripMenuItem.Dispose();
                int switch_on_menu_offset = toolStrip.Location.Y;
                toolStrip.Location = new Point(0, 0);
                Point location = pdfViewer.Location;
                pdfViewer.Location = new Point(location.X, location.Y - switch_on_menu_offset);
            }

            pdfViewer.Parent = this;
            pdfViewer.BringToFront();
            // Built last because GetAction, used for button tags, needs the started viewer.
            InitToolbar(this.toolStrip, toolbarActions);
        }

        private void InitToolbar(ToolStrip toolStrip, List<ToolbarActionDescription> Actions)
        {
            // Icons are requested at 16 by 16 pixels.
            Size s = new(16, 16);

            string color;
            // Picks the icon folder from the configured index. Index 2 gives Icons.green.*, and
            // any index outside 0 to 4 falls back to _std.
            switch (Environment.IconColorIndex)
            {
                case 0:
                    color = "_std";
                break;
                case 1:
                    color = "blue";
                    break;
                case 2:
                    color = "green";
                    break;
                case 3:
                    color = "orange";
                    break;
                case 4:
                    color = "yellow";
                    break;
                default:
                    color = "_std";
                    break;
            }

            for (int i = 0; i < Actions.Count; i++)
            {
                ToolbarActionDescription wpaction;
                if ((wpaction = Actions[i]) != null)
                {
                    // An entry is skipped only when it is marked IgnoreOnForms and the form is in
                    // Formular mode.
                    if (!wpaction.IgnoreOnForms || !Formular)
                    {
                        if (wpaction.Action == Command.Separator)
                        {
                            var button = new ToolStripSeparator();
                            toolStrip.Items.Add(button);
                        }
                        else if (wpaction.Action == Command.Edit)
                        {
                            // The text box gets the entry's IconFilename ("search") as its name.
                            // OnFindFirst and OnFindNext look it up by that name.
                            var button = new ToolStripTextBox(wpaction.IconFilename);
                            button.KeyDown += text_KeyDown;
                            toolStrip.Items.Add(button);
                        }
                        else
                        {
                            // Any exception in this block is caught, so that entry simply gets no
                            // button and the loop goes on. The rotate entry has no icon name.
                            try
                            {
                                using (StreamReader reader = ResourceHelper.LoadFromResource(typeof(PdfForm), "pelsaria.PDF", $"Icons.{color}.{wpaction.IconFilename}.ico"))
                                {
                                    Icon icon = new Icon(reader.BaseStream, s);
                                    reader.Close();
                                    reader.Dispose();
                                    Image image = icon.ToBitmap();
                                    var button = new ToolStripButton("", image, null, "");
                                    button.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                                    if (wpaction.ExternalAction == null)
                                    {
                                        // The tag holds the viewer's numeric id for the command
                                        // name. DoExecuteWPViewAction unboxes it and UpdateGUI
                                        // queries its state.
                                        button.Tag = GetAction(wpaction.Action.ToString());
                                        button.Click += DoExecuteWPViewAction;
                                    }
                                    else
                                    {
                                        // External handlers leave the tag null. They never pass
                                        // through ExecuteAction, so they are not counted as
                                        // modifications and UpdateGUI skips them.
                                        button.Click += wpaction.ExternalAction.Invoke;
                                    }
                                    string text = wpaction.TooltipText;
                                    // With the action-name option on, a tooltip T for FileOpen
                                    // becomes "T (FileOpen)".
                                    if (Environment.ActionName)
                                    {
                                        text = wpaction.TooltipText + " (" + wpaction.Action.ToString() + ")";
                                    }
                                    button.ToolTipText = text;
                                    // Only host callback entries set Text, so only they show a
                                    // caption beside the icon.
                                    if (!string.IsNullOrEmpty(wpaction.Text))
                                    {
                                        button.Text = wpaction.Text;
                                    }
                                    toolStrip.Items.Add(button);
                                }
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pressing Return in the search box starts a search from the beginning, as the find-first
        /// button does.
        /// </summary>
        private void text_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                OnFindFirst(null, null );
            }
        }

        /// <summary>
        /// Adds one rectangle to the page through the viewer's draw-object API. DrawRotatedText
        /// uses it as the optional frame around a text.
        /// </summary>
        private void AddRect(int pageNo, int x, int y, int w, int h)
        {
            // create a TPDFDrawObjectRec and fill values

            TPDFDrawObjectRec drawObject = new();
            drawObject.CreateOptions = 65536; // creation position relative to lower left corner of page (not relative to upper left corner, not relative to displayed page)
            drawObject.grtyp = 1; // grRectangle

            // POSITION
            // x/w/y/h at zoom 100%, rotation 0
            // starting at x=0/y=0 is the lower left corner of the page 
            drawObject.x = x;
            drawObject.y = y;
            drawObject.w = w;
            drawObject.h = h;

            // PAGENR
            drawObject.PageNo = pageNo;

            // COLORS
            // Brush and Pen
            drawObject.ColorBrush = System.Drawing.Color.FromArgb(0, 255, 128, 128).ToArgb();
            drawObject.Alpha = 30; // optional

            drawObject.PenWidth = 1500; // optional, default: 1000

            // SWITCH OPTIONS
            drawObject.ObjectOptions = 120;
            drawObject.ColorPen = (uint)System.Drawing.Color.Black.ToArgb();

            // addReplaceExisting is passed with an empty name, and no text or options are given
            // for a rectangle.
            pdfViewer.AddDrawObject(AddDrawObjectMode.addReplaceExisting, string.Empty, drawObject, string.Empty, "");
        }

        /// <summary>
        /// Adds a text object on the page. fontSize is in points and stored times 100, so 12
        /// becomes 1200. A size of 0 falls back to 1200. Alignment is compared case-insensitively.
        /// Values other than Right, Center and Left add no flag and no shift.
        /// </summary>
        private void AddText(int pageNo, int x, int y, int w, int h, int fontSize, string text, uint textColor, string options, string alignment, int AngleOption, double dShiftText)
        {
            TPDFDrawObjectRec drawObject = new();
            drawObject.ColorText = (uint)textColor;
            drawObject.CreateOptions = 65536;
            drawObject.FontSize = 100 * fontSize;
            if (drawObject.FontSize == 0)
            {
                drawObject.FontSize = 1200; // 12 points
            }

            // POSITION
            // x/w/y/h at zoom 100%, rotation 0
            drawObject.x = x;
            drawObject.y = y;
            drawObject.w = w;
            drawObject.h = h;

            drawObject.PageNo = pageNo;
            drawObject.ObjectOptions = 96;

            drawObject.Angle = AngleOption;

            // The vertical shift is h times dShiftText, rounded by Convert.ToInt32. For example, h
            // 50 with 0.4 gives 20. Right moves y down by it, Left moves y up, and Center does not
            // move it.
            int dMoveTextPosition = Convert.ToInt32(drawObject.h * dShiftText);
            if (string.Compare(alignment, "Right", true) == 0)
            {
                // Alignment flags are OR-ed onto the base value 96 set above, not put in its
                // place.
                drawObject.ObjectOptions |= 2048;
                drawObject.y -= dMoveTextPosition;
            }
            else
            {
                if (string.Compare(alignment, "Center", true) == 0)
                {
                    drawObject.ObjectOptions |= 4;
                }
                else if (string.Compare(alignment, "Left", true) == 0)
                {
                    drawObject.y += dMoveTextPosition;
                }
            }

            drawObject.grtyp = 100; // PDF Text
            pdfViewer.AddDrawObject(AddDrawObjectMode.addReplaceExisting, string.Empty, drawObject, text, options);
        }


        /// <summary>
        /// The string is a PDF content stream: it sets white fill (rg) and black stroke (G), then
        /// fills a 595 by 842 point rectangle, which is A4 size. The new page therefore starts
        /// blank white.
        /// </summary>
        private void AppendPage()
        {
            string contents = "1 1 1 rg 0 G 0 0 595 842 re f"; 
            pdfViewer.CommandStrEx(325, contents, 0);
        }

        /// <summary>
        /// The file name comes from the Page column of an "I" instruction line.
        /// </summary>
        private void InsertPage(string fileName)
        {
            pdfViewer.CommandStrEx(102, fileName, 0);
	    }

        /// <summary>
        /// Column positions in one tab-separated instruction line read by AddDrawObjects and
        /// DrawRotatedText.
        /// </summary>
        private enum FieldPos
        {
            Action = 0,
            Page = 1,
            Font = 2,
            FontSize = 3,
            TextColor = 4,
            Alginment = 5,
            X = 6,
            Y = 7,
            W = 8,
            H = 9,
            BoundingBox = 10,
            Text = 11,
        }

        /// <summary>
        /// Reads the columns of a "T" or "VT" line. A missing column or a non-numeric value throws,
        /// and AddDrawObjects then drops that line. BoundingBox goes through Convert.ToBoolean, so
        /// it must read "True" or "False". A non-empty font column becomes the option string
        /// "Font=name".
        /// </summary>
        private void DrawRotatedText(string[] values, int addOption, double dShiftText)
        {
            int x = Convert.ToInt32(values[(int)FieldPos.X]);
            int y = Convert.ToInt32(values[(int)FieldPos.Y]);
            int w = Convert.ToInt32(values[(int)FieldPos.W]);
            int h = Convert.ToInt32(values[(int)FieldPos.H]);
            int page = Convert.ToInt32(values[(int)FieldPos.Page]);

            if (Convert.ToBoolean(values[(int)FieldPos.BoundingBox]))
            {
                AddRect(page, x, y, w, h);
            }

            string txt = Convert.ToString(values[(int)FieldPos.Text]);
            int textSize = Convert.ToInt32(values[(int)FieldPos.FontSize]);
            uint textColor = Convert.ToUInt32(values[(int)FieldPos.TextColor]);

            string sTextFont = string.Empty;
            if (!string.IsNullOrEmpty(Convert.ToString(values[(int)FieldPos.Font])))
            {
                sTextFont = string.Format("Font={0}", values[(int)FieldPos.Font]);
            }

            string alignment = Convert.ToString(values[(int)FieldPos.Alginment]);
            AddText(page, x, y, w, h, textSize, txt, textColor, sTextFont, alignment, addOption, dShiftText);
        }

        /// <summary>
        /// Runs instruction lines separated by CRLF, with blank lines dropped. Each line is split
        /// on tabs, and its first column is a case-sensitive code. Lines with an unknown code do
        /// nothing. An exception skips only its own line. For example,
        /// "T\t1\tArial\t12\t0\tLeft\t100\t200\t300\t50\tTrue\tHi" draws a frame on page 1 and then
        /// "Hi" at 12 points.
        /// </summary>
        private void AddDrawObjects(string allobjects)
        {
            var delimiter = new string[] { "\r\n" };
            string[] items = allobjects.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in items)
            {
                string[] splitting = item.Split('\t');

                try
                {
                    string action = splitting[(int)FieldPos.Action];
                    
                    if (string.Compare(action, "D") == 0) // Delete
                    {
                        int pagenr = Convert.ToInt32(splitting[(int)FieldPos.Page]);
                        // Only the Page column is read for a delete.
                        pdfViewer.DeletePage(pagenr);
                        continue;
                    }
                    
                    if (string.Compare(action, "A") == 0)
                    {
                        AppendPage();
                        continue;
                    }
                
                    if (string.Compare(action, "I") == 0)
                    {
                        string fileName = Convert.ToString(splitting[(int)FieldPos.Page]);
                        InsertPage(fileName);
                        continue;
                    }
                
                    if (string.Compare(action, "R") == 0)
                    {
                        // Applies the pending draw objects and returns to the first page midway
                        // through the instructions.
                        Render();
                        continue;
                    }
                
                    if (string.Compare(action, "B") == 0)
                    {
                        pdfViewer.Command(488);
                        continue;
                    }
                
                    if (string.Compare(action, "E") == 0)
                    {
                        pdfViewer.Command(489);
                        continue;
                    }
                
                    if (string.Compare(action, "T") == 0)
                    {
                        DrawRotatedText(splitting, 0, 0); // text options 0
                        continue;
                    }

                    if (string.Compare(action, "VT") == 0)
                    {
                        // The vertical variant passes angle 90 and a shift of 0.4 of the height.
                        // AddText uses that shift to move the text along y according to alignment.
                        DrawRotatedText(splitting, 90, .4); // text options 90 degree
                        continue;
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// An empty path does nothing, and Settings is left unchanged. initialZoom 0 keeps the
        /// viewer's own zoom. bAsCopy picks the viewer's as-copy load instead of the plain load.
        /// </summary>
        public void LoadPDF(string path, bool bAsCopy, string programpath, string destPath, string drawObjectText, int initialZoom)
        {
            if (!string.IsNullOrEmpty(path))
            {
                if (bAsCopy)
                {
                    pdfViewer.LoadFromFileAsCopy(path);
                }
                else
                {
                    pdfViewer.LoadFromFile(path);
                }

                if (initialZoom != 0)
                {
                    pdfViewer.Command(43, initialZoom); // Zoom
                }

                pdfViewer.Command(134); // View

                if (!string.IsNullOrEmpty(drawObjectText))
                {
                    // Instructions run only after the document is loaded and the view command has
                    // run, so page numbers refer to the loaded file.
                    AddDrawObjects(drawObjectText);
                }

                // With draw instructions and a destination, the result is written to destPath, and
                // that file becomes the current one for later Save-As name checks.
                if (!string.IsNullOrEmpty(drawObjectText) && !string.IsNullOrEmpty(destPath))
                {
                    pdfViewer.Plus.SaveToFile(destPath);
                    Settings.FileName = destPath;
                }
                else
                {
                    Settings.FileName = path;
                }

                // Stored only when a path was given, together with FileName.
                Settings.ProgramPath = programpath;
            }
        }

        void OnAbout(object sender, EventArgs e)
        {
            // Shows the settings dialog on the form's shared Settings object.
            new SettingDialog() { Settings = Settings }.ShowDialog();
        }

        /// <summary>
        /// Extract the document's embedded attachments
        /// </summary>
        void OnClickAttachment(object sender, EventArgs e)
        {
            // The menu item's tag is the attachment index assigned in
            // InfoToolStripMenuItem_DropDownOpening. The viewer is asked to load that attachment,
            // and a positive result means its bytes can be read with GetMemory.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (pdfViewer.Command(592, (int)item.Tag) > 0)
            {
                byte[] pbStream = pdfViewer.GetMemory();
                saveFileDialog.FileName = item.Text;
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    // FileMode.Create overwrites an existing file of the chosen name.
                    FileStream fs = new(saveFileDialog.FileName, FileMode.Create);
                    fs.Write(pbStream, 0, pbStream.Length);
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Finds the attachment with the given name. A negative index means it is absent and
        /// nothing is shown. Otherwise the extracted XML appears in a message box whose caption is
        /// the attachment name.
        /// </summary>
        void ExtractAttachment(string xmlfilename)
        {
            List<string> filenames = new();
            int pPos = ZugferdHelper.GetZugFeRDIndex(pdfViewer, filenames, xmlfilename);
            if (pPos >= 0)
            {
                MemoryStream ms = ZugferdHelper.ExtractAttachment(pdfViewer, pPos);
                if (ms != null)
                {
                    MessageBox.Show(ZugferdHelper.ExtractXml(ms), (xmlfilename), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Both names are tried in turn, so zero, one or two message boxes may appear.
        /// </summary>
        void OnExtractAttachment(object sender, EventArgs e)
        {
            ExtractAttachment("zugferd-invoice.xml");
            ExtractAttachment("factur-x.xml");
        }

        void OnApplyObjects(object sender, EventArgs e)
        {
            // Runs quietly, so no yes/no prompt appears.
            ExecuteCommand(Command.ApplyDrawObjects.ToString(), true);
            Render();
        }

        void OnTest(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Finds the search box by name among the strip's direct items only. A negative FindText
        /// result shows a not-found warning. It differs from OnFindNext only in FindText's third
        /// argument and in the message resource.
        /// </summary>
        void OnFindFirst(object? sender, EventArgs e)
        {
            ToolStripItem [] found = toolStrip.Items.Find("search", false);
            if (found.GetLength(0) > 0)
            {
                if (found[0] is ToolStripTextBox item)
                {
                    if (pdfViewer.FindText(item.Text, true, false, true, true) < 0)
                    {
                        MessageBox.Show(string.Format(pelsaria.PDF.Properties.Resources.TEXT_NOT_FOUND, item.Text), Environment.FibuTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        void OnFindNext(object? sender, EventArgs e)
        {
            ToolStripItem[] found = toolStrip.Items.Find("search", false);
            if (found.GetLength(0) > 0)
            {
                if (found[0] is ToolStripTextBox item)
                {
                    if (pdfViewer.FindText(item.Text, true, true, true, true) < 0)
                    {
                        MessageBox.Show(string.Format(pelsaria.PDF.Properties.Resources.TEXT_NOT_FOUND_NEXT, item.Text), Environment.FibuTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        void OnFindEnd(object? sender, EventArgs e)
        {
            // An empty search string with all flags off resets the search. Invalidate then
            // repaints the viewer.
            pdfViewer.FindText(string.Empty, false, false, false, false);
            pdfViewer.Invalidate();
        }

        void OnAction(object sender, EventArgs e)
        {
            try
            {
                ToolStripButton? tsitem = sender as ToolStripButton;
                if (tsitem != null)
                {
                    _ = tsitem.Tag;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Menu items from InitMainMenu and toolbar buttons from InitToolbar both carry the viewer
        /// action id as an int tag. Any other sender leaves the id at 0.
        /// </summary>
        private void DoExecuteWPViewAction(object sender, EventArgs e)
        {
            int action = 0;
            if (sender is ToolStripMenuItem) // component if info is entered as main menu
            {
                action = (int)((ToolStripMenuItem)sender).Tag;
            }
            else if (sender is ToolStripButton) // toolbar
            {
                action = (int)((ToolStripButton)sender).Tag;
            }
            ExecuteAction(action, false);
        }

        /// <summary>
        /// The caller's filename is the dialog's starting value and is overwritten only on OK. A
        /// null or empty directory leaves the dialog's initial folder unset.
        /// </summary>
        private static DialogResult ShowFileDialog<T>(string filter, ref string filename, string directory) where T : FileDialog, new()
        {
            T dialog = new() { Filter = filter };
            if (!string.IsNullOrEmpty(directory))
            {
                dialog.InitialDirectory = directory;
            }
            dialog.FileName = filename;
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                filename = dialog.FileName;
            }
            return result;
        }
        /// <summary>
        /// Shows the input form with hint as its label. text is replaced only when the user
        /// confirms.
        /// </summary>
        private DialogResult ShowTextDialog(string hint, bool multiline, ref string text)
        {
            InputForm dialog = new();
            dialog.label1.Text = hint;
            dialog.textBox1.Multiline = multiline;
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                text = dialog.textBox1.Text;
            }
            return result;
        }


        /// <summary>
        /// Reads the action's flags, parameter kind and name from the viewer. It may ask the user
        /// for a yes/no confirmation, then lets a registered handler take over. Otherwise it builds
        /// a parameter string and runs the action in the viewer. Returning 0 means the user
        /// cancelled; any other result is the viewer's or the handler's.
        /// </summary>
        protected internal int ExecuteAction(int action, bool quiet)
        {
            int Flags = pdfViewer.Command(583, "param", action);
            int Kind = pdfViewer.Command(583, "paramkind", action);
            string Name = pdfViewer.CommandGetStr(583, "name", action);

            string param = string.Empty;
            string hint = string.Empty;

            Paramkind eParamkind = (Paramkind)Kind;

            // quiet suppresses only this confirmation. File and text dialogs below still appear
            // when the parameter flag is set.
            if (eParamkind == Paramkind.AskYesNo && !quiet)
            {
                if (MessageBox.Show(pdfViewer.CommandGetStr(583, "hint", action) + "?", Environment.FibuTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return 0;
                }
            }

            // Handler lookup happens only when the viewer's name parses as a Command.
            if (Enum.TryParse<Command>(Name, out Command cmd))
            {
                foreach (var item in toolbarActions)
                {
                    if (item != null && item.Action == cmd)
                    {
                        if (item.Modification)
                        {
                            // The count rises before the handler or viewer runs, so an action
                            // cancelled later in this method still marks the document modified.
                            ModifiedObjects++;
                        }
                        if (item.PdfAction != null)
                        {
                            return item.PdfAction(action, quiet, Name, Flags, eParamkind);
                        }
                        // The first matching toolbar entry ends this scan even without a handler,
                        // and additionalActions is then checked.
                        break;
                    }
                }

                foreach (var item in additionalActions)
                {
                    if (item.Action == cmd)
                    {
                        return item.PdfAction(action, quiet, Name, Flags, eParamkind);
                    }
                }
            }

            // The initial folder comes from the current file's directory.
            string initialFolder = Path.GetDirectoryName(Settings.FileName);

            // Flags
            // 1 NEW LINE, 2 ADD PARAM

            if ((Flags & 2) == 2)
            {
                switch (eParamkind)
                {
                    case Paramkind.Fontname:
                        break;
                    case Paramkind.Color:
                        break;

                    case Paramkind.PdfFilenameSave:
                        break;

                    case Paramkind.PdfFilenameOpen:
                        // Opening a PDF starts the dialog at the current file, and the chosen file
                        // becomes Settings.FileName before the viewer runs the action.
                        param = Settings.FileName;
                        if (ShowFileDialog<OpenFileDialog>(pelsaria.PDF.Properties.Resources.FILTER_PDF, ref param, initialFolder) != DialogResult.OK)
                        {
                            return 0;
                        }
                        Settings.FileName = param;
                        break;

                    case Paramkind.TxtFilenameOpen:
                        if (ShowFileDialog<OpenFileDialog>(pelsaria.PDF.Properties.Resources.FILTER_TXT, ref param, initialFolder) != DialogResult.OK)
                        {
                            return 0;
                        }
                        break;

                    case Paramkind.JpgFilenameOpen: // Image File
                        if (ShowFileDialog<OpenFileDialog>(pelsaria.PDF.Properties.Resources.FILTER_IMG, ref param, initialFolder) != DialogResult.OK)
                        {
                            return 0;
                        }
                        // Image paths are sent as a quoted "file=" option, for example
                        // "file=C:\a.jpg" in quotes.
                        param = "\"file=" + param + "\"";
                        break;

                    case Paramkind.TxtFilenameSave:
                        if (ShowFileDialog<SaveFileDialog>(pelsaria.PDF.Properties.Resources.FILTER_TXT, ref param, initialFolder) != DialogResult.OK)
                        {
                            return 0;
                        }
                        break;

                    case Paramkind.ImgFilenameSave:
                        if (ShowFileDialog<SaveFileDialog>(pelsaria.PDF.Properties.Resources.FILTER_IMG, ref param, initialFolder) != DialogResult.OK)
                        {
                            return 0;
                        }
                        break;

                    case Paramkind.Txt:
                        hint = pdfViewer.CommandGetStr(583, "hint", action);
                        if (ShowTextDialog(hint, false, ref param) != DialogResult.OK)
                        {
                            return 0;
                        }
                        // Single-line text is sent as a quoted "contents=" option. Pagenr input
                        // below is passed raw.
                        param = "\"contents=" + param + "\"";
                        break;

                    case Paramkind.Pagenr:
                        hint = pdfViewer.CommandGetStr(583, "hint", action);
                        if (ShowTextDialog(hint, false, ref param) != DialogResult.OK)
                        {
                            return 0;
                        }
                        break;

                    case Paramkind.TxtMultiline:
                        hint = pdfViewer.CommandGetStr(583, "hint", action);
                        if (ShowTextDialog(hint, true, ref param) != DialogResult.OK)
                        {
                            return 0;
                        }
                        param = "\"contents=" + param + "\"";
                        break;
                }
            }

            // Drawing actions take their options from the appSettings key mapped to the command. A
            // missing key gives a null parameter.
            if (eParamkind == Paramkind.DrawRect || eParamkind == Paramkind.DrawText)
            {
                int option = Array.FindIndex(this.commandOptionKey, (x) => x.Command == cmd);
                if (option >= 0)
                {
                    CommandOptionsKey key = this.commandOptionKey[option];
                    param = (System.Configuration.ConfigurationManager.AppSettings[key.Key]);
                }
            }

            return pdfViewer.CommandStrEx(581, param, action);
        }

        /// <summary>
        /// Buttons with a positive int tag have their state refreshed from the viewer. Bit 2
        /// disables the button and bit 1 checks it. For example, state 3 gives a disabled, checked
        /// button, and 0 an enabled, unchecked one. Separators, the search box and external-handler
        /// buttons are skipped.
        /// </summary>
        private void UpdateGUI()
        { 
            for (int i = 0; i < toolStrip.Items.Count; i++)
            {
                if (toolStrip.Items[i] is ToolStripButton)
                {
                    ToolStripButton button = toolStrip.Items[i] as ToolStripButton;
                    if (button.Tag != null)
                    {
                        int tag = (int)button.Tag;
                        if (tag > 0)
                        {
                            int state = pdfViewer.Command(586, tag);
                            button.Enabled = (state & 2) == 0;
                            button.CheckState = (state & 1) == 1 ? CheckState.Checked : CheckState.Unchecked;
                        }
                    }
                }
            }
        }

        private void PdfViewer_OnViewerMessage(object Sender, ref int ID, int param)
        {
            // All other message ids are ignored.
            switch (ID)
            {
                case 104: //update toolbar
                    UpdateGUI();
                    break;
            }
        }


        /// <summary>
        /// Rebuilt on every opening, so the list follows the current document. Each item's tag is
        /// its attachment index, which OnClickAttachment uses. When the count is zero or less, one
        /// disabled "&lt;empty&gt;" entry is shown.
        /// </summary>
        private void InfoToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            menFileattachment.DropDownItems.Clear();

            int count = pdfViewer.Command(590); // attachment count
            for (int i = 0; i < count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem() { Text = pdfViewer.CommandGetStr(591, "", i), Tag = i };
                item.Click += OnClickAttachment;
                menFileattachment.DropDownItems.Add(item);
            }
            if (count <= 0)
            {
                menFileattachment.DropDownItems.Add("<empty>").Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 24-pixel menu at the top, the toolStrip at Y 24, and the viewer at Y
        /// 49, anchored on all sides. The constructor moves these when the menu is off. The
        /// viewer's message event is connected here.
        /// </summary>
        private void InitializeComponent()
        {
            pdfViewer = new WPViewPDF.PDFViewer();
            toolStrip = new System.Windows.Forms.ToolStrip();
            menuStrip = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            infoToolStripMenuItem = new ToolStripMenuItem();
            menFileattachment = new ToolStripMenuItem();
            openFileDialog = new OpenFileDialog();
            saveFileDialog = new SaveFileDialog();
            menuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // pdfViewer
            // 
            pdfViewer.AllowMovePages = false;
            pdfViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pdfViewer.FileName = "";
            pdfViewer.Location = new Point(0, 49);
            pdfViewer.Margin = new Padding(0);
            pdfViewer.Name = "pdfViewer";
            pdfViewer.Page = 1;
            pdfViewer.Size = new Size(522, 239);
            pdfViewer.TabIndex = 2;
            pdfViewer.Text = "pdfViewer";
            pdfViewer.ViewControls = eViewControls.viewControlsNone;
            pdfViewer.OnViewerMessage += this.PdfViewer_OnViewerMessage;
            // 
            // toolStrip
            // 
            toolStrip.Dock = DockStyle.None;
            toolStrip.Location = new Point(0, 24);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(111, 25);
            toolStrip.TabIndex = 1;
            toolStrip.Text = "toolStrip";
            // 
            // menu
            // 
            menuStrip.Dock = DockStyle.None;
            menuStrip.GripMargin = new Padding(0);
            menuStrip.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, infoToolStripMenuItem });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Padding = new Padding(0);
            menuStrip.Size = new Size(88, 24);
            menuStrip.TabIndex = 0;
            menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(46, 24);
            fileToolStripMenuItem.Text = "Datei";
            // 
            // infoToolStripMenuItem
            // 
            infoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menFileattachment });
            infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            infoToolStripMenuItem.Size = new Size(40, 24);
            infoToolStripMenuItem.Text = "Info";
            infoToolStripMenuItem.DropDownOpening += InfoToolStripMenuItem_DropDownOpening;
            // 
            // menFileattachment
            // 
            menFileattachment.Name = "menFileattachment";
            menFileattachment.Size = new Size(147, 22);
            menFileattachment.Text = "Dateianhänge";
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "openFileDialog1";
            // 
            // PdfForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(524, 291);
            ControlBox = false;
            Controls.Add(toolStrip);
            Controls.Add(menuStrip);
            Controls.Add(pdfViewer);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PdfForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Actions 
        /// <summary>
        /// The "?" prefix asks the viewer for the numeric id of a named action. InitToolbar and
        /// ExecuteCommand depend on this id.
        /// </summary>
        protected internal int GetAction(string actionname)
        {
            return pdfViewer.CommandStr(583, "?" + actionname.ToString());
        }
        /// <summary>
        /// The dialog starts at the current file. A target that equals the current name, ignoring
        /// case, is refused with a warning. Settings.FileName is switched to the target before
        /// saving, so it stays there even if Save then fails. Pending draw objects are applied
        /// first only when changes were counted. It returns 1 after a successful save and 0
        /// otherwise.
        /// </summary>
        private int OnFileSaveAsPDF(int action, bool quiet, string actionname, int param, Paramkind paramkind)
        {
            string targetfile = string.Empty;
            string initialFolder = Path.GetDirectoryName(Settings.FileName);

            targetfile = Settings.FileName;
            if (ShowFileDialog<SaveFileDialog>(pelsaria.PDF.Properties.Resources.FILTER_PDF, ref targetfile, initialFolder) != DialogResult.OK)
            {
                return 0;
            }

            if (string.Compare(Settings.FileName, targetfile, true) == 0)
            {
                MessageBox.Show(string.Format(pelsaria.PDF.Properties.Resources.DIFFERENT_NAME_REQUIRED, Settings.FileName), Environment.FibuTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            Settings.FileName = targetfile;

            if (IsModified())
            {
                ExecuteCommand(Command.ApplyDrawObjects.ToString(), true);
                Render();
            }

            if (!Save())
            {
                return 0;
            }

            return 1;
        }
        /// <summary>
        /// Runs the viewer's delete action with an empty parameter. Its toolbar entry's
        /// Modification flag was already counted in ExecuteAction.
        /// </summary>
        private int OnDelete(int action, bool quiet, string actionname, int param, Paramkind paramkind)
        {
            string param2 = string.Empty;
            return pdfViewer.CommandStrEx(581, param2, action);
        }

        /// <summary>
        /// Sets a viewer option before running the print action. The host callback runs only when
        /// the result is positive and a callback was given.
        /// </summary>
        private int OnPrint(int action, bool quiet, string actionname, int param, Paramkind paramkind)
        {
            string param2 = string.Empty;

            int SetOpt = 3;
            pdfViewer.Command(155, SetOpt);

            int result = pdfViewer.CommandStrEx(581, param2, action);
            if (result > 0)
            {
                if (pdfPrint != null)
                {
                    pdfPrint(null, null);
                }
            }

            return result;
        }

        #endregion Actions 

        #region Methods 
        /// <summary>
        /// True as soon as any modifying action has run since the last successful Save.
        /// </summary>
        public bool IsModified()
        {
            return ModifiedObjects != 0;
        }

        /// <summary>
        /// Writes the viewer's document to Settings.FileName. A nonzero result counts as success
        /// and clears the change count. On failure the count is kept.
        /// </summary>
        public bool Save()
        {
            int iResult = pdfViewer.CommandStr(501, Settings.FileName);
            if (iResult != 0)
            {
                ModifiedObjects = 0;
            }

            return iResult != 0;
        }

        /// <summary>
        /// Resolves a command name to its viewer id and runs it through the same path as a button
        /// click, including the Modification count and any handler.
        /// </summary>
        int ExecuteCommand(string command, bool quiet)
        {
            int action = GetAction(command);
            return ExecuteAction(action, quiet);
        }

        /// <summary>
        /// Applies pending draw objects quietly, then returns the view to the first page before the
        /// last viewer command.
        /// </summary>
        public void Render()
        {
            ExecuteCommand(Command.ApplyDrawObjects.ToString(), true);
            pdfViewer.Command(117, "", 0); //View first page
            pdfViewer.Command(522, 11);
        }

        /// <summary>
        /// Returns the viewer's current zoom value as reported by its command interface.
        /// </summary>
        public int GetZoom()
        {
            return pdfViewer.Command(49);
        }
        #endregion Methods 
    }
}
