/*
 * Holds a single paragraph of text as a settable string property.
 */
namespace Talrilix.Report.ReportExport.Bilu.Common
{
	public class Wdnr
	{
		public string Paragraph
		{
			get;
			set;
		}
	}
}
