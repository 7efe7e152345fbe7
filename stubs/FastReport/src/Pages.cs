// Stand-in for FastReport.PageBase / FastReport.ReportPage (the FastReport engine is not served):
// a page of the loaded .frx.
using System.Globalization;
using System.Xml.Linq;

namespace FastReport
{
    public class PageBase
    {
        internal XElement Element { get; }

        internal PageBase(XElement element)
        {
            Element = element;
        }
    }

    public class ReportPage : PageBase
    {
        internal ReportPage(XElement element) : base(element)
        {
        }

        /// <summary>Millimetres, kept in the page's LeftMargin attribute.</summary>
        public float LeftMargin
        {
            get => float.TryParse((string)Element.Attribute("LeftMargin"), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 10f;
            set => Element.SetAttributeValue("LeftMargin", value.ToString(CultureInfo.InvariantCulture));
        }
    }

    public enum PageRange
    {
        All,
        Current,
        PageNumbers
    }
}
