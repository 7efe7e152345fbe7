/*
 * Declares one data-access query, SelectAylb, returning its rows as a DataTable.
 */
using System.Data;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule
{
    public interface IAyCoreDal
    {
        /// <summary>
        /// 查询案由类别
        /// </summary>
        /// <returns></returns>
        DataTable SelectAylb();
    }
}
