using System;
using System.IO;
using System.Reflection;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.Braderio.Bilu.Bll.Wenshu;
using Talrilix.Utils;

namespace Talrilix.Report.TemplatePack
{
    /// <summary>
    /// The blank bilu forms BiLuTemplateReport (Talrilix.Braderio.Bilu.Bll) prints, as T_WS_BiLuTemplateConfig.BLLJ names them
    /// (data\BiLuTemplate\frx\&lt;name&gt;.frx, its Word copy in ...\word\&lt;name&gt;.doc): Templates/BiLuTemplate/frx
    /// and word go to run/data/BiLuTemplate/frx and word, each under the name PubMethod.GetFileNameEncryptPath
    /// makes, encrypted with the key BiLuTemplateReport decrypts them with (its own constant).
    /// </summary>
    internal static class BiLuTemplatePack
    {
        public static void Place(string source, string run)
        {
            string key = (string)typeof(BiLuTemplateReport).GetField("ENCRYPT_KEY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (string folder in new[] { "frx", "word" })
            {
                string to = Path.Combine(run, "data", "BiLuTemplate", folder);
                Directory.CreateDirectory(to);
                foreach (var file in Directory.GetFiles(Path.Combine(source, "BiLuTemplate", folder)))
                {
                    string target = PubMethod.GetFileNameEncryptPath(Path.GetFileName(file), to);
                    File.WriteAllBytes(target, ContentEncrypt.EncryptBytes(File.ReadAllBytes(file), key));
                    Console.WriteLine("{0} -> {1}", file, target);
                }
            }
        }
    }
}
