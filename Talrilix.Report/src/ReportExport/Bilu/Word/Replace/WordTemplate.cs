/*
 * Base class that keeps the document a subclass fills and saves it unchanged to a file path or a
 * stream, so filling has to be finished before either Save.
 */
using System.IO;
using Aspose.Words;

namespace Talrilix.Report.ReportExport.Bilu.Word.Replace
{
    /// <summary>
    /// 已填充的Word文书，可保存到文件或流
    /// </summary>
    public abstract class WordTemplate
    {
        protected readonly Document CurrentDocument;

        protected WordTemplate(Document document)
        {
            CurrentDocument = document;
        }

        public void Save(string path)
        {
            CurrentDocument.Save(path);
        }

        public void Save(Stream stream)
        {
            CurrentDocument.Save(stream);
        }
    }
}
