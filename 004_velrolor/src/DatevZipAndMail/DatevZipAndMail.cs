using System.Collections.Generic;
using System.IO;

namespace velrolor.DatevZipAndMail
{
    /// <summary>
    /// The files of one DATEV export folder, handed to the host one by one for zipping and mailing.
    /// </summary>
    public static class DatevZipAndMail
    {
        private static Queue<string> files = new Queue<string>();

        /// <summary>
        /// Lists the files directly in the folder, sorted by name; false when the folder is missing
        /// or holds no file.
        /// </summary>
        public static bool OpenMultipleFiles(string directory)
        {
            files.Clear();
            if (!Directory.Exists(directory))
                return false;

            string[] names = Directory.GetFiles(directory);
            System.Array.Sort(names, System.StringComparer.OrdinalIgnoreCase);
            foreach (string name in names)
                files.Enqueue(name);

            return files.Count > 0;
        }

        /// <summary>
        /// Full path of the next file, or null when the list is used up.
        /// </summary>
        public static string GetNextFile()
        {
            return files.Count > 0 ? files.Dequeue() : null;
        }
    }
}
