/*
 * Lets callers work on ZipDatei archives through integer handles. Creating or opening stores a
 * ZipDatei in a locked dictionary under the next handle. The remaining methods look the handle up
 * and forward to that ZipDatei, except FreeArchive, which removes it. Handles start at 1 and only
 * grow, so 0 from OpenArchive means failure.
 */
using System;
using System.Collections.Generic;

namespace velrolor.Zip
{
    /// <summary>
    /// The archive functions the native host calls; each archive is known by a handle from this
    /// class's own table (starting at 1, 0 when opening failed) until FreeArchive.
    /// </summary>
    public static class ZipArchive
    {
        private static readonly Dictionary<int, ZipDatei> archive = new Dictionary<int, ZipDatei>();
        private static int nextHandle = 1;

        private static int Add(ZipDatei zip)
        {
            lock (archive)
            {
                archive.Add(nextHandle, zip);
                // Returns the handle just stored, then advances it: the first archive gets 1, the
                // second 2.
                return nextHandle++;
            }
        }

        private static ZipDatei Get(int env)
        {
            lock (archive)
            {
                // An unknown or freed handle throws KeyNotFoundException, which the forwarding
                // methods do not catch.
                return archive[env];
            }
        }

        public static int CreateArchive()
        {
            return Add(new ZipDatei());
        }

        public static int OpenArchive(string file, bool silent)
        {
            try
            {
                return Add(new ZipDatei(file, silent));
            }
            catch (Exception ex)
            {
                // A constructor failure, such as a file that is not a ZIP, is shown only when not
                // silent; either way 0 comes back and no handle is taken.
                if (!silent)
                    Msg.Fehler(ex.Message);
            }
            return 0;
        }

        public static void SetSilent(int env)
        {
            Get(env).Silent = true;
        }

        public static void SetCompressionLevel(int env, int level)
        {
            Get(env).Kompression = level;
        }

        public static bool Packen(int env, string file)
        {
            return Get(env).Packen(file);
        }

        public static bool EntpackeDatei(int env, string datei, string pfad)
        {
            // ZipDatei.Entpacken takes the target folder first and the entry name second, the
            // reverse of this method's parameters.
            return Get(env).Entpacken(pfad, datei);
        }

        public static bool Entpacken(int env)
        {
            return Get(env).Entpacken();
        }

        public static bool Entpacken(int env, string path)
        {
            return Get(env).Entpacken(path);
        }

        /// <summary>
        /// Unpacks into a new temporary folder and returns it; null when unpacking failed.
        /// </summary>
        public static string TemporaerEntpacken(int env)
        {
            string dir = Temp.Temp.GetTmpDir();
            // The folder comes from Temp.GetTmpDir before unpacking; on failure the caller gets
            // null instead of its path.
            return Get(env).Entpacken(dir) ? dir : null;
        }

        public static bool AddFile(int env, string file)
        {
            return Get(env).AddFile(file);
        }

        public static bool AddDirectory(int env, string dir)
        {
            return Get(env).AddDirectory(dir);
        }

        public static int GetEntrieCount(int env)
        {
            return Get(env).GetEntrieNames().Length;
        }

        public static string[] GetEntrieNames(int env)
        {
            return Get(env).GetEntrieNames();
        }

        public static void FreeArchive(int env)
        {
            lock (archive)
            {
                archive.Remove(env);
            }
        }
    }
}
