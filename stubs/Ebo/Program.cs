// Starts the EBO stand-in: EboStandIn.exe [port] [user:password[:disabled|:unconfirmed] ...]
using System;

namespace Stubs.Ebo
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var service = new EboService())
            {
                for (int i = 1; i < args.Length; i++)
                {
                    string[] user = args[i].Split(':');
                    service.AddUser(user[0], user[1], user.Length > 2 ? user[2] : "");
                }
                service.Start(args.Length > 0 ? int.Parse(args[0]) : 8741);
                Console.WriteLine("EBO stand-in at " + service.Url + " (Ctrl+C stops it)");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
