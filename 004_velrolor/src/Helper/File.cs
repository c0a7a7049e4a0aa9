using System.IO;

namespace velrolor.Helper
{
    public static class File
    {
        /// <summary>
        /// Appends the directory separator unless the path already ends with one.
        /// </summary>
        public static string AddBackslash(string path)
        {
            if (path.Length > 0 && (path[path.Length - 1] == Path.DirectorySeparatorChar || path[path.Length - 1] == Path.AltDirectorySeparatorChar))
                return path;
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Deletes the files and subfolders of dir, and dir itself when bDeleteDir is set. Files
        /// that are in use are skipped, so the rest is still removed.
        /// </summary>
        public static void RecDeleteDir(DirectoryInfo dir, bool bDeleteDir)
        {
            foreach (FileInfo fi in dir.GetFiles())
            {
                try
                {
                    fi.Attributes = FileAttributes.Normal;
                    fi.Delete();
                }
                catch (IOException) { }
                catch (System.UnauthorizedAccessException) { }
            }
            foreach (DirectoryInfo di in dir.GetDirectories())
                RecDeleteDir(di, true);
            if (bDeleteDir)
            {
                try
                {
                    dir.Delete(false);
                }
                catch (IOException) { }
                catch (System.UnauthorizedAccessException) { }
            }
        }
    }
}
