using System;
using System.Diagnostics;

namespace pelsaria.XRechnungTransformer
{
    /// <summary>
    /// Input, settings and result of one transformation.
    /// </summary>
    public class TransformContext
    {
        public string SrcFile { get; set; }
        public ITransformer Transformer { get; set; }
        public string DisplayFilename { get; set; }
        public bool PrintNodes { get; set; }
        public string ProductName { get; set; }
        public string Result { get; set; }
        public Exception Exception { get; private set; }

        /// <summary>
        /// Runs the transformer and opens the written file; on failure the exception is kept in
        /// Exception and false is returned.
        /// </summary>
        public bool Transform(out TimeSpan timeUsed)
        {
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                this.Transformer.Transform(this);
                FileHelper.OpenFile(this.Result);
            }
            catch (Exception ex)
            {
                this.Exception = ex;
            }
            timeUsed = watch.Elapsed;
            return this.Exception == null;
        }
    }
}
