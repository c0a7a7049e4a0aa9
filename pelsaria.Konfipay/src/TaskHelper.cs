using System.Threading.Tasks;

namespace pelsaria.Konfipay
{
    public static class TaskHelper
    {
        /// <summary>
        /// Starts the download on the thread pool, so a caller blocking on the task from a
        /// thread with a synchronization context does not wait on itself.
        /// </summary>
        public static Task<string> GetCamtFile(KonfipayClient client, string clientId)
        {
            return Task.Run(() => client.GetCamtFile(clientId));
        }
    }
}
