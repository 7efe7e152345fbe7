using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalriLix.BaseControl;

namespace Talrilix.Examples.Controls
{
    /// <summary>
    /// One form holding the controls of TalriLix.BaseControl: message box button, colour buttons, title-bar
    /// buttons, both paging bars driven by their PageManager over rows made here, two tabs of a
    /// TabButtonManager and the web page control.
    /// </summary>
    public partial class ControlsForm : ArcTitleForm
    {
        /// <summary>
        /// 47 rows leave a partial last page in both bars. Size 8 gives 6 pages, the last with 7
        /// rows; size 6 gives 8 pages, the last with 5. 案件 runs 案件2 to 案件6, then 案件1, from i % 6 +
        /// 1.
        /// </summary>
        private readonly List<Row> _rows = Enumerable.Range(1, 47)
            .Select(i => new Row { 编号 = i, 姓名 = "人员" + i, 案件 = "案件" + (i % 6 + 1) }).ToList();
        /// <summary>
        /// Created with the form so the message-box handler below can write its result into it.
        /// </summary>
        private readonly Label _lblResult = new Label();

        public ControlsForm()
        {
            Text = "控件示例";
            TitleTextVisible = true;
            BackColor = Color.White;
            ClientSize = new Size(1220, 880);
            Font = new Font("微软雅黑", 9F);
            // Manual makes the Location below take effect; the default start position ignores it.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(20, 10);
            AddBaseControls();
            // Left half first, then the right half. If AddDefControls had no implementing part,
            // the compiler would drop this call.
            AddDefControls();
        }

        private static Label Heading(string text, int x, int y)
        {
            return new Label { Text = text, Location = new Point(x, y), AutoSize = true, ForeColor = Color.FromArgb(46, 93, 161), Font = new Font("微软雅黑", 10.5F, FontStyle.Bold) };
        }

