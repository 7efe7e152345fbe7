// Stand-in for Aspose.Words.Run (Aspose.Words is not served): a piece of text with its font,
// written in place of a placeholder by Range.Replace.
namespace Aspose.Words
{
    public class Run
    {
        public Run(Document doc, string text)
        {
            Document = doc;
            Text = text;
        }

        public Document Document { get; }

        public string Text { get; set; }

        public Font Font { get; } = new Font();
    }
}
