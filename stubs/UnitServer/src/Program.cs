// Stand-in for the unit server: the console start.
// UnitServer.exe --port N [--seed seed.json] [--app-key K] [--app-secret S] [--session-timeout seconds]
//                [--data dir] [--files dir]
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace UnitServer
{
    public static class Program
    {
        /// <summary>The app key / secret the client's seeded T_SYS_SETTING_LOCAL (API AppKey / AppSecret) holds.</summary>
        public const string DefaultAppKey = "talrilix-client";
        public const string DefaultAppSecret = "talrilix-unit-secret";

        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i].TrimStart('-')] = args[i + 1];
            }
            if (!options.TryGetValue("port", out var port))
            {
                Console.Error.WriteLine("usage: UnitServer.exe --port N [--seed seed.json] [--app-key K] [--app-secret S] [--session-timeout seconds] [--data dir] [--files dir]");
                return 2;
            }
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string Option(string name, string fallback) => options.TryGetValue(name, out var value) ? value : fallback;
            var server = new Server(int.Parse(port),
                Option("seed", Path.Combine(baseDir, "seed.json")),
                Option("app-key", DefaultAppKey),
                Option("app-secret", DefaultAppSecret),
                int.Parse(Option("session-timeout", "1800")),
                Option("data", Path.Combine(baseDir, "data")),
                Option("files", Path.Combine(baseDir, "files")));
            server.Start();
            Console.WriteLine($"unit server stand-in on http://127.0.0.1:{port}/ (UnitServerUrl http://127.0.0.1:{port}/rest)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
