/*
 * Declares only the filtered read of FRX field mappings; AdapterDal's other public methods are
 * reachable only through the class.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Model.Wenshu;

namespace Talrilix.Report.DataAdapter4BusinessConfig
{
    public interface IAdapterDal
    {
        List<AdapterTableField> GetAdapterTable(AdapterTableField item = null);
    }
}
