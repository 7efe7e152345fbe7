// Stand-in for Aspose.Words.Document (Aspose.Words is not served): the template is a
// WordprocessingML package (its name may end in .doc), opened and saved with DocumentFormat.OpenXml.
using System.IO;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Words
{
    public class Document
    {
        internal readonly WordprocessingDocument Package;

        public Document(string fileName)
        {
            var stream = new MemoryStream();
            var bytes = File.ReadAllBytes(fileName);
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
            Package = WordprocessingDocument.Open(stream, true);
            Range = new Range(this);
        }

        /// <summary>
        /// The whole text of the document (body, headers and footers).
        /// </summary>
        public Range Range { get; }

        public void Save(string fileName)
        {
            using (var file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
            {
                Save(file);
            }
        }

        public void Save(Stream stream)
        {
            Package.Save();
            using (Package.Clone(stream, true))
            {
            }
        }
    }
}
