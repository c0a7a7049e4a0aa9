using System;
using System.Collections.Generic;

namespace pelsaria.PDF
{
  /// <summary>
  /// Formular, das von den fibu-spezifischen Formularteilen aufgerufen wird.
  /// Initialisiert, befeht einen PDF-Viewer.
  /// </summary>
  public interface IPdfForm
  {
    /// <summary>
    /// Fenster initialisieren
    /// </summary>
    /// <param name="iPdfMsg">Nachrichtennummer «NC7»</param>
    /// <param name="hwndReceiver">«NC1»</param>
    /// <param name="bFormular">Soll AcroFormular Ausgebbbar sein?</param>
    /// <param name="buttons"></param>
    /// <returns>IntPtr des erzeugten Fensters</returns>
    IntPtr Init(int iPdfMsg, IntPtr hwndReceiver, bool bFormular, List<PdfActionDescription> pdfActions, PdfActionHelper pdfPrint);

    /// <summary>
    /// Fenster zeigen
    /// </summary>
    void Show();

    /// <summary>
    /// PdfFormContainer returns -1 when no form exists or the query throws, so callers must treat
    /// -1 as "no zoom" and not as a zoom value.
    /// </summary>
    int GetZoom();

    /// <summary>
    /// Fenster schließen
    /// </summary>
    void OnDestroy();

    /// <summary>
    /// Das Formular ändert die Größe
    /// </summary>
    /// <param name="cx"></param>
    /// <param name="cy"></param>
    void OnSize(int cx, int cy);

    /// <summary>
    /// Das Formular soll sich neu zeichnen.
    /// </summary>
    void Refresh();

    /// <summary>
    /// Das Formular soll sich neu zeichner
    /// </summary>
    void UpdateWindow(bool bUpdate);

    /// <summary>
    /// Der Pfad der aktuellen Datei und deren Zeichenobjekte etc.
    /// </summary>
    void SetReportInfo(string path, string programpath, string destPath, string drawObjectText, int nInitialZoom);

    /// <summary>
    /// Command ausführen
    /// </summary>
    /// <param name="cmd"></param>
    void OnCommand(pelsaria.PDF.Command cmd);

    /// <summary>
    /// Status abfragen eines Commands
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    int OnUpdateCommand(pelsaria.PDF.Command cmd);

    /// <summary>
    /// Zeichenobjekte gelöscht oder verändert worden sind?
    /// </summary>
    /// <returns></returns>
    bool IsModified();

    /// <summary>
    /// Filename abfragen
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    bool GetFilename(ref string filename);

    /// <summary>
    /// Datei speichern
    /// </summary>
    /// <returns></returns>
    bool Save();

    /// <summary>
    /// den aktuellen Report nach dem letzten File-Load neu drucken
    /// </summary>
    void Render();

    /// <summary>
    /// In PdfFormContainer this is null before Init and after OnDestroy, and also when form
    /// construction in Init fails. Callers must check it before use.
    /// </summary>
    PdfForm Form { get; }
  }
}
