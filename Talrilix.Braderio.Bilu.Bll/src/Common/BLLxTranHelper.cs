/*
 * Maps record type codes or names to BiluTypeEnum values by reflecting over the enum's fields and
 * reading their BiluTypeAttribute, and returns blError when nothing matches. GetBiluTypebyId first
 * loads the record. It uses the network service when GlobalParam reports a non-local network with
 * the connection up, and the local CoreDal otherwise. It then passes the record's Bllx code to
 * GetBiluTypeByCode. Each failure path logs and returns blError instead of throwing.
 */
using Talrilix.Braderio.Bilu.Bll.BiluCore;
using Talrilix.Model.Attribute;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.Braderio.Bilu.Bll.BiluCore.BiluRecordListManage;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using System;
using System.Reflection;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    public static class BllxTranHelper
    {
        /// <summary>
        /// 获取笔录类型枚举
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        public static BiluTypeEnum GetBiluTypeByCode(string strCode)
        {
            Type type = typeof(BiluTypeEnum);
            // Every enum member appears as a field carrying its attributes; fields with no
            // BiluTypeAttribute are skipped by the length check below.
            var fields = type.GetFields();
            if (fields.Length == 0) return BiluTypeEnum.blError;

            foreach (FieldInfo field in fields)
            {
                var objAttrs = field.GetCustomAttributes(typeof(BiluTypeAttribute), false);
                if (objAttrs.Length > 0)
                {
                    foreach (BiluTypeAttribute objAttr in objAttrs)
                    {
                        // The string comparison is ordinal and case-sensitive. The first field, in
                        // the order GetFields returns them, whose attribute code matches wins, so
                        // a duplicated code resolves to that field.
                        if (objAttr.BiluCode == strCode)
                        {
                            // Parsing the field name turns the matched field back into its enum
                            // value.
                            return (BiluTypeEnum)Enum.Parse(typeof(BiluTypeEnum), field.Name);
                        }
                    }
                }
            }
            return BiluTypeEnum.blError;
        }

        /// <summary>
        /// 获取笔录类型枚举
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static BiluTypeEnum GetBiluTypeByName(string strName)
        {
            Type type = typeof(BiluTypeEnum);
            var fields = type.GetFields();
            if (fields.Length == 0) return BiluTypeEnum.blError;

            foreach (FieldInfo field in fields)
            {
                var objAttrs = field.GetCustomAttributes(typeof(BiluTypeAttribute), false);
                if (objAttrs.Length > 0)
                {
                    foreach (BiluTypeAttribute objAttr in objAttrs)
                    {
                        // Same scan as GetBiluTypeByCode, but matched against the attribute's
                        // BiluName.
                        if (objAttr.BiluName == strName)
                        {
                            return (BiluTypeEnum)Enum.Parse(typeof(BiluTypeEnum), field.Name);
                        }
                    }
                }
            }
            return BiluTypeEnum.blError;
        }

        /// <summary>
        /// 根据笔录ID获取笔录类型枚举
        /// </summary>
        /// <param name="blId"></param>
        /// <returns></returns>
        public static BiluTypeEnum GetBiluTypebyId(string blId)
        {
            string blBllx;
            try
            {
                // ConnectStatus is the flag kept current by CheckConnectBsn, so a dropped
                // connection sends lookups to the local database.
                if (!GlobalParam.IsLocalNet && GlobalParam.ConnectStatus)
                {
                    var resp = new NetBiluRecordListBsn().GetBiluModel(blId);
                    if (!resp.IsError)
                    {
                        blBllx = resp.Result.Bllx;
                    }
                    else
                    {
                        Logger.Error("通过笔录ID获取笔录信息失败：" + resp.ErrorCode + resp.ErrorFulMsg);
                        return BiluTypeEnum.blError;
                    }
                }
                else
                {
                    CoreDal dal = new CoreDal();
                    ResultResponse<T_BL_BL> resultResponse = dal.Load_Bl_Model(blId);
                    // The local path also treats an empty Bllx as a failure. On the online path an
                    // empty code goes on to GetBiluTypeByCode and comes back as blError unless an
                    // attribute has an empty code.
                    if (resultResponse.IsError || string.IsNullOrEmpty(resultResponse.Result.Bllx))
                    {
                        Logger.Error("通过笔录ID获取笔录信息失败");
                        return BiluTypeEnum.blError;
                    }
                    else
                    { 
                        blBllx = resultResponse.Result.Bllx;
                    }
                }

                // A code that no enum attribute carries also yields blError.
                return GetBiluTypeByCode(blBllx);
            }
            catch (Exception ex)
            {
                // Any exception from either data source, or from reading a missing Result, ends
                // here as blError.
                Logger.Error("通过笔录ID获取笔录信息失败" + ex);
                return BiluTypeEnum.blError;
            }
        }
    }
}
