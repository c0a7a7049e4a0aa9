using System;
using PDFViewerLib;


namespace pelsaria.PDF
{
	/// <summary>
	/// Only code in this assembly can create it. FileName stays null until set, and GetFilename
	/// reports that as false.
	/// </summary>
	public class PdfSettings
	{
		protected internal PdfSettings()
		{
		}

		/// <summary>
		/// Der Name des aufgerufenen Filens 
		/// </summary>
		protected internal String FileName { get; set; }

		protected internal String ProgramPath { get; set; }
	}
}
