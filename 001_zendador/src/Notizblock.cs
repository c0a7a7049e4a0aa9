/*
 * A notepad widget built on a rich text box. It saves and restores its text and font as XML
 * attributes, hides the text box while the window is dragged, and prints its text over as many
 * pages as needed. When the @global.bIsREWE flag is set, Tab and Enter are inserted by hand rather
 * than by the text box. Clicked links open through the shell only when they resolve to http,
 * https, ftp or mailto. DrawIt keeps its paging progress in two fields between calls, so pages
 * must be drawn in order until it reports that none are left.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace zendador
{
    public class Notizblock : zendador_wnd
    {
        /// <summary>
        /// Character offset in the text where the next printed page starts; it goes back to zero
        /// after the last page.
        /// </summary>
        private int iTextPosition;
        /// <summary>
        /// Count of pages drawn in the current print run; zero means the next page is the first,
        /// which also gets the base drawing.
        /// </summary>
        private int iPageNr;

        public System.Windows.Forms.RichTextBox txtNotiz;

        private System.ComponentModel.IContainer components = null;

        public Notizblock()
            : base(ZENDADOR_CTRLS.NOTIZBLOCK, (MESSAGING_BASE)null)
        {
            InitializeComponent();

            txtNotiz.DragEnter += new System.Windows.Forms.DragEventHandler(OnDragEnterControl);
        }

        /// <summary>
        /// If the base fails, nothing is added and false is returned. The style is stored as the
        /// integer value of the flags enum.
        /// </summary>
        public override bool SaveXmlData(XmlDocument doc, XmlElement data)
        {
            if(!base.SaveXmlData(doc, data))
                return false;

            data.SetAttribute("text", txtNotiz.Text);
            data.SetAttribute("fontname", txtNotiz.Font.FontFamily.Name);
            data.SetAttribute("fontsize", txtNotiz.Font.Size.ToString());
            data.SetAttribute("fontstyle", ((int)txtNotiz.Font.Style).ToString());

            return true;
        }

        public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy)
        {
            base.LoadXmlData(doc, data, zendadorProxy);

            // The current font values act as defaults, so an element that lacks a font attribute
            // keeps the font the text box already has.
            string strFontName = txtNotiz.Font.FontFamily.Name;
            float fFontSize = txtNotiz.Font.Size;
            FontStyle fsFontStyle = txtNotiz.Font.Style;

            foreach (XmlAttribute at in data.Attributes)
            {
                if (at.Name.CompareTo("text") == 0)
                    txtNotiz.Text = at.Value;
                else if (at.Name.CompareTo("fontname") == 0)
                    strFontName = at.Value;
                else if (at.Name.CompareTo("fontsize") == 0)
                    fFontSize = float.Parse(at.Value);
                else if (at.Name.CompareTo("fontstyle") == 0)
                    fsFontStyle = (FontStyle)int.Parse(at.Value);
            }

            // The font is built once, after all attributes are read, because the attributes can
            // come in any order.
            txtNotiz.Font = new Font(strFontName, fFontSize, fsFontStyle);

            return this;
        }

        /// <summary>
        /// Returns a new property control on each call, with no unique id and not sizeable.
        /// </summary>
        public override WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id)
        {
            unique_id = -1;
            sizeable = false;

            return new Notizblock_Prop();
        }

        /// <summary>
        /// The text box stays hidden until OnEndDragAndDrop shows it again.
        /// </summary>
        public override void OnDragAndDrop()
        {
            txtNotiz.Visible = false;
        }

        public override void OnEndDragAndDrop()
        {
            txtNotiz.Visible = true;
        }

        private void txtNotiz_KeyDown(object sender, KeyEventArgs e)
        {
            if (@global.bIsREWE)
            {
                string strAdd;

                if (e.KeyCode == Keys.Tab)
                {
                    strAdd = "\t";
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    strAdd = "\r\n";
                }
                else
                {
                    return;
                }

                int index = txtNotiz.SelectionStart;
                // Counts the characters after the selection. For example, in "abcdef" with start 2
                // and length 1 the tail is 3; after the tab replaces "c", the caret goes to 6 - 3
                // = 3.
                int iTail = txtNotiz.Text.Length - index - txtNotiz.SelectionLength;
                // The selection is replaced by the inserted tab or line break, and the handler
                // marks the key as handled so the text box does not insert it again.
                txtNotiz.Text = txtNotiz.Text.Substring(0, txtNotiz.SelectionStart) + strAdd +
                    txtNotiz.Text.Substring(txtNotiz.SelectionStart + txtNotiz.SelectionLength);             
                // The caret is placed right after the inserted characters, however many the text
                // box stores for them.
                txtNotiz.SelectionStart = txtNotiz.Text.Length - iTail;
                txtNotiz.SelectionLength = 0;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// This widget gives no bitmap.
        /// </summary>
        public override Bitmap ToBitmap(Size sz)
        {
            return null;      
        }

        public override void DrawIt(ref Rectangle sz, Graphics g, ref bool bHasMorePages)
        {
            if (iPageNr == 0)
            {
                base.DrawIt(ref sz, g, ref bHasMorePages);
            }

            // The measuring area is one font line shorter than the page, so the text counted as
            // fitting leaves that room unused at the bottom, while DrawString gets the full
            // rectangle.
            SizeF txtArea = new SizeF(sz.Width, sz.Height - txtNotiz.Font.Height);

            int textFitted, linesFilled;
            // textFitted is the number of characters that fit. For example, with 5000 characters
            // and 1800 fitting, the position becomes 1800, more pages are reported, and the next
            // call starts there.
            g.MeasureString(txtNotiz.Text.Substring(iTextPosition), txtNotiz.Font, txtArea, StringFormat.GenericDefault, out textFitted, out linesFilled);
            g.DrawString(txtNotiz.Text.Substring(iTextPosition, textFitted), txtNotiz.Font, Brushes.Black, sz);

            iTextPosition += textFitted;
            iPageNr++;

            if (iTextPosition < txtNotiz.Text.Length)
            {
                bHasMorePages = true;
            }
            else
            {
                // Resetting lets the next print run start again from the first character with the
                // base drawing.
                bHasMorePages = false;
                iTextPosition = 0;
                iPageNr = 0;
            }
        }

        private void txtNotiz_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            if (!TryGetLinkUri(e.LinkText, out uri))
                return;

            Process p = new Process();
            p.StartInfo.FileName = uri.AbsoluteUri;
            p.StartInfo.UseShellExecute = true;
            p.Start();
        }

        /// <summary>
        /// Text that is not an absolute URI, or that parses as a file URI, is tried again with an
        /// http prefix. The result is accepted only for the four listed schemes.
        /// </summary>
        private static bool TryGetLinkUri(string linkText, out Uri uri)
        {
            uri = null;
            if (string.IsNullOrEmpty(linkText))
                return false;

            if (!Uri.TryCreate(linkText, UriKind.Absolute, out uri) || uri.Scheme == Uri.UriSchemeFile)
            {
                if (!Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + linkText, UriKind.Absolute, out uri))
                    return false;
            }

            return uri.Scheme == Uri.UriSchemeHttp
                || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeFtp
                || uri.Scheme == Uri.UriSchemeMailto;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.txtNotiz = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.txtNotiz.AcceptsTab = true;
            this.txtNotiz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotiz.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNotiz.EnableAutoDragDrop = true;
            this.txtNotiz.Font = new System.Drawing.Font("Segoe Script", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNotiz.Location = new System.Drawing.Point(3, 24);
            this.txtNotiz.Name = "txtNotiz";
            this.txtNotiz.Size = new System.Drawing.Size(544, 455);
            this.txtNotiz.TabIndex = 0;
            this.txtNotiz.Text = "";
            this.txtNotiz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNotiz_KeyDown);
            this.txtNotiz.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtNotiz_LinkClicked);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtNotiz);
            this.Name = "Notizblock";
            this.Size = new System.Drawing.Size(550, 482);
            this.Controls.SetChildIndex(this.txtNotiz, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
