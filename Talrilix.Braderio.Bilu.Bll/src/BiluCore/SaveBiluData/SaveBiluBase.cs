/*
 * Shared base of the record savers. It holds the cache being saved and its backup, and offers
 * builders that set ids and timestamps on the cache objects and append insert, update or delete
 * SQL to SqlList. A saver sets LastDataCache and DataCacheBak first, since every builder reads
 * them. It then calls the builders in order (case, record, persons, relations), because each step
 * reads ids assigned by the one before.
 */
using System;
using System.Collections.Generic;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.BiluCore.SaveBiluData;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Model.Bilu.Attribute;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.SaveBiluData
{
    public abstract class SaveBiluBase
    {
        /// <summary>
        /// Written into Scbz of each record inserted by InsertNewBl.
        /// </summary>
        private const string ScbzFlag = "0";

        /// <summary>
        /// 要保存的数据缓存
        /// </summary>
        protected BiluDataCache LastDataCache
        {
            get; set;
        }

        /// <summary>
        /// 之前的数据缓存
        /// </summary>
        protected BiluDataCache DataCacheBak
        {
            get; set;
        }

        /// <summary>
        /// 执行保存
        /// </summary>
        /// <param name="dataCache"></param>
        /// <param name="dataCacheBak"></param>
        /// <returns></returns>
        public abstract BllResponse DoSaveBilu(BiluDataCache dataCache, BiluDataCache dataCacheBak);

        /// <summary>
        /// 所有sql
        /// </summary>
        public List<string> SqlList = new List<string>();

        /// <summary>
        /// 当前时间
        /// </summary>
        protected string DtNow { get; set; } = DataConvert.DateToFourt(DateTime.Now);

        /// <summary>
        /// Assigns a new case id, a GUID with its hyphens removed (32 characters), and queues an
        /// insert. It must run before InsertNewBl. Timestamps come from DtNow, fixed when the saver
        /// object was created, so the rows of one save share the same time.
        /// </summary>
        protected void InsertNewAj()
        {
            LastDataCache.AjInfo.Id = Guid.NewGuid().ToString().Replace("-", "");
            LastDataCache.AjInfo.Zhgxsj = DtNow;
            SqlList.Add(SqlBuilderHelper.BuildInsertSqlByModel(LastDataCache.AjInfo));
        }

        /// <summary>
        /// 插入新的笔录数据
        /// </summary>
        protected void InsertNewBl()
        {
            // The record always gets a fresh id, so each call queues an insert of a separate row
            // even if BlInfo already had an id.
            LastDataCache.BlInfo.Id = Guid.NewGuid().ToString().Replace("-", "");
            LastDataCache.BlInfo.Ajid = LastDataCache.AjInfo.Id;
            LastDataCache.BlInfo.Scbz = ScbzFlag;
            LastDataCache.BlInfo.Yyz = BaseDataCache.Userinfo.UserID;
            LastDataCache.BlInfo.Xgsj = DtNow;
            LastDataCache.BlInfo.Cjsj = DtNow;

            SqlList.Add(SqlBuilderHelper.BuildInsertSqlByModel(LastDataCache.BlInfo));
        }

        /// <summary>
        /// 插入新的人员数据
        /// </summary>
        protected void InsertNewRy()
        {
            // Persons with an id get an update and the rest get a new id and an insert. After this
            // loop every person has an id, which the relation builders need.
            foreach (var ryInfo in LastDataCache.RyInfoList)
            {
                if (!string.IsNullOrEmpty(ryInfo.Id))
                {
                    SqlList.Add(SqlBuilderHelper.BuildUpdateSqlByModel(ryInfo));
                }
                else
                {
                    ryInfo.Id = Guid.NewGuid().ToString().Replace("-", "");
                    ryInfo.Zhgxsj = DtNow;
                    SqlList.Add(SqlBuilderHelper.BuildInsertSqlByModel(ryInfo));
                }
            }
        }

        /// <summary>
        /// 插入人员-笔录关系数据
        /// </summary>
        protected void InsertNewBlRyGx()
        {
            // The relation list is rebuilt from scratch, one row per person, so it ends with as
            // many entries as RyInfoList.
            LastDataCache.BlRyGx.Clear();
            foreach (var ryInfo in LastDataCache.RyInfoList)
            {
                var rygx = new T_BL_RY_GX
                {
                    Id = Guid.NewGuid().ToString().Replace("-", ""),
                    Blid = LastDataCache.BlInfo.Id,
                    Ryid = ryInfo.Id,
                    Ryjslx = ryInfo.ryjslx,
                    Zhgxsj = DtNow
                };
                LastDataCache.BlRyGx.Add(rygx);
                SqlList.Add(SqlBuilderHelper.BuildInsertSqlByModel(rygx));
            }
        }

        protected void InsertNewAjRyGx()
        {
            // For a person with an id, the stored case-person relations are loaded, once per
            // person. A relation is queued only if none has this Ryid, so existing links are not
            // duplicated. A failed load queues nothing for that person.
            foreach (var coreRy in LastDataCache.RyInfoList)
            {
                if (!string.IsNullOrEmpty(coreRy.Id))
                {
                    var rspMsg = new CoreDal().Load_AjRygx_Model(LastDataCache.AjInfo.Id);
                    if (!rspMsg.IsError)
                    {
                        var mode = rspMsg.Result?.Find(x => x.Ryid == coreRy.Id);
                        if (string.IsNullOrEmpty(mode?.Id))
                        {
                            SqlList.Add(BuildInsertSqlAjRyGx(LastDataCache.AjInfo.Id, coreRy.Id));
                        }
                    }
                }
                else
                {
                    SqlList.Add(BuildInsertSqlAjRyGx(LastDataCache.AjInfo.Id, coreRy.Id));
                }
            }
        }

        private string BuildInsertSqlAjRyGx(string ajId, string ryId)
        {
            // If either id is empty, no row is built and an empty string is returned in place of
            // SQL.
            if (string.IsNullOrEmpty(ajId) || string.IsNullOrEmpty(ryId))
                return "";
            var ajryMode = new T_AJ_RY_GX
            {
                Id = Guid.NewGuid().ToString().Replace("-", ""),
                Ajid = ajId,
                Ryid = ryId,
                Zhgxsj = DataConvert.DateToFourt(DateTime.Now)
            };
            // Each built relation is also appended to the cache's AjRyGxList. Its timestamp is
            // read from the clock here, not from DtNow.
            LastDataCache.AjRyGxList.Add(ajryMode);
            return SqlBuilderHelper.BuildInsertSqlByModel(ajryMode);
        }

        /// <summary>
        /// 更新案件数据
        /// </summary>
        protected void UpdateAj()
        {
            // The timestamp is set after the comparison, so it does not itself count as a change.
            if (LastDataCache.CheckChange(LastDataCache.AjInfo, DataCacheBak.AjInfo))
            {
                LastDataCache.AjInfo.Zhgxsj = DtNow;
                SqlList.Add(SqlBuilderHelper.BuildUpdateSqlByModel(LastDataCache.AjInfo));
            }
        }

        /// <summary>
        /// 更新笔录数据
        /// </summary>
        protected void UpdateBl()
        {
            if (LastDataCache.CheckChange(LastDataCache.BlInfo, DataCacheBak.BlInfo))
            {
                LastDataCache.BlInfo.Xgsj = DtNow;
                SqlList.Add(SqlBuilderHelper.BuildUpdateSqlByModel(LastDataCache.BlInfo));
            }
        }

        /// <summary>
        /// 更新人员信息数据
        /// </summary>
        protected void UpdateRy()
        {
            // When the lists differ in count or in any property at the same index, every person
            // gets a statement, not only the changed ones. For example, backup A, B and current A,
            // B, C gives updates for A and B, plus a new id and an insert for C.
            if (LastDataCache.CheckChange(LastDataCache.RyInfoList, DataCacheBak.RyInfoList))
            {
                foreach (var ryInfo in LastDataCache.RyInfoList)
                {
                    if (string.IsNullOrEmpty(DataCacheBak.RyInfoList.Find(x => x.Id == ryInfo.Id)?.Id))
                    {
                        ryInfo.Id = Guid.NewGuid().ToString().Replace("-", "");
                        ryInfo.Zhgxsj = DtNow;
                        SqlList.Add(SqlBuilderHelper.BuildInsertSqlByModel(ryInfo));
                    }
                    else
                    {
                        SqlList.Add(SqlBuilderHelper.BuildUpdateSqlByModel(ryInfo));
                    }
                }
            }
        }

        /// <summary>
        /// 人员信息更新后，对应的bl数据更新
        /// </summary>
        protected void UpdateBlRyGx()
        {
            // Runs under the same condition as UpdateRy and after it, so new persons already carry
            // their new ids. A backup relation with a matching Ryid is reused as it is and
            // updated; otherwise a new row is inserted. Backup A, B and current A, C gives an
            // update for A, an insert for C and a delete for B.
            if (LastDataCache.CheckChange(LastDataCache.RyInfoList, DataCacheBak.RyInfoList))
            {
                LastDataCache.BlRyGx.Clear();
                foreach (var ryInfo in LastDataCache.RyInfoList)
                {
                    var blRyGxBak = DataCacheBak.BlRyGx.Find(x => x.Ryid == ryInfo.Id);
                    if (blRyGxBak == null)
                    {
                        var blRyGx = new T_BL_RY_GX
                        {
                            Id = Guid.NewGuid().ToString().Replace("-", ""),
                            Blid = LastDataCache.BlInfo.Id,
                            Ryid = ryInfo.Id,
                            Ryjslx = ryInfo.ryjslx,
                            Zhgxsj = DtNow
                        };

                        LastDataCache.BlRyGx.Add(blRyGx);
                        SqlList.Add(SqlBuilderHelper.BuildInsertSqlByModel(blRyGx));
                    }
                    else
                    {
                        LastDataCache.BlRyGx.Add(blRyGxBak);
                        SqlList.Add(SqlBuilderHelper.BuildUpdateSqlByModel(blRyGxBak));
                    }
                }

                foreach (var ryGxBak in DataCacheBak.BlRyGx)
                {
                    var blRyGx = LastDataCache.BlRyGx.Find(x => x.Ryid == ryGxBak.Ryid);
                    if (blRyGx == null)
                    {
                        SqlList.Add(SqlBuilderHelper.BuildDeleteSqlByModel(ryGxBak));
                    }
                }
            }
        }
    }
}
