/*
 * Prepares data for the trial talk template. RegiestDataCache registers each non-null part of the
 * cache with the report under a fixed name. TranslateDef turns codes on the first Bl row and the
 * first Ry row into display text in place and names the template file. The BlNr rows exist only
 * after Translate's common step has set Wdnr.
 */
using TalriLix.BaseUtils;
using Talrilix.Report.ReportExport.CommonFunc;

namespace Talrilix.Report.ReportExport.Bilu.Frx.TranslateItem
{
    public class SlthFrxDataTranslate : FrxDataTranslate
    {
        /// <summary>
        /// 把bl对象存入缓存
        /// </summary>
        /// <param name="report"></param>
        /// <param name="cache"></param>
        public override void RegiestDataCache(FastReport.Report report,BiluFrxDataCache cache)
        {
            // A part is skipped when it is null; the names must match the template's data sources.
            if (cache.Bl != null)
                report.RegisterData(cache.Bl,"BL");

            if (cache.Aj != null)
                report.RegisterData(cache.Aj, "AJ");

            if (cache.Ry != null)
                report.RegisterData(cache.Ry, "RY");

            if (cache.Ry1 != null)
                report.RegisterData(cache.Ry1, "RY1");

            if (cache.Ry2 != null)
                report.RegisterData(cache.Ry2, "RY2");

            if (cache.Wdnr!=null)
                report.RegisterData(cache.Wdnr,"BlNr");
            if (cache.Config != null)
                report.RegisterData(cache.Config, "Config");
        }

        public override FrxTranslateResult TranslateDef(ReportTranslateParam paramInfo, FrxTranslateResult result)
        {
           
            // This needs Bl to hold at least one row; otherwise it throws, and Translate wraps the
            // exception.
            string cjdx = paramInfo.FrxDataSource.Bl[0].Zfjs;
            // Zfjs "1" gives Cjdwmc, "2" gives Jcdxmc, "3" gives both on two lines, and empty
            // gives "". Any other value keeps A1.
            if (string.IsNullOrEmpty(cjdx))
            {
                paramInfo.FrxDataSource.Bl[0].A1 = "";
            }
            else if (cjdx == "3")
            {
                paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Cjdwmc + "\n" + paramInfo.FrxDataSource.Bl[0].Jcdxmc;
            }
            else if (cjdx == "2")
            {
                paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Jcdxmc;
            }
            else if (cjdx == "1")
            {
                paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Cjdwmc;
            }



           
            

            // Only the first Ry row is rewritten; null is skipped, but an empty list would throw.
            if (paramInfo.FrxDataSource.Ry != null)
            {
                paramInfo.FrxDataSource.Ry[0].Mz = DmDataTrans.GetMZName(paramInfo.FrxDataSource.Ry[0].Mz);
                paramInfo.FrxDataSource.Ry[0].Xb = DmDataTrans.GetXbName(paramInfo.FrxDataSource.Ry[0].Xb);
                paramInfo.FrxDataSource.Ry[0].Zzmm = DmDataTrans.GetZZMMName(paramInfo.FrxDataSource.Ry[0].Zzmm);
                // A Csrq of exactly 14 characters is formatted as yyyy年MM月dd日; null or any other
                // length becomes "".
                if (paramInfo.FrxDataSource.Ry[0].Csrq?.Length == 14)
                {
                    paramInfo.FrxDataSource.Ry[0].Csrq = DataConvert.TryToDateTime(DataConvert.FourtToDate(paramInfo.FrxDataSource.Ry[0].Csrq))
                           .ToString("yyyy年MM月dd日");
                }
                else
                {
                    paramInfo.FrxDataSource.Ry[0].Csrq = "";
                }
                // Labels are appended for each flag equal to "1". Sfzxwy alone gives " 政协委员 ", and
                // no flag gives " 否 ".
                string zzsf = "";
                if (paramInfo.FrxDataSource.Ry[0].Sfrddb == "1")
                {
                    zzsf += "人大代表  ";
                }

                if (paramInfo.FrxDataSource.Ry[0].Sfzxwy == "1")
                {
                    zzsf += " 政协委员 ";
                }

                if (paramInfo.FrxDataSource.Ry[0].Sfddb == "1")
                {
                    zzsf += " 党代表 ";

                }

                if (string.IsNullOrEmpty(zzsf))
                {
                    zzsf = " 否 ";
                }

                paramInfo.FrxDataSource.Ry[0].Zzsf = zzsf;
            }
            // This file name is paired with FrxPath from the print config.
            result.FrxModelName = "审理谈话.frx";
            return result;
        }
    }
}
