using System;

namespace pelsaria.Konfipay
{
    /// <summary>
    /// The bank API refused an uploaded file; Message holds its answer.
    /// </summary>
    public class FileUploadException : Exception
    {
        public FileUploadException(string message) : base(message)
        {
        }
    }
}
