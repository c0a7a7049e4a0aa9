using System.Collections.Generic;

namespace velrolor
{
    /// <summary>
    /// The int handles the native host holds for managed objects. Handles start at 1, so 0 never
    /// names an object.
    /// </summary>
    public static class HandleTable
    {
        private static readonly Dictionary<int, object> table = new Dictionary<int, object>();
        private static int nextHandle = 1;

        public static int AddEnv(object env)
        {
            lock (table)
            {
                int handle = nextHandle++;
                table.Add(handle, env);
                return handle;
            }
        }

        /// <summary>
        /// Null when the handle is unknown or was deleted.
        /// </summary>
        public static object GetEnv(int handle)
        {
            lock (table)
            {
                object env;
                return table.TryGetValue(handle, out env) ? env : null;
            }
        }

        /// <summary>
        /// Only forgets the object; nothing is closed or disposed.
        /// </summary>
        public static void DelEnv(int handle)
        {
            lock (table)
            {
                table.Remove(handle);
            }
        }
    }
}
