/*
 * Prepares data for the review talk template. RegiestDataCache registers each non-null part of the
 * cache under a fixed name. TranslateDef rewrites display fields on the first Bl row and the first
 * Ry row in place and names the template file. The BlNr rows exist only after Translate's common
 * step has set Wdnr.
 */
using TalriLix.BaseUtils;
using Talrilix.Report.ReportExport.CommonFunc;

namespace Talrilix.Report.ReportExport.Bilu.Frx.TranslateItem
{
    public class ScthFrxDataTranslate : FrxDataTranslate
    {
        /// <summary>
        /// 把bl对象存入缓存
        /// </summary>
        /// <param name="report"></param>
        /// <param name="cache"></param>
        public override void RegiestDataCache(FastReport.Report report,BiluFrxDataCache cache)
        {
            // Each part is registered only when it is not null, under names the template must use.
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
            
            // This assumes Bl holds at least one row; otherwise it throws, and Translate wraps the
            // exception.
            string cjdx = paramInfo.FrxDataSource.Bl[0].Zfjs;
            // Zfjs "1" shows Cjdwmc, "2" shows Jcdxmc, "3" shows both separated by "\n", and empty
            // clears A1. Other values leave A1 unchanged.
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



            // Only the first Ry row is converted; a null list is skipped, but an empty one would
            // throw.
            if (paramInfo.FrxDataSource.Ry != null)
            {
                paramInfo.FrxDataSource.Ry[0].Mz = DmDataTrans.GetMZName(paramInfo.FrxDataSource.Ry[0].Mz);
                paramInfo.FrxDataSource.Ry[0].Xb = DmDataTrans.GetXbName(paramInfo.FrxDataSource.Ry[0].Xb);
                paramInfo.FrxDataSource.Ry[0].Zzmm = DmDataTrans.GetZZMMName(paramInfo.FrxDataSource.Ry[0].Zzmm);
                // A Csrq of exactly 14 characters becomes yyyy年MM月dd日, and every other value,
                // including null, becomes "".
                if (paramInfo.FrxDataSource.Ry[0].Csrq?.Length == 14)
                {
                    paramInfo.FrxDataSource.Ry[0].Csrq = DataConvert.TryToDateTime(DataConvert.FourtToDate(paramInfo.FrxDataSource.Ry[0].Csrq))
                        .ToString("yyyy年MM月dd日");
                }
                else
                {
                    paramInfo.FrxDataSource.Ry[0].Csrq = "";
                }
                // Labels are joined in a fixed order. Sfrddb and Sfddb set gives "人大代表   党代表 "
                // with three spaces between, and no flag gives " 否 ".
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
            // The template file name is set here, and FrxPath comes from the print config.
            result.FrxModelName = "审查谈话.frx";
            return result;
        }
    }
}
