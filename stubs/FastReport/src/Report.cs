// Stand-in for FastReport.Report (the FastReport engine is not served): loads the .frx XML,
// fills the text objects' [Source.Column] expressions from the registered data on Prepare and
// hands the prepared pages, as text, to an export.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FastReport.Export;

namespace FastReport
{
    public class Report
    {
        private XDocument _frx;
        private readonly Dictionary<string, List<Func<string, string>>> _sources = new Dictionary<string, List<Func<string, string>>>(StringComparer.OrdinalIgnoreCase);

        public List<PageBase> Pages { get; } = new List<PageBase>();

        public PreparedPages PreparedPages { get; } = new PreparedPages();

        public void Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                Load(stream);
            }
        }

        public void Load(Stream stream)
        {
            _frx = XDocument.Load(stream);
            Pages.Clear();
            foreach (var page in _frx.Root.Elements("ReportPage"))
            {
                Pages.Add(new ReportPage(page));
            }
        }

        /// <summary>
        /// Registers a list of objects; columns are their public properties.
        /// </summary>
        public void RegisterData(IEnumerable data, string name)
        {
            var rows = new List<Func<string, string>>();
            foreach (var item in data)
            {
                var row = item;
                rows.Add(column => row?.GetType().GetProperty(column)?.GetValue(row, null)?.ToString());
            }
            _sources[name] = rows;
        }

        /// <summary>
        /// Registers every table of the data set under its table name.
        /// </summary>
        public void RegisterData(DataSet data)
        {
            foreach (DataTable table in data.Tables)
            {
                var rows = new List<Func<string, string>>();
                foreach (DataRow dataRow in table.Rows)
                {
                    var row = dataRow;
                    rows.Add(column => row.Table.Columns.Contains(column) ? row[column]?.ToString() : null);
                }
                _sources[table.TableName] = rows;
            }
        }

        /// <summary>
        /// One prepared page per report page: each text object in order, a data band repeated for
        /// every row of its data source.
        /// </summary>
        public bool Prepare()
        {
            PreparedPages.Clear();
            foreach (ReportPage page in Pages.OfType<ReportPage>())
            {
                var lines = new List<string>();
                Fill(page.Element, null, null, lines);
                PreparedPages.Add(lines);
            }
            return true;
        }

        public void Export(ExportBase export, string fileName)
        {
            var pages = PreparedPages.Pages;
            // PageRange.PageNumbers is treated like All here, while FastReport exports only the
            // pages listed in the export's PageNumbers.
            if (export.PageRange == PageRange.Current)
            {
                pages = pages.Skip(export.CurPage - 1).Take(1).ToList();
            }
            export.Write(pages, fileName);
        }

        private void Fill(XElement element, string bandSource, Func<string, string> bandRow, List<string> lines)
        {
            foreach (var child in element.Elements())
            {
                var source = (string)child.Attribute("DataSource");
                if (child.Name.LocalName == "DataBand" && source != null)
                {
                    _sources.TryGetValue(source, out var rows);
                    foreach (var row in rows ?? new List<Func<string, string>>())
                    {
                        Fill(child, source, row, lines);
                    }
                    continue;
                }
                var text = (string)child.Attribute("Text");
                if (text != null)
                {
                    lines.Add(Evaluate(text, bandSource, bandRow));
                }
                Fill(child, bandSource, bandRow, lines);
            }
        }

        private string Evaluate(string text, string bandSource, Func<string, string> bandRow)
        {
            // Only bracketed Source.Column pairs are filled here, so other expressions, such as
            // system variables like page numbers, stay as written, while FastReport evaluates
            // them.
            return Regex.Replace(text, @"\[([^\[\]\.]+)\.([^\[\]]+)\]", m =>
            {
                var source = m.Groups[1].Value;
                var column = m.Groups[2].Value;
                if (bandRow != null && string.Equals(source, bandSource, StringComparison.OrdinalIgnoreCase))
                {
                    return bandRow(column) ?? string.Empty;
                }
                if (_sources.TryGetValue(source, out var rows) && rows.Count > 0)
                {
                    return rows[0](column) ?? string.Empty;
                }
                return string.Empty;
            });
        }
    }

    public class PreparedPages
    {
        internal List<List<string>> Pages { get; } = new List<List<string>>();

        public int Count => Pages.Count;

        internal void Clear() => Pages.Clear();

        internal void Add(List<string> lines) => Pages.Add(lines);
    }
}
