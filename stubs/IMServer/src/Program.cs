// Stand-in for the IM server: the console start.
// IMServer.exe --port N --http-port M [--seed seed.json]
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace IMServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i].TrimStart('-')] = args[i + 1];
            }
            if (!options.TryGetValue("port", out var port) || !options.TryGetValue("http-port", out var httpPort))
            {
                Console.Error.WriteLine("usage: IMServer.exe --port N --http-port M [--seed seed.json]");
                return 2;
            }
            var seed = options.TryGetValue("seed", out var file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var server = new Server(int.Parse(port), int.Parse(httpPort), Store.Load(seed));
            server.Start();
            Console.WriteLine($"IM server stand-in on 127.0.0.1: socket {port}, HTTP http://127.0.0.1:{httpPort}/api");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
