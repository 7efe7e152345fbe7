/*
 * Builds text and lookup tables from the shared caches BaseBilu.DataCache and BaseDataCache.
 * GetPersonInfo turns the first cached person into a first-person self-introduction in Chinese. It
 * adds a clause only for each non-empty field and decodes coded fields through DmDataTrans.
 * GetDataTableFromDataCache hands out renamed copies of the cached code tables. Both methods are
 * static, keep no state of their own, and read the caches as they stand at call time.
 */
using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    public  class PubMethodBll
    {
        /// <summary>
        /// 获取人员基本信息
        /// </summary>
        /// <returns></returns>
        public static string GetPersonInfo()
        {
            StringBuilder sbPerson = new StringBuilder();
            // Only RyInfoList[0] is described. An empty list gives an empty string, as does a
            // person whose fields are all empty.
            if (BaseBilu.DataCache.RyInfoList.Count < 1) return string.Empty;
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Xm))
                sbPerson.Append("我叫" + BaseBilu.DataCache.RyInfoList[0].Xm + "，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Cym))
                sbPerson.Append("曾用名" + BaseBilu.DataCache.RyInfoList[0].Cym + "，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Zjhm))
            {
                string zjName = DmDataTrans.GetZJLXName(BaseBilu.DataCache.RyInfoList[0].Zjlx);
                sbPerson.Append(zjName + "号码是" + BaseBilu.DataCache.RyInfoList[0].Zjhm + "，");
            }
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Xb))
                sbPerson.Append("性别" + DmDataTrans.GetXbName(BaseBilu.DataCache.RyInfoList[0].Xb) + "，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Nl))
                sbPerson.Append(BaseBilu.DataCache.RyInfoList[0].Nl + "岁，");
            // Csrq is used only when it is exactly 14 characters long. FourtToDate converts it to
            // a date string, which Convert.ToDateTime parses and which throws if it is not a valid
            // date.
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Csrq) && BaseBilu.DataCache.RyInfoList[0].Csrq.Length == 14)
            {
                DateTime datetmp = Convert.ToDateTime(TalriLix.BaseUtils.DataConvert.FourtToDate(BaseBilu.DataCache.RyInfoList[0].Csrq));
                sbPerson.Append(datetmp.Year + "年" + datetmp.Month + "月" + datetmp.Day + "日出生，");
            }
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Hjdxz))
                sbPerson.Append("户籍所在地：" + BaseBilu.DataCache.RyInfoList[0].Hjdxz + "，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Xzdxz))
                sbPerson.Append("现住" + BaseBilu.DataCache.RyInfoList[0].Xzdxz + "，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Lxdh))
                sbPerson.Append("联系方式是" + BaseBilu.DataCache.RyInfoList[0].Lxdh + "，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Zzmm))
                sbPerson.Append("政治面貌" + DmDataTrans.GetZZMMName(BaseBilu.DataCache.RyInfoList[0].Zzmm) + "，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Whcd))
                sbPerson.Append(DmDataTrans.GetWHCDName(BaseBilu.DataCache.RyInfoList[0].Whcd) + "文化程度，");
            if (!string.IsNullOrEmpty(BaseBilu.DataCache.RyInfoList[0].Gzdw))
                sbPerson.Append("工作单位在" + BaseBilu.DataCache.RyInfoList[0].Gzdw + "，");
            string strResult = sbPerson.ToString();
            // Each clause ends in a full-width comma, so the last one becomes a full stop.
            // Example: with only Xm "A" and Nl "30" set, the result is 我叫A，30岁。
            if (strResult.EndsWith("，")) strResult = strResult.TrimEnd('，') + "。";
            return strResult;
        }

        /// <summary>
        /// 从数据缓存中复制代码表并返回列表
        /// </summary>
        /// <returns></returns>
        public static List<DataTable> GetDataTableFromDataCache()
        {
            List<DataTable> tbLst = new List<DataTable>();
            // Copy detaches each table, so renaming or editing it leaves the cache intact. A table
            // missing from the cache is skipped, so the list holds zero to five tables, in the
            // order AY, XB, MZ, ZZMB, WHCD.
            var tbAy = BaseDataCache.dm_ay?.Copy();
            if (tbAy != null)
            {
                tbAy.TableName = "AY";
                tbLst.Add(tbAy);
            }
            var tbXb = BaseDataCache.dm_bz_xb?.Copy();
            if (tbXb != null)
            {
                tbXb.TableName = "XB";
                tbLst.Add(tbXb);
            }
            var tbMz = BaseDataCache.dm_bz_mz?.Copy();
            if (tbMz != null)
            {
                tbMz.TableName = "MZ";
                tbLst.Add(tbMz);
            }
            var tbZzmm = BaseDataCache.dm_bz_zzmm?.Copy();
            if (tbZzmm != null)
            {
                tbZzmm.TableName = "ZZMB";
                tbLst.Add(tbZzmm);
            }
            var tbWhcd = BaseDataCache.dm_bz_whcd?.Copy();
            if (tbWhcd != null)
            {
                tbWhcd.TableName = "WHCD";
                tbLst.Add(tbWhcd);
            }
            return tbLst;
        }
    }
}
