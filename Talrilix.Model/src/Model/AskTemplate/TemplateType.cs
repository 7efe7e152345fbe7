using System.ComponentModel;

namespace Talrilix.Model.AskTemplate
{ 
    /// <summary>
    /// None is declared first, so it is 0 and equals default(TemplateType). The other members get 1
    /// to 4 by position, so inserting one shifts every later value.
    /// </summary>
    public enum TemplateType
    {
        [Description("无模板")]
        None,
        [Description("个人模板")]
        ///// <summary>
        ///// 个人模板
        ///// </summary>
        Personal,
        [Description("公共模板")]
        ///// <summary>
        ///// 公共模板
        ///// </summary>
        Public,
        [Description("收藏模板")]
        ///// <summary>
        ///// 收藏模板
        ///// </summary>
        Favorite,
        [Description("他人分享")]
        ///// <summary>
        ///// 他人分享
        ///// </summary>
        OtherShare,
    }
}
