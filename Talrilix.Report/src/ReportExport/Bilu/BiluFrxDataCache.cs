using Talrilix.braderio.Model.Common.Core;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Report.ReportExport.Bilu.Common;
using System.Collections.Generic;
using System.Data;

namespace Talrilix.Report.ReportExport.Bilu
{
    /// <summary>
    /// 报表缓存数据类
    /// 接收各个模块的报表转换，转换为FRX报表实体
    /// </summary>
    public class BiluFrxDataCache
    {
        /// <summary>
        /// 笔录数据模型
        /// </summary>
        public List<T_BL_BL> Bl { get; set; }

        /// <summary>
        /// 案件数据模型
        /// </summary>
        public List<T_Core_AJ> Aj { get; set; }

        /// <summary>
        /// 警员模型
        /// </summary>
        public List<T_Core_RY> Ry { get; set; }

        /// <summary>
        /// 人员1数据模型
        /// </summary>
        public List<T_Core_RY> Ry1 { get; set; }

        /// <summary>
        /// 人员2数据模型
        /// </summary>
        public List<T_Core_RY> Ry2 { get; set; }
        /// <summary>
        /// 人员3数据模型
        /// </summary>
        public List<T_Core_RY> Ry3 { get; set; }

        /// <summary>
        /// 笔录内容
        /// </summary>
        public List<Wdnr> Wdnr { get; set; }

        /// <summary>
        /// 打印配置
        /// </summary>
        public List<BiluPrintConfig> Config { get; set; }

        /// <summary>
        /// 取证情况
        /// </summary>
        public DataTable CollectItems { get; set; }
    }
}
