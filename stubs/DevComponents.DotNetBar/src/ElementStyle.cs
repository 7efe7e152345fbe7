// Stand-in for DevComponents.DotNetBar.ElementStyle (the style object behind TextBoxX.Border).
// It only keeps the border values the callers set; the stand-in TextBoxX draws a plain border.
namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public string Class { get; set; } = "";

        public int BorderBottomWidth { get; set; }

        public int BorderLeftWidth { get; set; }

        public int BorderRightWidth { get; set; }

        public int BorderTopWidth { get; set; }

        public int CornerDiameter { get; set; }
    }
}