        private void AddBaseControls()
        {
            Controls.Add(Heading("TalriLix.BaseControl", 10, 34));

            // Message box and ArcButton colour presets
            var btnMessage = new ArcButton { Text = "消息框", Location = new Point(10, 62), Size = new Size(80, 27) };
            btnMessage.Click += (s, e) =>
            {
                var box = new MessageBoxForm("保存当前笔录吗？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Passing this makes the form the owner of the dialog. The returned result is
                // shown after "结果: ".
                _lblResult.Text = "结果: " + box.ShowDialog(this);
            };
            Controls.Add(btnMessage);
            // Each colour button is 70 px wide with an 8 px gap. After four buttons x = 412, where
            // the disabled button goes, and the result label sits at 487.
            int x = 100;
            foreach (var color in new[] { ArcButtonBackColor.Orange, ArcButtonBackColor.Yellow, ArcButtonBackColor.Green, ArcButtonBackColor.Cyan })
            {
                Controls.Add(new ArcButton { Text = color.ToString(), BackColorEx = color, Location = new Point(x, 62), Size = new Size(70, 27) });
                x += 78;
            }
            var disabled = new ArcButton { Text = "禁用", Location = new Point(x, 62), Size = new Size(63, 27) };
            disabled.SetButtonEnable(false);
            Controls.Add(disabled);
            _lblResult.Location = new Point(x + 75, 68);
            _lblResult.AutoSize = true;
            _lblResult.Text = "结果:";
            Controls.Add(_lblResult);

            // Title-bar buttons on a bordered panel
            var titlePanel = new PanelEx { Location = new Point(10, 98), Size = new Size(200, 30), BackColor = Color.FromArgb(46, 93, 161), BorderColor = Color.Orange, BorderMargin = "1,1,1,1" };
            titlePanel.Controls.Add(new MinimizeButton { Location = new Point(6, 3) });
            titlePanel.Controls.Add(new MaximizeButton { Location = new Point(34, 3) });
            titlePanel.Controls.Add(new NomalButton { Location = new Point(62, 3) });
            titlePanel.Controls.Add(new CloseButton { Location = new Point(90, 3) });
            titlePanel.Controls.Add(new MinimizeButton { Location = new Point(130, 3), SetIconColor = Color.Blue });
            titlePanel.Controls.Add(new CloseButton { Location = new Point(158, 3), SetIconColor = Color.Blue });
            Controls.Add(titlePanel);
            Controls.Add(new Label { Text = "标题栏按钮（白色/蓝色）", Location = new Point(220, 106), AutoSize = true });

            // PageCurrencyControl over a grid
            var grid = new DataGridView { Location = new Point(10, 136), Size = new Size(590, 190), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            var pageCurrency = new PageCurrencyControl { Location = new Point(10, 328), Size = new Size(590, 32) };
            Controls.Add(grid);
            Controls.Add(pageCurrency);
            pageCurrency.PageManager.PageLogic.PageSize = 8;
            pageCurrency.PageManager.LoadDataEvent += LoadRows;
            // data is the List<Row> that LoadRows returned for the page.
            pageCurrency.PageManager.DataHandleEvent += (data, pageIndex, pageSize) => { grid.DataSource = data; return true; };
            pageCurrency.PageManager.Start();

            // PageBriefControl over a list
            var list = new ListBox { Location = new Point(10, 366), Size = new Size(590, 100) };
            var pageBrief = new PageBriefControl { Location = new Point(10, 468), Size = new Size(590, 20) };
            Controls.Add(list);
            Controls.Add(pageBrief);
            pageBrief.PageManager.PageLogic.PageSize = 6;
            pageBrief.PageManager.LoadDataEvent += LoadRows;
            pageBrief.PageManager.DataHandleEvent += (data, pageIndex, pageSize) =>
            {
                list.Items.Clear();
                // The cast holds because LoadRows returns a List<Row>. A loader returning any
                // other type would make it throw InvalidCastException.
                foreach (var row in (List<Row>)data)
                    list.Items.Add(row.编号 + "  " + row.姓名 + "  " + row.案件);
                return true;
            };
            pageBrief.PageManager.Start();

            // TabButtonManager with two tabs
            var tab1 = new TabButtonImage { Location = new Point(10, 498), TextLabel = "笔录列表", Size = new Size(90, 24), AutoScaleMode = AutoScaleMode.None };
            var tab2 = new TabButtonImage { Location = new Point(104, 498), TextLabel = "案件列表", Size = new Size(90, 24), AutoScaleMode = AutoScaleMode.None };
            var tabPanel = new PanelEx { Location = new Point(10, 524), Size = new Size(590, 120), BorderColor = Color.LightSteelBlue, BorderMargin = "1,1,1,1" };
            Controls.Add(tab1);
            Controls.Add(tab2);
            Controls.Add(tabPanel);
            TabButtonManager.CreateInstance.InitTabByInstanct(tabPanel, new Dictionary<TabButton, Control>
            {
                { tab1, new TabPageForm("第一页：笔录列表") },
                { tab2, new TabPageForm("第二页：案件列表") }
            });

            // ChromControl: the browser stand-in cannot render, so a missing local page shows the
            // control's error picture and message.
            var chrom = new ChromControl { Location = new Point(10, 652), Size = new Size(590, 218), AutoScaleMode = AutoScaleMode.None, ErrorMessage = "页面无法打开：" + "missing.html" };
            Controls.Add(chrom);
            // Path.Combine gives for example C:\app\Html\missing.html or /app/Html/missing.html.
            // Trimming the leading slash keeps the Unix form at three slashes after "file:".
            chrom.Open("file:///" + Path.Combine(Application.StartupPath, "Html", "missing.html").TrimStart('/'));
        }

        /// <summary>
        /// pageIndex is 1-based: page 1 skips 0 rows, and page 6 at size 8 skips 40 and takes the
        /// last 7. param is ignored, and totalCount is always 47.
        /// </summary>
        private object LoadRows(object param, int pageIndex, int pageSize, out int totalCount)
        {
            totalCount = _rows.Count;
            return _rows.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        partial void AddDefControls();

        public class Row
        {
            /// <summary>
            /// These names match the DataPropertyName values in the other part of the class, so
            /// renaming one breaks the binding.
            /// </summary>
            public int 编号 { get; set; }
            public string 姓名 { get; set; }
            public string 案件 { get; set; }
        }

        /// <summary>
        /// A borderless form used as the content of one tab.
        /// </summary>
        private class TabPageForm : Form
        {
            public TabPageForm(string text)
            {
                FormBorderStyle = FormBorderStyle.None;
                BackColor = Color.AliceBlue;
                Controls.Add(new Label { Text = text, Location = new Point(20, 20), AutoSize = true });
            }
        }
    }
}
