/*
 * Holds print settings for record exports, with defaults of a 14-point 宋体 font, title style "0",
 * left margin 25 and ShowBiluTime "1"; the translators register it as "Config".
 */
namespace Talrilix.Report.ReportExport.Bilu.Common
{
	public class BiluPrintConfig
	{
		public string FontName
		{
			get;
			set;
		} = "宋体";


		public float FontSize
		{
			get;
			set;
		} = 14f;


		public string FrxTemplatePath
		{
			get;
			set;
		}

		public string WordTemplatePath
		{
			get;
			set;
		}

		public string TitleStyle
		{
			get;
			set;
		} = "0";


		public string ShowMinJingName
		{
			get;
			set;
		}

		public int TailSignature
		{
			get;
			set;
		}

		public float LeftMarginReport
		{
			get;
			set;
		} = 25f;


		public string ShowBiluTime
		{
			get;
			set;
		} = "1";

	}
}
