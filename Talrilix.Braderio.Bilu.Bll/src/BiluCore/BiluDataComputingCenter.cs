/*
 * Keeps a working BiluDataCache next to a snapshot made with Copy, so edits can be detected by
 * comparing the two, committed by taking a new snapshot, or undone by restoring from the snapshot.
 * Callers change the working cache through the update methods, which write RyInfoList, BlRyGx,
 * AjInfo or BlInfo. These methods log errors and return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.braderio.Model.Common.Core;
using TalriLix.BaseUtils;
using Talrilix.Braderio.Bilu.Bll.Common;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    public class BiluDataComputingCenter
    {
        // 数据备份
        public BiluDataCache DataCacheBak;

        public BiluDataCache DataCache;

        public BiluDataComputingCenter(BiluDataCache dataCache)
        {
            DataCache = dataCache;
            // The snapshot stays null when the constructor gets a null cache.
            DataCacheBak = dataCache?.Copy();
        }

        public bool IsChangeData()
        {
           // The result depends on how BiluDataCache defines Equals. True means the working cache
           // differs from the last snapshot.
           return !DataCache.Equals(DataCacheBak);
        }

        // 保存备份数据
        public void CopyDataCache()
        {
            DataCacheBak = DataCache.Copy();
        }

        // 回滚数据
        public void RollBackDataCache()
        {
            // Goes back to the state saved by the constructor or the latest CopyDataCache call.
            DataCache = DataCacheBak.Copy();
        }

        /// <summary>
        /// Dispatch uses the exact runtime type, so a subclass or any other type skips both
        /// branches and still returns true without changing the cache.
        /// </summary>
        public bool UpdateBiluData<T>(T t,BiluStateEnum noteState)
        {
            if (t.GetType() == typeof(T_Core_RY))
            {
                try
                {
                    var ry = t as T_Core_RY;
                    if (ry == null)
                        return false;
                    // Stays empty when no entry is replaced, and the BlRyGx lookup below then
                    // searches for Ryid equal to "".
                    var oldRyId = "";
                    // Entries are keyed by ryjslx. The first entry with the same ryjslx is
                    // replaced, so with A(Id a1) present, adding B(Id b2) with the same ryjslx
                    // removes A and sets oldRyId to "a1".
                    var removeRy = DataCache.RyInfoList.Find(x => x.ryjslx == ry.ryjslx);
                    if (removeRy != null)
                    {
                        DataCache.RyInfoList.Remove(removeRy);
                        oldRyId = removeRy.Id;
                    }
                    
                    DataCache.RyInfoList.Add(ry);
                    // Only in 复用 state is the first BlRyGx link repointed, for example from Ryid
                    // "a1" to "b2".
                    if (noteState == BiluStateEnum.复用)
                    {
                        var gx = DataCache.BlRyGx.Find(x => x.Ryid == oldRyId);
                        if (gx != null)
                        {
                            gx.Ryid = ry.Id;
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    Logger.Error("复用人员信息失败" + ex);
                    return false;
                }
            }
            else if (t.GetType() == typeof(T_Core_AJ))
            {
                try
                {
                    var aj = t as T_Core_AJ;
                    if (aj == null)
                        return false;
                    // Replaces the whole AjInfo object.
                    DataCache.AjInfo = aj;

                }
                catch (Exception ex)
                {
                    Logger.Error("复用人员信息失败" + ex);
                    return false;
                }
            }
            return true;
        }

        public bool UdataBiluStartTime(DateTime startTime, DateTime endTime)
        {
            try
            {
                // If converting endTime throws, Kssj has already been written.
                DataCache.BlInfo.Kssj = DataConvert.DateToFourt(startTime);
                DataCache.BlInfo.Jssj = DataConvert.DateToFourt(endTime);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("变更笔录时间报错" + ex);
                return false;
            }
        }


        public bool SaveBiluPwd(string pwd, string userName)
        {
            try
            {
                DataCache.BlInfo.Pwd = pwd;
                DataCache.BlInfo.PwdCreateUser = userName;
                // The creation time is the local clock at save time.
                DataCache.BlInfo.PwdCreateTime = DataConvert.DateToFourt(DateTime.Now);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("变更笔录时间报错" + ex);
                return false;
            }
        }
    }
    
}
