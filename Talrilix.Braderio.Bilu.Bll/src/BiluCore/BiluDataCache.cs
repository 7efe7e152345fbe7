/*
 * Holds one record's working data as a single serializable unit: the case, the record, its
 * persons, and the record-person and case-person relation lists. The unit can be deep-copied
 * through a JSON round trip and compared field by field. Equals relies on the CheckChange
 * overloads. The list overload walks two lists by index and passes each pair to the object
 * overload, which compares public properties by reflection and logs the first one that differs.
 */
using System;
using System.Collections.Generic;
using TalriLix.BaseUtils;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    [Serializable]
    public class BiluDataCache : IEquatable<BiluDataCache>
    {
        /// <summary>
        /// Every member starts as an empty object or list, so a new cache has no null parts unless
        /// a setter assigns null.
        /// </summary>
        private braderio.Model.Bilu.DbTable.T_BL_BL _blInfo = new braderio.Model.Bilu.DbTable.T_BL_BL();
        private braderio.Model.Common.Core.T_Core_AJ _ajInfo = new braderio.Model.Common.Core.T_Core_AJ();
        private List<braderio.Model.Common.Core.T_Core_RY> _ryInfoList = new List<braderio.Model.Common.Core.T_Core_RY>();
        private List<braderio.Model.Bilu.DbTable.T_BL_RY_GX> _blRyGx = new List<braderio.Model.Bilu.DbTable.T_BL_RY_GX>();
        private List<braderio.Model.Common.Core.T_AJ_RY_GX> _ajRyGxList = new List<braderio.Model.Common.Core.T_AJ_RY_GX>();

        public BiluDataCache()
        {
        }

        /// <summary>
        /// 案件信息
        /// </summary>
        public braderio.Model.Common.Core.T_Core_AJ AjInfo
        {
            get { return _ajInfo; }
            set { _ajInfo = value; }
        }

        /// <summary>
        /// 笔录信息
        /// </summary>
        public braderio.Model.Bilu.DbTable.T_BL_BL BlInfo
        {
            get { return _blInfo; }
            set { _blInfo = value; }
        }

        /// <summary>
        /// 人员信息
        /// </summary>
        public List<braderio.Model.Common.Core.T_Core_RY> RyInfoList
        {
            get { return _ryInfoList; }
            set { _ryInfoList = value; }
        }
        /// <summary>
        /// 笔录-人员关系
        /// </summary>
        public List<braderio.Model.Bilu.DbTable.T_BL_RY_GX> BlRyGx
        {
            get { return _blRyGx; }
            set { _blRyGx = value; }
        }
        public List<braderio.Model.Common.Core.T_AJ_RY_GX> AjRyGxList
        {
            get { return _ajRyGxList; }
            set { _ajRyGxList = value; }
        }

        /// <summary>
        /// Returns true when both caches hold the same data. Null mismatches and list counts are
        /// settled first, so the later calls never see one side null and the other not. The case is
        /// compared only by its Ajmc value. The record, the record-person relations and the persons
        /// go through CheckChange, where true means a difference. AjRyGxList takes no part in the
        /// comparison.
        /// </summary>
        public bool Equals(BiluDataCache other)
        {
            if (other == null)
                return false;

            if (other.AjInfo == null && _ajInfo != null || other.AjInfo != null && _ajInfo == null)
                return false;
            if (other.BlInfo == null && _blInfo != null || other.BlInfo != null && _blInfo == null)
                return false;
            if (other.RyInfoList == null && _ryInfoList != null || other.RyInfoList != null && _ryInfoList == null)
                return false;
            if (other.BlRyGx == null && _blRyGx != null || other.BlRyGx != null && _blRyGx == null)
                return false;
            // Equal counts are required before the element-wise check; for example, 3 persons
            // against 2 returns false at once.
            if (other.RyInfoList != null && _ryInfoList != null && _ryInfoList.Count != other.RyInfoList.Count)
                return false;
            if (other.BlRyGx != null && _blRyGx != null && _blRyGx.Count != other.BlRyGx.Count)
                return false;

            // The null-conditional access makes two missing cases, or two missing names, count as
            // equal.
            if (!string.Equals(other.AjInfo?.Ajmc, _ajInfo?.Ajmc))
                return false;
            if (CheckChange(other.BlInfo, _blInfo))
                return false;
            if (CheckChange(other.BlRyGx, _blRyGx))
                return false;
            if (CheckChange(other.RyInfoList, _ryInfoList))
                return false;
            return true;
        }

        /// <summary>
        /// Returns true when the lists differ. Two null lists count as unchanged, and one null list
        /// counts as changed. Elements are paired by index, so the same persons in a different
        /// order report a change.
        /// </summary>
        public bool CheckChange<T>(List<T> listT1, List<T> listT2)
        {
            if (listT1 == null && listT2 == null)
                return false;
            if (listT1 != null && listT2 == null)
                return true;
            if (listT1 == null && listT2 != null)
                return true;

            if (listT1.Count != listT2.Count)
                return true;

            for (int i = 0; i < listT1.Count; i++)
            {
                if (CheckChange(listT1[i], listT2[i]))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true at the first differing public property. Properties are read from the static
        /// type T, not from the runtime type of the arguments. Null and empty string count as
        /// equal: a property that is null in one object and "" in the other is skipped here before
        /// the null tests run.
        /// </summary>
        public bool CheckChange<T>(T t1, T t2)
        {
            Type t = typeof(T);

            var properties = t.GetProperties();
            foreach (var property in properties)
            {
                if (property.GetValue(t1) == null && property.GetValue(t2) == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(property.GetValue(t1)?.ToString()))
                {
                    if (string.IsNullOrEmpty(property.GetValue(t2)?.ToString()))
                        continue;
                }

                if (property.GetValue(t1) != null && property.GetValue(t2) == null)
                {
                    Logger.Info(t.Name + " 第一个不同的字段 :" + property.Name + " 1:" + property.GetValue(t1) + "  2 :" +
                                property.GetValue(t2));
                    return true;
                }

                if (property.GetValue(t1) == null && property.GetValue(t2) != null)
                {
                    Logger.Info(t.Name + " 第一个不同的字段 :" + property.Name + " 1:" + property.GetValue(t1) + "  2:" +
                                property.GetValue(t2));
                    return true;
                }

                // Both values are non-null here. Strings compare by content, and reference types
                // without an Equals override compare by identity.
                if (!property.GetValue(t1).Equals(property.GetValue(t2)))
                {
                    Logger.Info(t.Name + " 第一个不同的字段 :" + property.Name + " 1:" + property.GetValue(t1) + "  2:" +
                                property.GetValue(t2));
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// A Json.NET round trip builds a new cache with its own objects and lists, so edits to the
        /// copy do not reach this instance. On any serialization error it logs and returns null, so
        /// callers must handle a null copy.
        /// </summary>
        public BiluDataCache Copy()
        {
            try
            {
                var json = JsonConvert.SerializeObject(this);
                return JsonConvert.DeserializeObject<BiluDataCache>(json);
            }
            catch (Exception exc)
            {
                Logger.Error("系列化最新数据时报错：" + exc.Message);
                return null;
            }
        }
    }
}
