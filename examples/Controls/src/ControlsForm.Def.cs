using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrilix.DefControl;

namespace Talrilix.Examples.Controls
{
    /// <summary>
    /// The controls of Talrilix.DefControl, in the right half of the form.
    /// </summary>
    public partial class ControlsForm
    {
        /// <summary>
        /// Body of the partial method declared in ControlsForm.cs, run by the constructor after
        /// AddBaseControls. left = 620 puts it past the 600 px base column of the 1220 px client
        /// area.
        /// </summary>
        partial void AddDefControls()
        {
            const int left = 620;
            Controls.Add(Heading("Talrilix.DefControl", left, 34));

            // BirthdayInput, ComboBoxEx, CloseX
            Controls.Add(new Label { Text = "出生日期", Location = new Point(left, 66), AutoSize = true });
            var birthday = new BirthdayInput { Location = new Point(left + 60, 62) };
            Controls.Add(birthday);
            birthday.Value = "1990-05-17";
            var combo = new ComboBoxEx { Location = new Point(left + 240, 62), Size = new Size(140, 25), DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(new object[] { "询问笔录", "讯问笔录", "辨认笔录" });
            // Set after the items are added; an index with no item throws
            // ArgumentOutOfRangeException.
            combo.SelectedIndex = 0;
            Controls.Add(combo);
            var closeX = new CloseX { Location = new Point(left + 400, 62), SetIconColor = Color.Red, BackColor = Color.Gainsboro };
            Controls.Add(closeX);
            Controls.Add(new Label { Text = "CloseX", Location = new Point(left + 430, 66), AutoSize = true });

            // QuestionLabel, LawSearchItem, ColorLabel
            Controls.Add(new QuestionLabel { Location = new Point(left, 96), Size = new Size(590, 30), QuestionText = "你的姓名、出生日期和住址？" });
            Controls.Add(new LawSearchItem { Location = new Point(left, 132), AutoScaleMode = AutoScaleMode.None, SearchKey = "中华人民共和国刑事诉讼法", MaxChar = 6 });
            Controls.Add(new LawSearchItem { Location = new Point(left + 170, 132), AutoScaleMode = AutoScaleMode.None, SearchKey = "治安管理处罚法", MaxChar = 10 });
            var colorLabel = new ColorLabel { Location = new Point(left, 170), Size = new Size(590, 22), Text = "案件编号：A2024-0017（红色部分为彩色区间）" };
            Controls.Add(colorLabel);
            colorLabel.ColorEx.Add(5, 11).ForeColor = Color.Red;

            // DataGridViewX with the auto number column, DataGridViewEx with a sortable source
            var gridX = new DataGridViewX { Location = new Point(left, 198), Size = new Size(590, 190), ShowAutoNumber = true };
            // This column has no DataPropertyName, so binding leaves it unfilled.
            gridX.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "序号", Name = "colNo" });
            gridX.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "姓名", DataPropertyName = "姓名" });
            gridX.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "案件", DataPropertyName = "案件" });
            // This must be off before DataSource is set. Otherwise binding adds a column for every
            // Row property, 编号 included.
            gridX.AutoGenerateColumns = false;
            // The grid sets 30 px rows only when its handle is made; rows bound before that keep the
            // template height, too low for its 14 px font under Mono (the text is then not drawn).
            gridX.RowTemplate.Height = 30;
            // ToList gives the IList that DataSource requires; a bare LINQ query is rejected.
            // These are rows 1 to 10.
            gridX.DataSource = _rows.Take(10).ToList();
            Controls.Add(gridX);
            var gridEx = new DataGridViewEx { Location = new Point(left, 396), Size = new Size(590, 150), RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Controls.Add(gridEx);
            // Rows 11 to 20, so the two grids show different rows.
            gridEx.SetDataSource(_rows.Skip(10).Take(10).ToList());

            // ListBoxEx and RichTextBoxEx
            var listEx = new ListBoxEx { Location = new Point(left, 554), Size = new Size(590, 110), ItemHeight = 20 };
            listEx.Items.AddRange(_rows.Take(8).Select(r => (object)(r.姓名 + " —— " + r.案件)).ToArray());
            Controls.Add(listEx);
            var rich = new RichTextBoxEx { Location = new Point(left, 672), Size = new Size(590, 198) };
            Controls.Add(rich);
            // Thirty question and answer pairs make 60 lines, more than the 198 px box shows at
            // once.
            rich.Text = string.Join("\n", Enumerable.Range(1, 30).Select(i => "问：第" + i + "个问题？\n答：第" + i + "个回答。"));
        }
    }
}
