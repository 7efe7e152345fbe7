namespace Talrilix.Report.DataAdapter4BusinessConfig
{

    /// <summary>
    /// Chooses whether Xml4FrxHelper looks for a TableDataSource or a BusinessObjectDataSource
    /// node.
    /// </summary>
    public enum DicSourceType//为数据源进行定义
    {
        Table,
        Entity
    }


    /// <summary>
    /// 修改时候使用
    /// </summary>
    public enum ItemState
    {
        Add=0,
        Modify=1
    }



   /// <summary>
   /// 数据字典新增节点
   /// </summary>
   public class DicItemMember
   {
       /// <summary>
       /// 字段名
       /// </summary>
       public string Name { get; set; }

       /// <summary>
       /// 别名
       /// </summary>
       public string Alias { get; set; }

       /// <summary>
       /// 数据类型
       /// </summary>
       public string DataType { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropName { get; set; }

       /// <summary>
       /// 所属表名 或者实体名
       /// </summary>
       public string BelongTableName { get; set; }
   }

}
