using System;
using System.IO;
using Talrilix.Utils;

namespace Talrilix.Report.TemplatePack
{
    /// <summary>
    /// TemplatePack &lt;Templates folder&gt; &lt;run folder&gt;: writes each template encrypted with the key the
    /// report code reads it with ("ZNBL"), under its encrypted name, where the code looks:
    /// BiluWord and BiluFrx under run/bin/data (GlobalParamReportServers.Start), WsWord under run/data.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string source = args[0];
            string run = args[1];
            Pack(Path.Combine(source, "BiluWord"), Path.Combine(run, "bin", "data", "BiluWord"));
            Pack(Path.Combine(source, "BiluFrx"), Path.Combine(run, "bin", "data", "BiluFrx"));
            Pack(Path.Combine(source, "WsWord"), Path.Combine(run, "data", "WsWord"));
            PackBilu(source, run);
            BiLuTemplatePack.Place(source, run);
            return 0;
        }

        /// <summary>
        /// Talrilix.Braderio.Bilu.Bll reads the bilu templates from run/data/BiluWord|BiluFrx/监察委/&lt;folder&gt;
        /// (GlobalParamChildren.GetPathWord/GetPathFrx), one folder for each GetReportPathFileName names.
        /// </summary>
        private static void PackBilu(string source, string run)
        {
            foreach (var folder in new[] { "通用监察委", "烟台监察委" })
            {
                Pack(Path.Combine(source, "BiluWord"), Path.Combine(run, "data", "BiluWord", "监察委", folder));
                Pack(Path.Combine(source, "BiluFrx"), Path.Combine(run, "data", "BiluFrx", "监察委", folder));
            }
        }

        private static void Pack(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
            {
                string name = ContentEncrypt.Encrypt(Path.GetFileNameWithoutExtension(file), "ZNBL") + Path.GetExtension(file);
                File.WriteAllBytes(Path.Combine(to, name), ContentEncrypt.EncryptBytes(File.ReadAllBytes(file), "ZNBL"));
                Console.WriteLine("{0} -> {1}", file, Path.Combine(to, name));
            }
        }
    }
}
