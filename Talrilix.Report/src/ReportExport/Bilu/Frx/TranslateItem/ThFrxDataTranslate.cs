/*
 * Fills FastReport data for the 谈话笔录.frx template. RegiestDataCache binds each non-null part of
 * the cache to the name the template uses. TranslateDef then rewrites the first Bl record and the
 * first Ry person in place: it fills the display fields A1 and A2, turns codes into names and
 * reformats the birth date. It returns the result with the template file name set.
 */
using FastReport;
using Talrilix.Model;
using Talrilix.Report.ReportExport.Bilu.Common;
using Talrilix.Report.ReportExport.CommonFunc;
using TalriLix.BaseUtils;

namespace Talrilix.Report.ReportExport.Bilu.Frx.TranslateItem
{
	public class ThFrxDataTranslate : FrxDataTranslate
	{
		/// <summary>
		/// Null parts are skipped rather than registered, so a template band bound to that name
		/// gets no source; the names here must match those in the .frx.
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
		/// Changes paramInfo.FrxDataSource in place and reads Bl[0] without a check, so Bl must
		/// hold at least one record; only index 0 of Bl and Ry is touched.
		/// </summary>
		public override FrxTranslateResult TranslateDef(ReportTranslateParam paramInfo, FrxTranslateResult result)
		{
			// Zfjs chooses A1: "1" gives Cjdwmc, "2" gives Jcdxmc, "3" gives both on two lines,
			// and empty or null gives "". Any other value leaves A1 as it was.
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
			// When Ry is null this whole block is skipped, so Zzsf and A2 keep their incoming
			// values; a non-null but empty Ry would fail at Ry[0].
			if (paramInfo.FrxDataSource.Ry != null)
			{
				paramInfo.FrxDataSource.Ry[0].Mz = DmDataTrans.GetMZName(paramInfo.FrxDataSource.Ry[0].Mz);
				paramInfo.FrxDataSource.Ry[0].Xb = DmDataTrans.GetXbName(paramInfo.FrxDataSource.Ry[0].Xb);
				paramInfo.FrxDataSource.Ry[0].Zzmm = DmDataTrans.GetZZMMName(paramInfo.FrxDataSource.Ry[0].Zzmm);
				paramInfo.FrxDataSource.Ry[0].Whcd = DmDataTrans.GetWHCDName(paramInfo.FrxDataSource.Ry[0].Whcd);
				// Only a 14-character value is converted and printed with the yyyy年MM月dd日 pattern;
				// null or any other length blanks the date.
				if (paramInfo.FrxDataSource.Ry[0].Csrq != null && paramInfo.FrxDataSource.Ry[0].Csrq.Length == 14)
				{
					paramInfo.FrxDataSource.Ry[0].Csrq = DataConvert.TryToDateTime(DataConvert.FourtToDate(paramInfo.FrxDataSource.Ry[0].Csrq)).ToString("yyyy年MM月dd日");
				}
				else
				{
					paramInfo.FrxDataSource.Ry[0].Csrq = "";
				}
				// Zzsf lists each flag equal to "1" in the order 人大代表, 政协委员, 党代表, each followed by
				// a space; with no flag set it becomes " 否 ".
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
				// A2 is built again from the same flags in a different order, with 党代表 first and
				// given a leading space; for example, Sfddb and Sfrddb both "1" give " 党代表 人大代表 ".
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
			result.FrxModelName = "谈话笔录.frx";
			return result;
		}
	}
}
