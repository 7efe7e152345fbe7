/*
 * A ListBox that draws each item itself in black, centered vertically in its row, and shows the
 * item under the mouse as a tooltip.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrilix.DefControl
{
    public sealed class ListBoxEx : ListBox
    {
        private readonly ToolTip _tip;
        public ListBoxEx()
        {
            _tip = new ToolTip()
            {
                AutoPopDelay = 3000
            };
            // Owner drawing sends all item painting through OnDrawItem.
            DrawMode =DrawMode.OwnerDrawVariable; 
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // IndexFromPoint returns -1 when the point is not over an item.
            var index = IndexFromPoint(e.Location);
            if (index != -1 && index < Items.Count)
            {
                string _txt = Items[index].ToString();
                // The tooltip is reset only when the hovered text changes, so moving within one
                // item does not restart it.
                if (_tip.GetToolTip(this) != _txt)
                    _tip.SetToolTip(this, _txt);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index == -1) { return; }
            if (0 == this.Items.Count) { return; }
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Top offset that centers the text. For example, a 20-pixel row with a 16-pixel font
            // gives 2, and the text starts 3 pixels down after the extra pixel below.
            float fontHeight = (e.Bounds.Height - e.Font.Height) / 2f;
            RectangleF rect = new RectangleF(e.Bounds.X, e.Bounds.Y + fontHeight + 1, e.Bounds.Width, e.Font.Height);
            e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, new SolidBrush(Color.Black), rect);
        }
    }
}
