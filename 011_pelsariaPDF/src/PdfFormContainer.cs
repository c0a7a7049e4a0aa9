using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using pelsaria.Shared;

// Funktionsaufruf Dialog, von den fibu-spezifischen Formularteilen
namespace pelsaria.PDF
{
	/// <summary>
	/// Wraps one PdfForm for the host. Show, GetZoom, OnDestroy, OnSize and Refresh do nothing once
	/// the form is gone. The methods after SetReportInfo still call the form and throw if Init has
	/// not run or OnDestroy has cleared it.
	/// </summary>
	public class PdfFormContainer : IPdfForm
	{
		#region Private Member

		/// <summary>
		/// Eigenschaftspanel
		/// </summary>
		private PdfForm pdfform = null;

		/// <summary>
		/// Die Fehler-Message-Box: die gesamte Methode sollte in einen try-catch block eingebaut 
		/// werden sowohl wegen der Benutzerabbrüche als auch wegen der eventuellen Fehlern, die in
		/// dem alten Umfeld auftreten könnten.
		/// </summary>
		/// <param name="message"></param>
		private static StringBuilder title = new StringBuilder(256); //Standard-Titel

		/// <summary>
		/// The shared title buffer is filled only while it is empty. Once it holds text, every
		/// later message box reuses it without another lookup.
		/// </summary>
		private static void ShowErrMsg(String message)
		{
			if (title.Length == 0) // Kein Titel
			{
				User32Helper.Send(0, title); // Fester Titel
			}
			MessageBox.Show(message, title.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		#endregion

		#region PDFViewer.NET Member

		public PdfForm Form { get { return pdfform; } }

		/// <summary>
		/// initialisiert das Formular, damit es per Befehlen bedient werden kann.
		/// </summary>
		/// <param name="hwndReceiver">Fenster-Handle des Hauptfensters, das den Dialog erzeugt</param>
		/// <param name="iCockpitMsg">Nachrichten-Nr als Befehls-Empfangsnachricht im Hauptfenster</param>
		public IntPtr Init(int iCockpitMsg, IntPtr hwndReceiver, bool bFormular, List<PdfActionDescription> pdfActions, PdfActionHelper pdfPrint)
		{
			try
			{
				// These are static, so they are shared by every container, and a second Init
				// overwrites them for all of them.
				User32Helper.iMsg = iCockpitMsg;
				User32Helper.hwndFibu = hwndReceiver; //Hier ist die Fibu
			
				pdfform = new PdfForm(bFormular, pdfActions, pdfPrint);
				return this.pdfform.Handle;
			}
			catch (Exception ex)
			{
				ShowErrMsg(ex.ToString()); //Per Message 
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// zeigt das Formular an und aktiviert es
		/// </summary>
		public void Show()
		{
			try
			{
				if (pdfform != null)
				{
					pdfform.Show();
				}
			}
			catch (Exception ex)
			{
				ShowErrMsg(ex.ToString()); //Per Message 
			}
		}

		public int GetZoom()
		{
			try
			{
				// -1 means there is no form or the query failed. The host cannot tell these two
				// cases apart.
				int iZoom = -1;
				if (pdfform != null)
				{
					iZoom = pdfform.GetZoom();
				}
				return iZoom;
			}
			catch (Exception ex)
			{
				ShowErrMsg(ex.ToString()); //Per Message 
			}
			return -1;
		}

		/// <summary>
		/// Wird aufgerufen, wenn das Programm beendet wird: schließt das Formular und gibt es frei.
		/// </summary>
		public void OnDestroy()
		{
			try
			{
				if (pdfform != null)
				{
					pdfform.Close();
				}
				// Cleared even when Close succeeds, so the null-checked methods become no-ops
				// after this call.
				pdfform = null;
			}
			catch (Exception ex)
			{
				ShowErrMsg(ex.ToString()); //Per Message 
			}
		}

		/// <summary>
		/// Verarbeitet die Größenänderung des Formulars
		/// </summary>
		/// <param name="cx"></param>
		/// <param name="cy"></param>
		public void OnSize(int cx, int cy)
		{
			try
			{
				if (pdfform == null) return;
				// Assigns only when the size differs, so repeating the current size triggers no
				// resize. Width and Height are set one after the other, not as one step.
				if (pdfform.Width != cx || pdfform.Height != cy)
				{
					pdfform.Width = cx;
					pdfform.Height = cy;
				}
			}
			catch (Exception ex)
			{
				ShowErrMsg(ex.ToString()); //Per Message 
			}
		}

		public void Refresh()
		{
			try
			{
				if (pdfform != null)
				{
					pdfform.Refresh();
				}
			}
			catch (Exception ex)
			{
				ShowErrMsg(ex.ToString()); //Per Message 
			}
		}
		public void UpdateWindow(bool bUpdate)
		{

		}


		/// <summary>
		/// setzt den Namen der PDF-Datei und den Namen des EXE-Programmpfads
		/// </summary>
		/// <param name="path">PDF-Datei</param>
		/// <param name="programpath">EXE-Programmpfad</param>
		public void SetReportInfo(string path, string programpath, string destPath, string drawObjectText, int initialZoom)
		{
			// Has no try/catch, unlike Show or OnSize, so load errors reach the caller instead of
			// a message box.
			pdfform.LoadPDF(path, false, programpath, destPath, drawObjectText, initialZoom);
		}
		#endregion PDFViewer.NET Member

		/// <summary>
		/// Befehl ausführen: 
		/// </summary>
		/// <param name="cmd"></param>
		public void OnCommand(pelsaria.PDF.Command cmd)
		{
			try
			{
				// The enum member name is the lookup key, so renaming a Command member changes
				// which action it finds. 0 means no action, and then nothing runs.
				int action = pdfform.GetAction(cmd.ToString());

				if (action != 0)
				{
					pdfform.ExecuteAction(action, false);
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// Prüfen ob ein Befehl möglich ist
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		public int OnUpdateCommand(pelsaria.PDF.Command cmd)
		{
			try
			{
				int action = pdfform.GetAction(cmd.ToString());

				if (action != 0)
				{
					// Returns the viewer's answer for this action. The method returns 0 when the
					// command maps to no action or the query throws.
					return pdfform.pdfViewer.Command(586, action);
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
			}

			return 0;
		}

		/// <summary>
		/// Zustandsabfragemethoden
		/// </summary>
		/// <returns></returns>
		public bool IsModified()
		{
			return pdfform.IsModified();
		}

		/// <summary>
		/// Übergibt den Filename
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public bool GetFilename(ref string filename)
		{
			// The out value is assigned even when it is null or empty. Only a non-empty name
			// returns true.
			filename = pdfform.Settings.FileName;
			return !string.IsNullOrEmpty(filename);
		}

		/// <summary>
		/// Speichert eine veränderte PDF-Datei
		/// </summary>
		/// <returns></returns>
		public bool Save()
		{
			return pdfform.Save();
		}

		/// <summary>
		/// Rendert das Formular
		/// </summary>
		public void Render()
		{
			pdfform.Render();
		}
	} /* PdfFormContainer */
}
