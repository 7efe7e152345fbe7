using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.Model.AskTemplate;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.AskTemplate
{
    /// <summary>
    /// Business-level template operations. Results come wrapped in ResultBllResponse or BllResponse
    /// instead of raw data.
    /// </summary>
    public  interface IAskTemplate
    {
        /// <summary>
        /// 查询模板列表
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        ResultBllResponse<List<TemplateItem>> TemplateSearch(TemplateSearch search);
        /// <summary>
        /// 根据模板编号获取模板内容
        /// </summary>
        /// <param name="mbbh"></param>
        /// <returns></returns>
        ResultBllResponse<string> GetContentById(string mbbh);
        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        BllResponse SaveTemplate(TemplateItem template);
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        BllResponse UpdateTemplate(TemplateItem template);
        /// <summary>
        /// 解析模板内容
        /// </summary>
        /// <param name="mbbh">模板编号或者报告文号</param>
        /// <param name="strContext">如果根据编号解析，则改参数无效；如果为空或者是0或者为-1这个参说无效</param>
        /// <returns></returns>
        ResultBllResponse<List<TemplateStr>> AnalysisTemplateByMbbh(string mbbh, string strContext="");
        /// <summary>
        /// 获取配置的模板标题
        /// </summary>
        /// <returns></returns>
        ResultBllResponse<List<TemplateHead>> GetTemplateHead();
    }
}
