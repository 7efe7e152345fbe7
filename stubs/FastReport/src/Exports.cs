// Stand-in for FastReport's exports (FastReport.Export.*; the engine is not served): each writes
// the prepared pages' text to the file.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace FastReport.Export
{
    public abstract class ExportBase
    {
        public PageRange PageRange { get; set; } = PageRange.All;

        /// <summary>1-based page written when PageRange is Current.</summary>
        public int CurPage { get; set; } = 1;

        internal abstract void Write(List<List<string>> pages, string fileName);
    }
}

namespace FastReport.Export.Pdf
{
    /// <summary>Writes the pages as text, one page after another separated by a form feed.</summary>
    public class PDFExport : ExportBase
    {
        internal override void Write(List<List<string>> pages, string fileName)
        {
            File.WriteAllText(fileName, string.Join("\f", pages.Select(p => string.Join("\n", p))), Encoding.UTF8);
        }
    }
}

namespace FastReport.Export.Image
{
    /// <summary>Draws the pages' text on a white A4-sized JPEG.</summary>
    public class ImageExport : ExportBase
    {
        internal override void Write(List<List<string>> pages, string fileName)
        {
            using (var bmp = new Bitmap(794, 1123))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new System.Drawing.Font(FontFamily.GenericSansSerif, 12f))
            {
                g.Clear(Color.White);
                g.DrawString(string.Join("\n", pages.SelectMany(p => p)), font, Brushes.Black, new RectangleF(40, 40, 714, 1043));
                // through a managed stream, so a path written with backslashes is found (MONO_IOMAP) as for the other exports
                using (var file = File.Create(fileName))
                {
                    bmp.Save(file, ImageFormat.Jpeg);
                }
            }
        }
    }
}

namespace FastReport.Export.RichText
{
    /// <summary>Writes the pages as an RTF document, a page break between pages.</summary>
    public class RTFExport : ExportBase
    {
        internal override void Write(List<List<string>> pages, string fileName)
        {
            var sb = new StringBuilder("{\\rtf1\\ansi\\deff0 ");
            for (int i = 0; i < pages.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append("\\page ");
                }
                foreach (var line in pages[i])
                {
                    foreach (var c in line)
                    {
                        if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                        else if (c == '\n') sb.Append("\\line ");
                        else if (c > 127) sb.Append("\\u").Append((short)c).Append('?');
                        else sb.Append(c);
                    }
                    sb.Append("\\par ");
                }
            }
            sb.Append('}');
            File.WriteAllText(fileName, sb.ToString(), Encoding.ASCII);
        }
    }
}
