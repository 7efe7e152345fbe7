/*
 * Prepares data for the warning/admonition talk template. RegiestDataCache registers each non-null
 * part of the cache under a fixed name. TranslateDef fills display fields on the first Bl row and
 * the first Ry row in place and names the template file. The BlNr rows exist only after
 * Translate's common step has set Wdnr.
 */
using TalriLix.BaseUtils;
using Talrilix.Report.ReportExport.CommonFunc;

namespace Talrilix.Report.ReportExport.Bilu.Frx.TranslateItem
{
    /// <summary>
    /// 警示谈话
    /// </summary>
    public class JmthFrxDataTranslate : FrxDataTranslate
    {
        /// <summary>
        /// 把bl对象存入缓存
        /// </summary>
        /// <param name="report"></param>
        /// <param name="cache"></param>
        public override void RegiestDataCache(FastReport.Report report,BiluFrxDataCache cache)
        {
            // Each part is registered only when it is not null. The names BL, AJ, RY, RY1, RY2,
            // BlNr and Config must match the data sources in the template.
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
            
            // This assumes Bl holds at least one row. A null or empty list throws here, and
            // Translate wraps the exception.
            string cjdx = paramInfo.FrxDataSource.Bl[0].Zfjs;
            // Zfjs "1" shows Cjdwmc, "2" shows Jcdxmc, "3" shows both on two lines, and empty
            // shows "". Any other value leaves A1 as it was.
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



            // Only the first Ry row is converted; a null list is skipped, but an empty list would
            // throw.
            if (paramInfo.FrxDataSource.Ry != null)
            {
                // The code fields are replaced by their display names through DmDataTrans.
                paramInfo.FrxDataSource.Ry[0].Mz = DmDataTrans.GetMZName(paramInfo.FrxDataSource.Ry[0].Mz);
                paramInfo.FrxDataSource.Ry[0].Xb = DmDataTrans.GetXbName(paramInfo.FrxDataSource.Ry[0].Xb);
                paramInfo.FrxDataSource.Ry[0].Zzmm = DmDataTrans.GetZZMMName(paramInfo.FrxDataSource.Ry[0].Zzmm);
                // Only a 14-character Csrq is converted and formatted as yyyy年MM月dd日. Any other
                // value, null included, becomes an empty string.
                if (paramInfo.FrxDataSource.Ry[0].Csrq?.Length == 14)
                {
                    paramInfo.FrxDataSource.Ry[0].Csrq = DataConvert.TryToDateTime(DataConvert.FourtToDate(paramInfo.FrxDataSource.Ry[0].Csrq))
                        .ToString("yyyy年MM月dd日");
                }
                else
                {
                    paramInfo.FrxDataSource.Ry[0].Csrq = "";
                }
                // Each flag equal to "1" adds its label. Sfrddb and Sfddb set gives " 人大代表  党代表 ",
                // and no flag gives " 否 ".
                string zzsf = "";
                if (paramInfo.FrxDataSource.Ry[0].Sfrddb == "1")
                {
                    zzsf += " 人大代表  ";
                }

                if (paramInfo.FrxDataSource.Ry[0].Sfzxwy == "1")
                {
                    zzsf += "政协委员 ";
                }

                if (paramInfo.FrxDataSource.Ry[0].Sfddb == "1")
                {
                    zzsf += "党代表 ";
                 
                }

                if (string.IsNullOrEmpty(zzsf))
                {
                    zzsf = " 否 ";
                }

                paramInfo.FrxDataSource.Ry[0].Zzsf = zzsf;
            }


            
            // This file name is used together with FrxPath, which comes from the print config.
            result.FrxModelName = "提醒和警示诫勉谈话.frx";
            return result;
        }
    }
}
