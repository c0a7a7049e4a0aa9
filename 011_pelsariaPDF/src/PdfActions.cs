/*
 * Pairs a display text with a handler of the standard EventHandler shape; IPdfForm.Init takes a
 * list of these pairs.
 */
using System;

namespace pelsaria.PDF
{
	public delegate void PdfActionHelper(object sender, System.EventArgs e);

	public class PdfActionDescription
	{
		public PdfActionHelper PdfActionHelper { get; set; }
		public String PdfActionText { get; set; }
	}

}
