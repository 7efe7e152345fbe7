using Talrilix.Model.Bilu.Enum;
using System.Collections.Generic;
using System.Data;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule.AY
{
   /// <summary>
   /// Case-category lookups. bhField, pbhField and valueField name the columns used for the id, the
   /// parent id and the value in the result.
   /// </summary>
   public interface IAyCoreBsn
    {
        /// <summary>
        /// 获取案由类别的基础数据
        /// </summary>
        /// <param name="ayType"></param>
        /// <returns></returns>
        DataTable GetAylbBaseData(AyTypeEnum ayType, string bhField, string pbhField, string valueField);
        /// <summary>
        /// 获取案由基础数据
        /// </summary>
        /// <param name="ayType"></param>
        /// <param name="ayText">已选择的案由，多个以分号间隔</param>
        /// <returns></returns>
        DataTable GetAylbBaseData(AyTypeEnum ayType,string ayText ,string bhField,string pbhField,string valueField );
        /// <summary>
        ///  根据一个Ay的编码的字符串，查询详细的案由信息
        /// </summary>
        /// <param name="ayText">以分号隔开的编码</param>
        /// <returns></returns>
        DataTable GetSelectedAyRecord(string ayText);

        /// <summary>
        /// Looks up records by a list of ids that are matched against the column named by keyField.
        /// </summary>
        DataTable GetSelectedAyRecord(List<string> ayIdList, string keyField);
    }
}
