using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 列头配置信息
    /// </summary>
    public class Header
    {
        /// <summary>
        /// 起始列索引
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 跨列数
        /// </summary>
        public int ColSpan { get; set; }

        /// <summary>
        /// 文字
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Keyed by grid column index. DataGridViewX looks entries up by key and does not read
        /// HeaderCellInfo.ColumnIndex. StateColumnIndex is read only when IsNeedMultiState is true.
        /// Its cell value's ToString() must equal a MultiSateList key, or painting, clicking and
        /// hovering throw.
        /// </summary>
        public Dictionary<int, HeaderCellInfo> HeaderCellGroup { get; set; }
    }

    /// <summary>
    /// DataGridViewImage列头配置
    /// </summary>
    public class HeaderCellInfo
    { 
        /// <summary>
        /// 列索引
        /// </summary>
        public int  ColumnIndex { get; set; }
        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// 多状态值对应的列（是否是状态列，如果是状态列为状态的列索引，如果不是为不定值）
        /// </summary>
        public int StateColumnIndex { get; set; }
        /// <summary>
        /// 是否需要显示多状态渲染
        /// </summary>
        public bool IsNeedMultiState { get; set; }
        /// <summary>
        /// 鼠标浮动提示文本信息
        /// </summary>
        public string ToolTipText { get; set; }
        /// <summary>
        /// 多状态集合
        /// </summary>
        public Dictionary<string, MultiStateItem> MultiSateList { get; set; }
        /// <summary>
        /// 事件响应
        /// </summary>
        public DataGridViewCellEventHandler OnDataDataGridViewImageCellClick;
    }

    /// <summary>
    /// 多状态渲染DataGridViewImage状态配置信息
    /// </summary>
    public class MultiStateItem
    {
        /// <summary>
        /// 状态值
        /// </summary>
        public string StateValue { get; set; }
        /// <summary>
        /// 鼠标浮动提示文本信息
        /// </summary>
        public string ToolTipText { get; set; }
        /// <summary>
        /// 图标资源
        /// </summary>
        public Bitmap IconSource { get; set; }

        /// <summary>
        /// 事件响应
        /// </summary>
        public DataGridViewCellEventHandler OnDataDataGridViewImageCellClick;
    }
}
