// Stand-in for Aspose.Words.Range (Aspose.Words is not served): finds text placeholders in the
// document's paragraphs (body, headers, footers) and replaces them with runs, or removes their
// paragraphs. Work is done on the WordprocessingML with DocumentFormat.OpenXml.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class Range
    {
        private readonly Document _doc;

        internal Range(Document doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// Paragraph texts, each ended by "\r" as in Aspose.
        /// </summary>
        public string Text
        {
            get
            {
                // Only w:t text is read, so tabs, breaks and other run content are left out here,
                // while Aspose puts them into Range.Text as control characters.
                var sb = new StringBuilder();
                foreach (var p in Paragraphs())
                {
                    sb.Append(ParagraphText(p)).Append('\r');
                }
                return sb.ToString();
            }
        }

        public int Replace(string pattern, string replacement)
        {
            return Replace(pattern, new[] { new Run(_doc, replacement) });
        }

        /// <summary>
        /// Replaces every occurrence of pattern with the runs. A run takes the formatting of the
        /// text it replaces, overridden by what its Font sets; "\n" in its text becomes a line break.
        /// </summary>
        public int Replace(string pattern, IList<Run> runs)
        {
            int count = 0;
            foreach (var p in Paragraphs())
            {
                int from = 0;
                while (true)
                {
                    var text = ParagraphText(p);
                    int idx = from < text.Length ? text.IndexOf(pattern, from, System.StringComparison.Ordinal) : -1;
                    if (idx < 0 || pattern.Length == 0)
                    {
                        break;
                    }
                    var run = IsolateRun(p, idx, pattern.Length, out string before, out string after);
                    W.Run last = run;
                    int inserted = 0;
                    foreach (var item in runs)
                    {
                        var newRun = NewRun(run, item.Text ?? string.Empty);
                        ApplyFont(newRun, item.Font);
                        last.InsertAfterSelf(newRun);
                        last = newRun;
                        inserted += (item.Text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "").Length;
                    }
                    if (after.Length > 0)
                    {
                        last.InsertAfterSelf(NewRun(run, after));
                    }
                    if (before.Length > 0)
                    {
                        SetText(run, before);
                    }
                    else
                    {
                        run.Remove();
                    }
                    from = idx + inserted;
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Removes each paragraph holding pattern.
        /// </summary>
        public int RemoveParagraphs(string pattern)
        {
            var found = Paragraphs().Where(p => ParagraphText(p).Contains(pattern)).ToList();
            foreach (var p in found)
            {
                p.Remove();
            }
            return found.Count;
        }

        /// <summary>
        /// The font at the first occurrence of pattern, or null when it is not in the document.
        /// </summary>
        public Font GetFont(string pattern)
        {
            foreach (var p in Paragraphs())
            {
                var text = ParagraphText(p);
                int idx = text.IndexOf(pattern, System.StringComparison.Ordinal);
                if (idx < 0)
                {
                    continue;
                }
                int pos = 0;
                foreach (var r in TextRuns(p))
                {
                    pos += RunText(r).Length;
                    if (pos > idx)
                    {
                        return ReadFont(r);
                    }
                }
            }
            return null;
        }

        private IEnumerable<W.Paragraph> Paragraphs()
        {
            // Only the body, headers and footers are searched here; footnotes and endnotes are
            // left out, while Aspose's document range covers them too.
            var main = _doc.Package.MainDocumentPart;
            var roots = new List<OpenXmlElement> { main.Document };
            roots.AddRange(main.HeaderParts.Select(h => (OpenXmlElement)h.Header));
            roots.AddRange(main.FooterParts.Select(f => (OpenXmlElement)f.Footer));
            return roots.Where(r => r != null).SelectMany(r => r.Descendants<W.Paragraph>()).ToList();
        }

        private static List<W.Run> TextRuns(W.Paragraph p)
            => p.Descendants<W.Run>().Where(r => r.Elements<W.Text>().Any()).ToList();

        private static string RunText(W.Run r) => string.Concat(r.Elements<W.Text>().Select(t => t.Text));

        private static string ParagraphText(W.Paragraph p) => string.Concat(TextRuns(p).Select(RunText));

        /// <summary>
        /// Brings the match into one run (joining runs it spans) and returns that run with the text
        /// before and after the match.
        /// </summary>
        private static W.Run IsolateRun(W.Paragraph p, int idx, int length, out string before, out string after)
        {
            var runs = TextRuns(p);
            int pos = 0;
            W.Run first = null;
            int firstStart = 0;
            var joined = new StringBuilder();
            foreach (var r in runs)
            {
                var t = RunText(r);
                int start = pos;
                pos += t.Length;
                if (first == null && pos > idx)
                {
                    first = r;
                    firstStart = start;
                    joined.Append(t);
                }
                else if (first != null && start < idx + length)
                {
                    joined.Append(t);
                    r.Remove();
                }
            }
            var text = joined.ToString();
            before = text.Substring(0, idx - firstStart);
            after = text.Substring(idx - firstStart + length);
            return first;
        }

        private static W.Run NewRun(W.Run template, string text)
        {
            var run = new W.Run();
            if (template.RunProperties != null)
            {
                run.RunProperties = (W.RunProperties)template.RunProperties.CloneNode(true);
            }
            var lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    run.AppendChild(new W.Break());
                }
                run.AppendChild(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return run;
        }

        private static void SetText(W.Run run, string text)
        {
            foreach (var t in run.Elements<W.Text>().ToList())
            {
                t.Remove();
            }
            run.AppendChild(new W.Text(text) { Space = SpaceProcessingModeValues.Preserve });
        }

        private static void ApplyFont(W.Run run, Font font)
        {
            if (!(font.NameSet || font.SizeSet || font.UnderlineSet || font.ScalingSet || font.StrikeThroughSet))
            {
                return;
            }
            var rp = run.RunProperties ?? (run.RunProperties = new W.RunProperties());
            if (font.NameSet && !string.IsNullOrEmpty(font.Name))
            {
                rp.RunFonts = new W.RunFonts { Ascii = font.Name, HighAnsi = font.Name, EastAsia = font.Name, ComplexScript = font.Name };
            }
            if (font.StrikeThroughSet)
            {
                rp.Strike = font.StrikeThrough ? new W.Strike() : null;
            }
            if (font.ScalingSet)
            {
                rp.CharacterScale = new W.CharacterScale { Val = font.Scaling };
            }
            if (font.SizeSet)
            {
                var halfPoints = ((int)System.Math.Round(font.Size * 2)).ToString();
                rp.FontSize = new W.FontSize { Val = halfPoints };
                rp.FontSizeComplexScript = new W.FontSizeComplexScript { Val = halfPoints };
            }
            if (font.UnderlineSet)
            {
                rp.Underline = new W.Underline { Val = font.Underline == Underline.Single ? W.UnderlineValues.Single : W.UnderlineValues.None };
            }
        }

        private Font ReadFont(W.Run r)
        {
            var font = new Font();
            var rp = r.RunProperties;
            var size = rp?.FontSize?.Val?.Value ?? DefaultSize();
            if (double.TryParse(size, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double half))
            {
                font.Size = half / 2;
            }
            var name = rp?.RunFonts?.EastAsia?.Value ?? rp?.RunFonts?.Ascii?.Value;
            if (name != null)
            {
                font.Name = name;
            }
            if (rp?.Underline?.Val != null)
            {
                font.Underline = rp.Underline.Val.Value == W.UnderlineValues.None ? Underline.None : Underline.Single;
            }
            return font;
        }

        private string DefaultSize()
        {
            var styles = _doc.Package.MainDocumentPart.StyleDefinitionsPart?.Styles;
            return styles?.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle?.FontSize?.Val?.Value ?? "20";
        }
    }
}
