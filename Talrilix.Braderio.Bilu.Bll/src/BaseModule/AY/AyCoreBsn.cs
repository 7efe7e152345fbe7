/*
 * Loads the full case-reason category table from the data layer and filters it in memory with
 * DataTable.Select expressions. It can return the rows whose value column contains a text, the
 * subtree under the root row whose key equals the numeric value of an AyTypeEnum, that root row
 * filtered by text, or the rows whose key is in a list of codes. Each result is a schema clone of
 * the loaded table with matching rows imported. When no root row or no code is found, the result
 * is null rather than an empty table.
 */
using Talrilix.Model.Bilu.Enum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule.AY
{
    public class AyCoreBsn : IAyCoreBsn
    {
        readonly IAyCoreDal _dal;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public AyCoreBsn()
        {
            _dal = new AyCoreDal();
        }

        /// <summary>
        /// 获取不带条件的案由类别基础数据表
        /// </summary>
        /// <param name="ayType"></param>
        /// <returns></returns>
        public DataTable GetAylbBaseData(AyTypeEnum ayType, string bhField, string pbhField, string valueField)
        {
            // A null text sends any type other than 搜索 down the subtree path. With 搜索 it builds
            // "like '%%'", which matches every non-null value.
            return GetAylbBaseData(ayType, null, bhField, pbhField, valueField);
        }

        /// <summary>
        /// 根据查询条件过滤获取案由类别基础数据表
        /// </summary>
        /// <param name="ayType"></param>
        /// <param name="ayText"></param>
        /// <returns></returns>
        public DataTable GetAylbBaseData(AyTypeEnum ayType, string ayText, string keyField, string pbhField, string valueField)
        {
            try
            {
                // The table is reloaded from the data layer on every call.
                DataTable baseDt = _dal.SelectAylb();
                if (ayType == AyTypeEnum.搜索)
                {
                    // The search ignores keyField and matches anywhere in the value column. For
                    // example, valueField "mc" and ayText "abc" give "mc like '%abc%'".
                    return GetConditionTable(baseDt, valueField + " like  '%" + ayText + "%'");
                }
                else
                {
                    //首先查询父数据
                    if (string.IsNullOrEmpty(ayText))
                    {
                        // The enum's integer value is compared as text against the key column; a
                        // member with value 3 gives "dm='3'". Only the first matching row is used
                        // as the root.
                        DataRow[] drs = baseDt.Select(keyField + "='" + Convert.ToInt32(ayType) + "'");
                        if (drs.Length < 1)
                        {
                            return null;
                        }

                        //其次查询子节点
                        DataTable dt = baseDt.Clone();
                        dt.ImportRow(drs[0]);
                        GetTreeDataByRecursive(baseDt, dt, drs[0], keyField, pbhField);
                        return dt;
                    }
                    else
                    {
                        // With a text, the key condition limits the match to the root row itself,
                        // so no child rows are returned on this path.
                        return GetConditionTable(baseDt, keyField + "='" + Convert.ToInt32(ayType) + "' and " + valueField + " like  '%" + ayText + "%'");
                    }
                }
            }
            catch (Exception ex)
            {
                // The caught exception goes into the message text and is not kept as
                // InnerException.
                throw new Exception("获取案由树基础数据出错：" + ex);
            }
        }

        /// <summary>
        /// 根据以分号隔开的案由编码（案由树的dm）获取案由记录
        /// </summary>
        /// <param name="ayText"></param>
        /// <returns></returns>
        public DataTable GetSelectedAyRecord(string ayText)
        {
            // Splitting drops empty entries, so "01;A12;" becomes ["01","A12"], matched against
            // the fixed "dm" column. A null text gives a null list, which the overload turns into
            // a null result.
            return GetSelectedAyRecord(ayText?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList(), "dm");
        }

        /// <summary>
        /// 获取案由选择记录
        /// </summary>
        /// <param name="ayIdList"></param>
        /// <returns></returns>
        public DataTable GetSelectedAyRecord(List<string> ayIdList, string keyField)
        {
            try
            {
                // A null or empty list returns null, not an empty table.
                if (ayIdList == null || ayIdList.Count < 1)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(keyField))
                {
                    return null;
                }

                DataTable baseDt = _dal.SelectAylb();

                StringBuilder sbWhere = new StringBuilder();
                // Each code is quoted and comma-joined. ["01","A12"] becomes "'01','A12'" after
                // the trailing comma is trimmed, giving "dm in ('01','A12')".
                foreach (string strAyid in ayIdList)
                {
                    sbWhere.Append("'" + strAyid + "',");
                }
                string condition = sbWhere.ToString();
                if (condition.Length > 0)  //去掉最末一个','
                {
                    condition = condition.TrimEnd(',');
                }

                return GetConditionTable(baseDt, keyField + " in (" + condition + ")");
            }
            catch (Exception ex)
            {
                throw new Exception("获取选择案由基础数据出错：" + ex);
            }
        }

        /// <summary>
        /// 按条件过滤数据集
        /// </summary>
        /// <param name="dt">基础数据集</param>
        /// <param name="condition">过滤条件</param>
        /// <returns></returns>
        private DataTable GetConditionTable(DataTable dt, string condition)
        {
            // When nothing matches, the result is an empty table with the same columns. A
            // malformed condition makes Select throw, and the public callers rewrap that
            // exception.
            DataTable rltDt = dt.Clone();

            DataRow[] drs = dt.Select(condition);
            foreach (DataRow dr in drs)
            {
                rltDt.ImportRow(dr);
            }
            return rltDt;
        }

        /// <summary>
        /// 以递归方式获取结点所有的子级结点
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dtNew"></param>
        /// <param name="drDes"></param>
        /// <param name="bhField"></param>
        /// <param name="pbhField"></param>
        private void GetTreeDataByRecursive(DataTable dt, DataTable dtNew, DataRow drDes, string bhField, string pbhField)
        {
            // Children are rows whose parent column equals the current row's key, and they are
            // walked depth first.
            DataRow[] dr = dt.Select(pbhField + "='" + drDes[bhField] + "'");
            if (dr.Length == 0)
            {
                return;
            }
            foreach (DataRow item in dr)
            {
                // A row whose key is already in dtNew is not imported a second time, but the walk
                // still descends into its children.
                if ((dtNew.Select(bhField + "='" + item[bhField] + "'").Length < 1))
                {
                    dtNew.ImportRow(item);
                }
                GetTreeDataByRecursive(dt, dtNew, item, bhField, pbhField);
            }
        }
    }
}
