/*
 * The overlay child of a color label: it paints each range's area in that range's color and turns
 * mouse actions on those areas into range events. Hit-testing and painting use the Region each
 * Range got from ColorLabelExtension, over the same shared list. A left press on a pressable range
 * swaps its fore and pressed colors until the next mouse up. Events are raised by looking up a
 * delegate field with the event's name on the RangeEvents object, so a name with no matching field
 * does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace Talrilix.DefControl
{
    class SubLabel : Label
    {
        private List<Range> m_ranges;
        private RangeEvents m_textRangeEvents;
        /// <summary>
        /// The range whose colors are currently swapped by a press; it is restored and cleared on
        /// mouse up.
        /// </summary>
        private Range depressRange;

        public SubLabel(List<Range> ranges, RangeEvents textRangeEvents)
        {
            m_ranges = ranges;
            m_textRangeEvents = textRangeEvents;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            Range r = null;
            if (tryHitRange(e.Location, out r))
            {
                RangeMouseEventArgs rme = new RangeMouseEventArgs();
                rme.Range = r;
                rme.MouseEventArgs = e;

                // MouseDown is raised for every button; only the press coloring below is limited
                // to the left button.
                callEvent(m_textRangeEvents, "MouseDown", m_textRangeEvents.Sender, rme);
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                if (IsRangePressable(r))
                {
                    Color c = r.PressedColor;
                    r.PressedColor = r.ForeColor;
                    // Swapping rather than overwriting lets OnMouseUp restore the original colors
                    // by swapping again.
                    r.ForeColor = c;
                    depressRange = r;
                    this.Invalidate();
                }
            }
        }

        private bool IsRangePressable(Range range)
        {
            // The pointer is checked again at its current position in client coordinates, so the
            // range must still be under the cursor.
            return range.Pressabled 
                && this.Visible 
                && this.IsHandleCreated 
                && range.Region.IsVisible(this.PointToClient(MousePosition));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            Range r = null;

            // Colors are restored on any mouse up, even one released outside the range, so each
            // press swaps back exactly once.
            if (depressRange != null)
            {
                Color c = depressRange.PressedColor;
                depressRange.PressedColor = depressRange.ForeColor;
                depressRange.ForeColor = c;
                depressRange = null;
                this.Invalidate();
            }

            if (tryHitRange(e.Location, out r))
            {
                RangeMouseEventArgs rme = new RangeMouseEventArgs();
                rme.Range = r;
                rme.MouseEventArgs = e;

                callEvent(m_textRangeEvents, "MouseUp", m_textRangeEvents.Sender, rme);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            Range r = null;
            if (tryHitRange(e.Location, out r))
            {
                RangeMouseEventArgs rme = new RangeMouseEventArgs();
                rme.Range = r;
                rme.MouseEventArgs = e;

                callEvent(m_textRangeEvents, "MouseClick", m_textRangeEvents.Sender, rme);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Range r = null;
            // Click args carry no position, so the current cursor position is converted to client
            // coordinates, and MouseEventArgs is left null.
            if (tryHitRange(this.PointToClient(MousePosition), out r))
            {
                RangeMouseEventArgs rme = new RangeMouseEventArgs();
                rme.Range = r;

                callEvent(m_textRangeEvents, "Click", m_textRangeEvents.Sender, rme);
            }
        }

        private void callEvent(Object p_Object, String p_EventName, params Object[] args)
        {
            // Both instance and static, public and non-public fields are searched by the exact
            // event name.
            FieldInfo fieldInfo = p_Object.GetType().GetField(p_EventName,
                     BindingFlags.Instance | BindingFlags.Static
                     | BindingFlags.Public | BindingFlags.NonPublic);
            if (fieldInfo == null)
            {
                return;
            }
            Object o = fieldInfo.GetValue(p_Object);
            // Only the first two arguments are passed, matching the (sender, RangeMouseEventArgs)
            // delegate signatures.
            if (o != null && o is Delegate)
            {
                ((Delegate)o).DynamicInvoke(new object[] { args[0], args[1] });
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base Label painting is not called, so this overlay draws only the range text and
            // nothing at all without ranges.
            if (m_ranges.Count < 1)
            {
                return;
            }

            // Each range area shows the text in the range color; the overlay's region already
            // limits it to the ranges, so the rest of the label is left as it is.
            Graphics grp = e.Graphics;
            for (int i = 0; i < m_ranges.Count; i++)
            {
                grp.Clip = m_ranges[i].Region;
                // The whole text is drawn clipped to the range's region, so only that range's
                // characters appear in its color.
                grp.DrawString(this.Text, this.Font, new SolidBrush(m_ranges[i].ForeColor), this.ClientRectangle);
            }
            grp.ResetClip();
        }

        private bool tryHitRange(Point p, out Range range)
        {
            range = null;
            for (int i = 0; i < m_ranges.Count; i++)
            {
                // When regions overlap, the first range in list order wins.
                if (m_ranges[i].Region.IsVisible(p))
                {
                    range = m_ranges[i];
                    return true;
                }
            }

            return false;
        }
    }//end of class SubLabel

}
