// Starts the OnlineAkte stand-in: OnlineAkteStandIn.exe [port] [kanzlei/user/password ...];
// the input line "gericht N" marks file N as handed to court.
using System;

namespace Stubs.OnlineAkte
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var service = new OnlineAkteService())
            {
                for (int i = 1; i < args.Length; i++)
                {
                    string[] account = args[i].Split('/');
                    service.AddAccount(account[0], account[1], account[2]);
                }
                service.Start(args.Length > 0 ? int.Parse(args[0]) : 8731);
                Console.WriteLine("OnlineAkte stand-in at " + service.Url + " (Ctrl+C stops it)");
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.StartsWith("gericht "))
                        service.SetBeiGericht(int.Parse(line.Substring(8)));
                }
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
