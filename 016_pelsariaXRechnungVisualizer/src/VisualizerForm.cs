/*
 * Lets the user pick an XML invoice file, turns it into a PDF, shows the path of the result, and
 * extracts its attachments into the temp folder so they can be opened. At form Load, every type in
 * the running assembly that implements ITransformer is created once. Each transform then picks the
 * first transformer that matches the detected content type, the method and the output. It fills a
 * TransformContext from the form's controls and runs it. The path text box feeds both the
 * transform and the attachment extraction.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using pelsaria.XRechnungTransformer;
using System.IO;

namespace pelsaria.XRechnungVisualizer
{
    public partial class VisualizerForm : Form
    {
        /// <summary>
        /// Filled only by LoadTransformers at form Load, so lookups made before Load find no
        /// transformer.
        /// </summary>
        private List<ITransformer> transformers = new List<ITransformer>();

        public VisualizerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only pre-fills the path; nothing is transformed until the user presses the button.
        /// </summary>
        public VisualizerForm(string filename)
        {
            InitializeComponent();
            this.txtFile.Text = filename;
        }

        #region UI actions

        private void btnSelFile_Click(object sender, EventArgs e)
        {
            this.openFileDialog.FileName = this.txtFile.Text;
            this.openFileDialog.Filter = "X-Rechnung (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
            // The dialog starts in the process's current directory, not in the folder of the typed
            // path.
            this.openFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
            if (System.Windows.Forms.DialogResult.OK == this.openFileDialog.ShowDialog())
            {
                this.txtFile.Text = this.openFileDialog.FileName;
            }
        }

        private void btnTransformFile_Click(object sender, EventArgs e)
        {
            // The button always asks for PDF output through the CompiledType method.
            TransformFileToAuto(this.txtFile.Text, OutputType.Pdf, TransformMethod.CompiledType);
        }

        /// <summary>
        /// True for any non-empty text; it does not check that the file exists.
        /// </summary>
        private bool GetSrcFile(out string srcFile)
        {
            srcFile = this.txtFile.Text;
            return !string.IsNullOrEmpty(srcFile);
        }

        /// <summary>
        /// Passed to AttachmentExtractor.Extract as a callback; only the path is listed and the
        /// description is dropped.
        /// </summary>
        private void InsertAttachmentName(string filepath, string description)
        {
            this.listAttachments.Items.Add(filepath);
        }

        private void btnExtractAttachments_Click(object sender, EventArgs e)
        {
            string dirpath = Path.GetTempPath();
            string srcFile = string.Empty;
            if (GetSrcFile(out srcFile))
            {
                this.listAttachments.SuspendLayout();
                // Cleared first so the list shows only the current file's attachments; with an
                // empty path, the old list stays.
                this.listAttachments.Items.Clear();
                AttachmentExtractor.Extract(srcFile, dirpath, this.InsertAttachmentName);
                this.listAttachments.ResumeLayout();
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Opens every listed attachment, not just the selected one.
            foreach (string attachment in this.listAttachments.Items)
            {
                FileHelper.OpenFile(attachment);
            }
        }
        #endregion

        private void LoadTransformers()
        {
            Assembly ass = Assembly.GetExecutingAssembly();
            foreach (Type type in ass.GetTypes())
            {
                // Matches by interface name; type.ToString() gives the full name that
                // CreateInstance needs to resolve the type.
                if (type.GetInterface("ITransformer") != null)
                {
                    ITransformer module = (ITransformer)ass.CreateInstance(type.ToString());
                    this.transformers.Add(module);
                }
            }
        }

        private void ClearOutput()
        {
            this.txtDstFile.Text = string.Empty;
        }

        private bool GetTransformer(TransformContext context, ContentType contentType, TransformMethod method, OutputType output)
        {
            // The first match wins when several transformers share all three keys; null if none
            // match.
            ITransformer transformer = this.transformers.Find(x=> x.ContentType == contentType && x.Method == method && x.Output == output);
            context.Transformer = transformer;
            return transformer != null;
        }

        private bool GetDisplayFilename(TransformContext context)
        {
            context.DisplayFilename = this.txtFile.Text;
            return true;
        }

        private void GetPrintNodes(TransformContext context)
        {
            context.PrintNodes = this.chkDisplayNodes.Checked;
        }

        private void GetCompanyName(TransformContext context)
        {
            context.ProductName = Properties.Resources.COMPANYFILENAME;
        }

        private void GetSettings(TransformContext context)
        {
            GetDisplayFilename(context);
            GetPrintNodes(context);
            GetCompanyName(context);
        }

        /// <summary>
        /// Transform the src-file into an dest file.
        /// </summary>
        /// <param name="srcFile"> the source file </param>
        /// <param name="output"> the output type </param>
        private void TransformFileToAuto(string srcFile, OutputType output, TransformMethod method)
        {
            // Cleared before any check, so an unsupported file or a missing transformer leaves the
            // field empty.
            ClearOutput();
            TransformContext context = new TransformContext();
            context.SrcFile = srcFile;
            ContentType content = SourceSelector.GetXRechnungType(context.SrcFile);

            // Only invoices and credit notes go on; any other content type returns with no
            // message.
            if (content != ContentType.Invoice && content != ContentType.CreditNote)
            {
                return;
            }
            if (GetTransformer(context, content, method, output))
            {
                GetSettings(context);
                TimeSpan timeUsed;
                // On failure the exception is shown, but context.Result is still written to the
                // output field afterwards.
                if (!context.Transform(out timeUsed))
                {
                    MessageBox.Show(context.Exception.ToString());
                }

                this.txtDstFile.Text = context.Result;
            }
        }

        private void VisualizerForm_Load(object sender, EventArgs e)
        {
            LoadTransformers();
        }
    }
}
