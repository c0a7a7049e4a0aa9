/*
 * Wraps one accounting export format behind a single facade. Initialize picks one of a fixed set
 * of format names, creates the matching IAccountingExport object and calls that object's own
 * Initialize. After that, ExportPath, Post and WritePersonalAccountToFile pass through to it.
 * Until a known name has been given, the initialized flag stays false: the path reads as empty,
 * setting it does nothing and both posting methods return false. Callers build a record with
 * BeginPostingRecord, fill its header and lines, then hand it to Post, which counts successful
 * calls in GetNoPostings.
 */
using SolleMex.Schema;
using System;
using System.Collections.Generic;
using System.Linq;
using SolleMex.Export;

namespace SolleMex
{
    public class AccountingExport
    {
        /// <summary>
        /// Number of Post calls that returned true since the last Initialize; failed posts and
        /// personal account writes are not counted.
        /// </summary>
        public int GetNoPostings { get; set; }

        /// <summary>
        /// Set only in Initialize once a known format was created, and it guards every use of
        /// exportObject, which is null until then.
        /// </summary>
        private bool initialized;
        private IAccountingExport exportObject;

        public string ExportPath
        {
            get
            {
                if (initialized)
                    return exportObject.ExportPath;
                return string.Empty;
            }
            // Before a successful Initialize the value is dropped, so the path has to be set after
            // Initialize.
            set
            {
                if (initialized)
                    exportObject.ExportPath = value;
            }
        }

        public AccountingExport()
        {
            initialized = false;
        }

        public void Initialize(string FIBUType)
        {
            List<string> fibuTypes = GetAvailableFibuTypes();

            // The counter is reset even when the name turns out to be unknown; in that case an
            // export object from an earlier call, and its initialized flag, stay in place.
            GetNoPostings = 0;

            if (fibuTypes.Contains(FIBUType) == false)
            {
                return;
            }

            // Names match exactly and case-sensitively, and each case runs the same three steps. A
            // new format needs an entry here and in GetAvailableFibuTypes, otherwise the Contains
            // check above returns early.
            switch (FIBUType)
            {
                case "Win1A-Fibu":
                    exportObject = new Export.ExportWin1A_FIBU();
                    exportObject.Initialize();
                    initialized = true;
                    break;

                case "IGEL":
                    exportObject = new Export.ExportIGEL();
                    exportObject.Initialize();
                    initialized = true;
                    break;

                case "DATEV CSV":
                    exportObject = new Export.ExportDATEVCSV();
                    exportObject.Initialize();
                    initialized = true;
                    break;

                case "DVO":
                    exportObject = new Export.ExportDVO();
                    exportObject.Initialize();
                    initialized = true;
                    break;

                case "EU FIBU":
                    exportObject = new Export.ExportEUFIBU();
                    exportObject.Initialize();
                    initialized = true;
                    break;

                case "BMD":
                    exportObject = new Export.ExportBMD();
                    exportObject.Initialize();
                    initialized = true;
                    break;

                case "BMD NTCS":
                    exportObject = new Export.ExportBMDNTCS();
                    exportObject.Initialize();
                    initialized = true;
                    break;

                case "RZL":
                    exportObject = new Export.ExportRZL();
                    exportObject.Initialize();
                    initialized = true;
                    break;
            }
        }

        /// <summary>
        /// Gets the available fibu types.
        /// </summary>
        /// <returns>List{String}.</returns>
        public List<string> GetAvailableFibuTypes()
        {
            return new List<string>() { "RZL", "BMD", "EU FIBU", "Win1A-Fibu", "IGEL", "DVO", "BMD NTCS", "DATEV CSV" };
        }

        /// <summary>
        /// Führt eine Buchung durch.
        /// </summary>
        /// <param name="postingRecord">Die Buchung</param>
        /// <returns>True => O.K., False => Fehler bei der Buchung</returns>
        public bool Post(cPostingRecord postingRecord)
        {
            // Only successful posts raise the counter: two accepted records and one rejected one
            // leave GetNoPostings at 2.
            if (initialized)
            {
                bool useSport = exportObject.Post(postingRecord);

                if (useSport)
                    GetNoPostings++;

                return useSport;
            }
            return false;
        }

        /// <summary>
        /// Writen a request to the peko file to document a change of a personal account.
        /// </summary>
        /// <param name="postingRecord">The request to document the change of the personal accounts.</param>
        /// <returns>True: o.k., false: something failed</returns>
        public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            bool success = false;

            if (initialized)
            {
                success = exportObject.WritePersonalAccountToFile(postingRecord);
            }
            return success;
        }

        /// <summary>
        /// Starte eine neue Buchung.
        /// </summary>
        /// <returns>Die Buchung</returns>
        public cPostingRecord BeginPostingRecord()
        {
            return new cPostingRecord();
        }
    }
}
