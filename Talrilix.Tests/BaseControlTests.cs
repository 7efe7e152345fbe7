/*
 * xUnit tests for the shared WinForms controls. They cover PageLogic paging over a total supplied
 * by its event, and PageManager updating its prompt label and four navigation buttons. They also
 * check MessageBoxForm mapping button clicks to dialog results, and an ArcButton colour preset.
 * Controls are built directly and driven through public methods or PerformClick. The message box
 * forms are shown first because PerformClick only acts on a visible, selectable button.
 */
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseControl;
using Xunit;

namespace Talrilix.Tests
{
    public class BaseControlTests
    {
        /// <summary>
        /// The handler ignores the requested page and always reports the same total, so only the
        /// page arithmetic is under test.
        /// </summary>
        private static PageLogic Logic(int total)
        {
            var logic = new PageLogic();
            logic.PageHandleEvent += (int pageIndex, int pageSize, out int count) => { count = total; return true; };
            return logic;
        }

        [Fact]
        public void PageLogic_CountsPagesAndKeepsNavigationInBounds()
        {
            var logic = Logic(25);
            logic.FirstPage(true);
            // 25 rows give 3 pages, and the index starts at 1.
            Assert.Equal(3, logic.PageCount);
            Assert.Equal(1, logic.PageIndex);
            // Navigation is clamped: PreviousPage on page 1, NextPage on the last page and
            // GoPage(9) all keep the index within 1..PageCount.
            logic.PreviousPage();
            Assert.Equal(1, logic.PageIndex);
            logic.NextPage();
            Assert.Equal(2, logic.PageIndex);
            logic.LastPage();
            Assert.Equal(3, logic.PageIndex);
            logic.NextPage();
            Assert.Equal(3, logic.PageIndex);
            logic.GoPage(9);
            Assert.Equal(3, logic.PageIndex);
            logic.FirstPage();
            Assert.Equal(1, logic.PageIndex);
        }

        [Fact]
        public void PageLogic_NoRowsGivesPageZero()
        {
            var logic = Logic(0);
            logic.FirstPage(true);
            // With zero rows both the count and the index are 0, so page 1 is not always valid.
            Assert.Equal(0, logic.PageCount);
            Assert.Equal(0, logic.PageIndex);
        }

        [Fact]
        public void PageManager_UpdatesPromptAndButtons()
        {
            Control first = new Button { Name = "f" }, pre = new Button { Name = "p" }, next = new Button { Name = "n" }, last = new Button { Name = "l" };
            var prompt = new Label();
            var pm = new PageManager(new Panel(), prompt, first, pre, next, last, null, null);
            int loadedPage = 0;
            // The data handed on is the page index itself, which lets DataHandleEvent record which
            // page was loaded; 47 rows make 5 pages.
            pm.LoadDataEvent += (object param, int pageIndex, int pageSize, out int total) => { total = 47; return pageIndex; };
            pm.DataHandleEvent += (data, pageIndex, pageSize) => { loadedPage = (int)data; return true; };

            pm.Start();
            // On the first page the first and previous buttons are disabled and the other two are
            // enabled.
            Assert.Equal("当前第1/5页 共47条", prompt.Text);
            Assert.False(first.Enabled);
            Assert.False(pre.Enabled);
            Assert.True(next.Enabled);
            Assert.True(last.Enabled);

            // The last page mirrors the first: next and last are disabled, first is enabled, and
            // page 5 is the one loaded.
            pm.LastPage();
            Assert.Equal(5, loadedPage);
            Assert.Equal("当前第5/5页 共47条", prompt.Text);
            Assert.True(first.Enabled);
            Assert.False(next.Enabled);
            Assert.False(last.Enabled);

            pm.PrePage();
            Assert.Equal("当前第4/5页 共47条", prompt.Text);
            Assert.True(next.Enabled);

            // A new PageCurrencyControl with no data turns a typed page number into "0".
            var bar = new PageCurrencyControl();
            var pageBox = bar.Controls.Find("_numPageText", true)[0];
            pageBox.Text = "5";
            Assert.Equal("0", pageBox.Text);
        }

        /// <summary>
        /// Each row names a button and the result it must give for that layout: btnCenter gives OK
        /// in OKCancel but Retry in AbortRetryIgnore.
        /// </summary>
        [Theory]
        [InlineData(MessageBoxButtons.YesNoCancel, "btnLeft", DialogResult.Yes)]
        [InlineData(MessageBoxButtons.YesNoCancel, "btnRight", DialogResult.Cancel)]
        [InlineData(MessageBoxButtons.OKCancel, "btnCenter", DialogResult.OK)]
        [InlineData(MessageBoxButtons.AbortRetryIgnore, "btnCenter", DialogResult.Retry)]
        public void MessageBoxForm_ButtonGivesResult(MessageBoxButtons buttons, string name, DialogResult expected)
        {
            using (var box = new MessageBoxForm("text", "caption", buttons))
            {
                box.Show();
                ((Button)box.Controls.Find(name, true)[0]).PerformClick();
                Assert.Equal(expected, box.DialogResult);
            }
        }

        [Fact]
        public void MessageBoxForm_CustomCaptionsGiveYesAndNo()
        {
            // The two custom captions form a Yes/No pair: the left button shows the first caption
            // and gives Yes, and the right button gives No.
            using (var box = new MessageBoxForm("text", "caption", MessageBoxIcon.Question, "保存", "放弃"))
            {
                box.Show();
                var left = (Button)box.Controls.Find("btnLeft", true)[0];
                Assert.Equal("保存", left.Text);
                left.PerformClick();
                Assert.Equal(DialogResult.Yes, box.DialogResult);
                ((Button)box.Controls.Find("btnRight", true)[0]).PerformClick();
                Assert.Equal(DialogResult.No, box.DialogResult);
            }
        }

        [Fact]
        public void ArcButton_CyanPresetSetsItsColour()
        {
            var button = new ArcButton { BackColorEx = ArcButtonBackColor.Cyan };
            // Compared through ToArgb because Color equality also compares names, which a preset
            // colour and an ARGB colour need not share.
            Assert.Equal(Color.FromArgb(87, 213, 212).ToArgb(), button.BackColor.ToArgb());
        }
    }
}
