using System;
using System.Collections.Generic;

namespace Talrilix.braderio.Model.Bilu.Entity
{
    /// <summary>
    /// This is the header of a record template, selected by record type number and object type
    /// number.
    /// </summary>
    public class TemplateHead
    {
       
        /// <summary>
        /// Nothing here enforces that a given type pair has only one DefaultShow row.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 笔录类型编号
        /// </summary>
        public string Bllxbh { get; set; }

        /// <summary>
        /// 对象类型编号
        /// </summary>
        public string Dxlxbh { get; set; }

        /// <summary>
        /// 表头内容
        /// </summary>
        public string HeadContent { get; set; }

        /// <summary>
        /// 模板内容json
        /// </summary>
        public string DefalultTemplateContent { get; set; }

        /// <summary>
        /// 是否默认显示
        /// </summary>
        public string DefaultShow { get; set; }
    }

    /// <summary>
    /// Marked Serializable so it can be copied or persisted through binary serialisation.
    /// List&lt;string&gt; supports this.
    /// </summary>
    [Serializable]
    public class TemplateStr
    {
        /// <summary>
        /// These are template and question numbers, matching mbbh and xwbh on T_BLMB_QUESTION.
        /// </summary>
        public string Mbbh { get; set; }

        /// <summary>
        /// 问
        /// </summary>
        public string Xwbh { get; set; }

        /// <summary>
        /// 问题排序
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// This is the question text. Questions are shown in ascending OrderNumber.
        /// </summary>
        public string StrContent { get; set; }

        /// <summary>
        /// 是否为手写模板，他的值为1时不可以删除
        /// </summary>
        public int IsAdd { get; set; }

        /// <summary>
        /// 回答内容列表
        /// </summary>
        public List<string> AnswerList { get; set; } = new List<string>();
    }
}
