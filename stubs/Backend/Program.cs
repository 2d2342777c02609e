// Stand-in for the utility's servers: the console start of BackendServer. Usage: Backend.exe [--verbose] [data.json]
// Prints one line when it listens; stops on Ctrl+C or when standard input is closed.
using System;
using System.Linq;
using System.Threading;

namespace zennorex.Backend
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var server = new BackendServer(null, args.FirstOrDefault(a => !a.StartsWith("--"))))
            {
                if (args.Contains("--verbose")) server.RequestLog = Console.WriteLine;
                server.Start();
                Console.WriteLine("Backend stand-in listening on " + server.BaseUrl + " (data " + server.DataFile + ")");
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                new Thread(() => { try { while (Console.In.ReadLine() != null) { } } catch (Exception) { } stop.Set(); }) { IsBackground = true }.Start();
                stop.Wait();
            }
            return 0;
        }
    }
}
