using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace velrolor.Zip
{
    /// <summary>
    /// One ZIP archive: an existing file to list and unpack, or files gathered to be packed. Errors
    /// come back as false and are shown in a message box unless the archive is silent.
    /// </summary>
    public class ZipDatei
    {
        private string file;
        private bool silent;
        private CompressionLevel level = CompressionLevel.Optimal;
        /// <summary>
        /// Entry name and file path of each file still to be packed.
        /// </summary>
        private List<KeyValuePair<string, string>> neu = new List<KeyValuePair<string, string>>();

        internal ZipDatei()
        {
        }

        /// <summary>
        /// Throws when the file cannot be read as a ZIP archive.
        /// </summary>
        public ZipDatei(string file, bool silent)
        {
            this.file = file;
            this.silent = silent;
            using (Open())
            {
            }
        }

        internal bool Silent
        {
            set { silent = value; }
        }

        /// <summary>
        /// 0 stores only, 1 to 5 packs fast, 6 to 9 packs best.
        /// </summary>
        internal int Kompression
        {
            set { level = value <= 0 ? CompressionLevel.NoCompression : value < 6 ? CompressionLevel.Fastest : CompressionLevel.Optimal; }
        }

        private System.IO.Compression.ZipArchive Open()
        {
            FileStream fs = System.IO.File.OpenRead(file);
            try
            {
                return new System.IO.Compression.ZipArchive(fs, ZipArchiveMode.Read);
            }
            catch
            {
                fs.Dispose();
                throw;
            }
        }

        private bool Fehler(Exception ex)
        {
            if (!silent)
                Msg.Fehler(ex.Message);
            return false;
        }

        /// <summary>
        /// Names (with their folders) of the files in the archive; before the first Packen, the
        /// names of the files added so far.
        /// </summary>
        public string[] GetEntrieNames()
        {
            List<string> names = new List<string>();
            if (file == null)
            {
                foreach (KeyValuePair<string, string> e in neu)
                    names.Add(e.Key);
            }
            else
            {
                using (System.IO.Compression.ZipArchive zip = Open())
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.Name.Length > 0)
                            names.Add(entry.FullName);
                    }
                }
            }
            return names.ToArray();
        }

        public bool Entpacken(string dir)
        {
            return Entpacken(dir, null);
        }

        /// <summary>
        /// Unpacks the one entry named datei (or all entries when it is null) below dir, keeping the
        /// folders of the archive.
        /// </summary>
        internal bool Entpacken(string dir, string datei)
        {
            try
            {
                bool found = false;
                using (System.IO.Compression.ZipArchive zip = Open())
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.Name.Length == 0)
                            continue;
                        if (datei != null && string.Compare(entry.FullName.Replace('\\', '/'), datei.Replace('\\', '/'), true) != 0)
                            continue;

                        string ziel = Path.Combine(dir, entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(ziel));
                        using (Stream src = entry.Open())
                        using (FileStream dst = new FileStream(ziel, FileMode.Create))
                        {
                            src.CopyTo(dst);
                        }
                        found = true;
                    }
                }
                if (!found && datei != null)
                    throw new FileNotFoundException(datei);
                return true;
            }
            catch (Exception ex)
            {
                return Fehler(ex);
            }
        }

        /// <summary>
        /// Unpacks next to the archive file.
        /// </summary>
        internal bool Entpacken()
        {
            return Entpacken(Path.GetDirectoryName(Path.GetFullPath(file)), null);
        }

        internal bool AddFile(string datei)
        {
            if (!System.IO.File.Exists(datei))
                return Fehler(new FileNotFoundException(datei));

            neu.Add(new KeyValuePair<string, string>(Path.GetFileName(datei), datei));
            return true;
        }

        /// <summary>
        /// Adds every file below dir; the entries sit in a folder named like dir.
        /// </summary>
        internal bool AddDirectory(string dir)
        {
            if (!Directory.Exists(dir))
                return Fehler(new DirectoryNotFoundException(dir));

            string root = Path.GetFullPath(dir).TrimEnd('\\', '/');
            string name = Path.GetFileName(root);
            foreach (string datei in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                neu.Add(new KeyValuePair<string, string>((name + datei.Substring(root.Length)).Replace('\\', '/'), datei));
            return true;
        }

        /// <summary>
        /// Writes the added files into target: into this archive when target is its own file, else
        /// into a new file that replaces any old one. The archive then is target.
        /// </summary>
        internal bool Packen(string target)
        {
            try
            {
                bool update = file != null && string.Compare(Path.GetFullPath(file), Path.GetFullPath(target), true) == 0;
                using (FileStream fs = new FileStream(target, update ? FileMode.Open : FileMode.Create))
                using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(fs, update ? ZipArchiveMode.Update : ZipArchiveMode.Create))
                {
                    foreach (KeyValuePair<string, string> e in neu)
                    {
                        ZipArchiveEntry old = update ? zip.GetEntry(e.Key) : null;
                        if (old != null)
                            old.Delete();

                        ZipArchiveEntry entry = zip.CreateEntry(e.Key, level);
                        entry.LastWriteTime = System.IO.File.GetLastWriteTime(e.Value);
                        using (Stream dst = entry.Open())
                        using (FileStream src = System.IO.File.OpenRead(e.Value))
                        {
                            src.CopyTo(dst);
                        }
                    }
                }
                neu.Clear();
                file = target;
                return true;
            }
            catch (Exception ex)
            {
                return Fehler(ex);
            }
        }
    }
}
