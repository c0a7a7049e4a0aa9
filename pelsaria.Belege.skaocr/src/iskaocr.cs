using System;
using System.IO;
using pelsaria.Belege.skaocr.Util;
using pelsaria.Belege.skaocr.XML;

namespace pelsaria.Belege.skaocr
{
    /// <summary>
    /// The library's entry for the host: set-up, the account assignments and the field words,
    /// and the one receipt dialog.
    /// </summary>
    public static class iskaocr
    {
        public static string ProgrammPfad { get; private set; }

        public static ISakoZuordungStorage SakozuordStorage { get; set; }

        public static Bezeichner Bezeichner { get; private set; } = new Bezeichner();

        public static Einstellungen Einstellungen { get; private set; } = new Einstellungen();

        /// <summary>
        /// skaproc.exe, the PDF worker, is looked for in the program folder.
        /// </summary>
        public static void Init(string programPath)
        {
            ProgrammPfad = programPath;
            Skaproc.Pfad = Path.Combine(programPath, "skaproc.exe");
            Einstellungen = Einstellungen.Load();
        }

        public static void LoadSakoZuordnung()
        {
            Sakozuord.sakozuord.Load(SakozuordStorage);
        }

        /// <summary>
        /// The shipped field words, then the user's.
        /// </summary>
        public static void LoadBezeichner(string sakoPath, string userPath)
        {
            Bezeichner bezeichner = new Bezeichner();
            bezeichner.Load(sakoPath);
            bezeichner.Load(userPath);
            Bezeichner = bezeichner;
        }

        /// <summary>
        /// Opens the dialog (or brings it forward) on a receipt for the host's booking dialog.
        /// </summary>
        public static EFMainfrmForm ShowMainfrm(IOCRInterface ocrInterface, IntPtr hBuchungsDialog, BelegType type, string datei)
        {
            if (EFMainfrmForm.mainfrm == null)
            {
                new EFMainfrmForm(ocrInterface, hBuchungsDialog, type);
            }
            EFMainfrmForm.mainfrm.Show();
            EFMainfrmForm.mainfrm.Activate();
            if (!string.IsNullOrEmpty(datei))
            {
                EFMainfrmForm.mainfrm.OpenDocument(datei);
            }
            return EFMainfrmForm.mainfrm;
        }

        /// <summary>
        /// Closes the dialog; true if there was one.
        /// </summary>
        public static bool CloseMainfrm()
        {
            if (EFMainfrmForm.mainfrm == null)
            {
                return false;
            }
            EFMainfrmForm.mainfrm.Schliessen();
            return true;
        }

        /// <summary>
        /// Closes the dialog if it is on screen.
        /// </summary>
        public static void CloseIfActive()
        {
            if (EFMainfrmForm.mainfrm != null && EFMainfrmForm.mainfrm.Visible)
            {
                EFMainfrmForm.mainfrm.Schliessen();
            }
        }

        public static void Exit()
        {
            CloseMainfrm();
            if (SakozuordStorage != null)
            {
                SakozuordStorage.OnExit();
            }
        }
    }
}
