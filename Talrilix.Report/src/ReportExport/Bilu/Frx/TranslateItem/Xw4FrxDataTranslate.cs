/*
 * Fills FastReport data for the 监察讯问笔录.frx template. RegiestDataCache binds each non-null part of
 * the cache to the name the template expects. TranslateDef then edits the first Bl record and the
 * first Ry person in place, setting A1, decoding codes, reformatting the birth date and building
 * Zzsf and A2. It returns the result with the template file name.
 */
using FastReport;
using Talrilix.Model;
using Talrilix.Report.ReportExport.Bilu.Common;
using Talrilix.Report.ReportExport.CommonFunc;
using TalriLix.BaseUtils;

namespace Talrilix.Report.ReportExport.Bilu.Frx.TranslateItem
{
	public class Xw4FrxDataTranslate : FrxDataTranslate
	{
		/// <summary>
		/// Only non-null parts are registered, and their names have to match those the .frx binds
		/// to.
		/// </summary>
		public override void RegiestDataCache(FastReport.Report report, BiluFrxDataCache cache)
		{
			if (cache.Bl != null)
			{
				report.RegisterData(cache.Bl, "BL");
			}
			if (cache.Aj != null)
			{
				report.RegisterData(cache.Aj, "AJ");
			}
			if (cache.Ry != null)
			{
				report.RegisterData(cache.Ry, "RY");
			}
			if (cache.Ry1 != null)
			{
				report.RegisterData(cache.Ry1, "RY1");
			}
			if (cache.Ry2 != null)
			{
				report.RegisterData(cache.Ry2, "RY2");
			}
			if (cache.Wdnr != null)
			{
				report.RegisterData(cache.Wdnr, "BlNr");
			}
			if (cache.Config != null)
			{
				report.RegisterData(cache.Config, "Config");
			}
		}

		/// <summary>
		/// Needs at least one Bl record, since Bl[0] is read unguarded; it edits index 0 of Bl and
		/// Ry in place.
		/// </summary>
		public override FrxTranslateResult TranslateDef(ReportTranslateParam paramInfo, FrxTranslateResult result)
		{
			// A1 depends on Zfjs: "1" gives Cjdwmc, "2" gives Jcdxmc, "3" gives both split by a
			// newline, and empty gives ""; other codes leave A1 unchanged.
			string text = paramInfo.FrxDataSource.Bl[0].Zfjs;
			if (string.IsNullOrEmpty(text))
			{
				paramInfo.FrxDataSource.Bl[0].A1 = "";
			}
			else
			{
				if (text == "3")
				{
					paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Cjdwmc + "\n" + paramInfo.FrxDataSource.Bl[0].Jcdxmc;
				}
				else
				{
					if (text == "2")
					{
						paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Jcdxmc;
					}
					else
					{
						if (text == "1")
						{
							paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Cjdwmc;
						}
					}
				}
			}
			// Skipped when Ry is null, which keeps Zzsf and A2 as passed in; an empty Ry list
			// would throw here.
			if (paramInfo.FrxDataSource.Ry != null)
			{
				paramInfo.FrxDataSource.Ry[0].Mz = DmDataTrans.GetMZName(paramInfo.FrxDataSource.Ry[0].Mz);
				paramInfo.FrxDataSource.Ry[0].Xb = DmDataTrans.GetXbName(paramInfo.FrxDataSource.Ry[0].Xb);
				paramInfo.FrxDataSource.Ry[0].Zzmm = DmDataTrans.GetZZMMName(paramInfo.FrxDataSource.Ry[0].Zzmm);
				paramInfo.FrxDataSource.Ry[0].Whcd = DmDataTrans.GetWHCDName(paramInfo.FrxDataSource.Ry[0].Whcd);
				// Only a 14-character Csrq is turned into a yyyy年MM月dd日 date; null or any other
				// length blanks it.
				if (paramInfo.FrxDataSource.Ry[0].Csrq != null && paramInfo.FrxDataSource.Ry[0].Csrq.Length == 14)
				{
					paramInfo.FrxDataSource.Ry[0].Csrq = DataConvert.TryToDateTime(DataConvert.FourtToDate(paramInfo.FrxDataSource.Ry[0].Csrq)).ToString("yyyy年MM月dd日");
				}
				else
				{
					paramInfo.FrxDataSource.Ry[0].Csrq = "";
				}
				// Zzsf lists the set flags as 人大代表, 政协委员, 党代表, each with a trailing space, falling
				// back to " 否 ".
				string decodeValue = "";
				if (paramInfo.FrxDataSource.Ry[0].Sfrddb == "1")
				{
					decodeValue += "人大代表 ";
				}
				if (paramInfo.FrxDataSource.Ry[0].Sfzxwy == "1")
				{
					decodeValue += "政协委员 ";
				}
				if (paramInfo.FrxDataSource.Ry[0].Sfddb == "1")
				{
					decodeValue += "党代表 ";
				}
				if (string.IsNullOrEmpty(decodeValue))
				{
					decodeValue = " 否 ";
				}
				paramInfo.FrxDataSource.Ry[0].Zzsf = decodeValue;
				// A2 repeats the flags in the order 党代表, 人大代表, 政协委员, with a leading space on 党代表;
				// all three set give " 党代表 人大代表 政协委员 ".
				decodeValue = "";
				if (paramInfo.FrxDataSource.Ry[0].Sfddb == "1")
				{
					decodeValue += " 党代表 ";
				}
				if (paramInfo.FrxDataSource.Ry[0].Sfrddb == "1")
				{
					decodeValue += "人大代表 ";
				}
				if (paramInfo.FrxDataSource.Ry[0].Sfzxwy == "1")
				{
					decodeValue += "政协委员 ";
				}
				if (string.IsNullOrEmpty(decodeValue))
				{
					decodeValue = " 否 ";
				}
				paramInfo.FrxDataSource.Bl[0].A2 = decodeValue;
			}
			result.FrxModelName = "监察讯问笔录.frx";
			return result;
		}
	}
}
