/*
 * Holds five string properties with uppercase names, with no Serializable, Description or
 * SqlBuilder tags.
 */
namespace Talrilix.braderio.Model.Common.Core
{
    /// <summary>
    /// 实体类
    /// </summary>
    public class T_WS_BiLuTemplateConfig
    {
        #region 实体属性
        public string ID { get; set; }

        public string BLBH { get; set; }

        public string BLLJ { get; set; }

        public string BLLB { get; set; }

        public string BLZT { get; set; }
        #endregion
    }
}
