/*
 * Colors parts of a label's text by placing a SubLabel child over it. The child's Region is
 * clipped to the measured areas of the listed ranges. The parent's font, text, size and paint
 * events keep the overlay's font, text, size and range regions in step. Adding, removing or
 * clearing ranges remeasures at once only when the parent has a handle and is visible; otherwise
 * the parent's next paint does it. The Range list is shared by reference with the SubLabel, which
 * paints and hit-tests the regions computed here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Talrilix.DefControl
{
    /// <summary>
    /// Provides ColorLabel functions that makes partly text of a label could be colord.
    /// </summary>
    public class ColorLabelExtension
    {
        private Label m_parent;
        private SubLabel m_subLabel;
        private RangeEvents m_rangeEvents;
        /// <summary>
        /// Starts as Regular, and only the private FontStyle setter changes it, leaving just
        /// underline and strikeout bits.
        /// </summary>
        private FontStyle m_rangeStyle;
        private List<Range> m_ranges = new List<Range>();
        /// <summary>
        /// The range count at the last measurement. It lets the empty-list case reset the overlay
        /// region once instead of on every paint.
        /// </summary>
        private int m_lastUpdateRangeCount = 0;

        /// <summary>
        /// Initializes a instance of this ColorLabel class, add it to a label.
        /// </summary>
        /// <param name="parent"></param>
        public ColorLabelExtension(Label parent)
        {
            m_parent = parent;

            m_parent.FontChanged += new EventHandler(OnFontChanged);
            m_parent.TextChanged += new EventHandler(OnTextChanged);
            m_parent.SizeChanged += new EventHandler(OnSizeChanged);
            m_parent.Paint += new PaintEventHandler(OnPaint);

            m_rangeEvents = new RangeEvents(m_parent);

            // The SubLabel receives this same list instance, so later Add, Remove and Clear calls
            // are seen by it without copying.
            m_subLabel = new SubLabel(m_ranges, m_rangeEvents);
            m_parent.Controls.Add(m_subLabel);
            m_subLabel.SuspendLayout();
            m_subLabel.Cursor = Cursors.Hand;
            m_subLabel.Size = m_parent.Size;
            // An empty region hides the overlay completely until ranges are measured.
            m_subLabel.Region = new Region(new Rectangle(new Point(0, 0), new Size(0, 0)));
            m_subLabel.ResumeLayout();//will update UI
        }

        /// <summary>
        /// Gets events that pocess
        /// </summary>
        public RangeEvents Events
        {
            get
            {
                return m_rangeEvents;
            }
        }

        /// <summary>
        /// Gets ranges.
        /// </summary>
        public List<Range> Ranges
        {
            get
            {
                return m_ranges;
            }
        }

        /// <summary>
        /// Sets range font underlined.
        /// </summary>
        public bool UnderLine
            {
                get
                {
                    return ((m_rangeStyle & FontStyle.Underline) != FontStyle.Regular);
                }
                set
                {
                    // Goes through the private FontStyle setter, which also rebuilds the overlay
                    // font.
                    FontStyle = value ? FontStyle | FontStyle.Underline : FontStyle & ~FontStyle.Underline;
                }
            }

        /// <summary>
        /// Sets range font strikeout.
        /// </summary>
        public bool Strikeout
        {
            get
            {
                return ((m_rangeStyle & FontStyle.Strikeout) != FontStyle.Regular);
            }
            set
            {
                FontStyle = value ? FontStyle | FontStyle.Strikeout : FontStyle & ~FontStyle.Strikeout;
            }
        }

        /// <summary>
        /// Adds a new range and sets its default properties：color, press color etc.
        /// </summary>
        /// <param name="index">The start index of text in the range.</param>
        /// <param name="length">The length of range.</param>
        /// <returns>Range with text index of range with length got by @index and @length</returns>
        public Range Add(int index, int length)
        {
            if (index < 0 || length < 0)
            {
                // Only negative values are rejected. Range itself clamps an index or length that
                // runs past the end of the text.
                throw new IndexOutOfRangeException("下标或长度不能为负！");
            }

            // The range takes the parent's current text; OnTextChanged refreshes it later. New
            // ranges default to the parent's fore color and a red pressed color.
            Range r = new Range(index, length, m_parent.Text);
            r.ForeColor = m_parent.ForeColor;
            r.PressedColor = Color.Red;

            m_ranges.Add(r);

            OnRangeCountChanged();

            return r;
        }

        /// <summary>
        /// Removes a range.
        /// </summary>
        /// <param name="r"></param>
        public void Remove(Range r)
        {
            // Remeasuring happens only when the range was actually found and removed.
            if (m_ranges.Remove(r))
            {
                OnRangeCountChanged();
            }
        }

        /// <summary>
        /// Clears all ranges.
        /// </summary>
        public void Clear()
        {
            // The count is captured before clearing, so an already empty list triggers no
            // remeasure.
            int c = m_ranges.Count;
            m_ranges.Clear();

            if (c > 0)
            {
                OnRangeCountChanged();
            }
        }

        private FontStyle FontStyle
        {
            get
            {
                return m_rangeStyle;
            }
            set
            {
                // Italic and bold are stripped, so this setting contributes only underline and
                // strikeout. The parent's own style is added back in OnRangeFontStyleChanged.
                m_rangeStyle = value & ~FontStyle.Italic
                                     & ~FontStyle.Bold
                                     & ~FontStyle.Regular;

                OnRangeFontStyleChanged();
            }
        }

        private void OnRangeFontStyleChanged()
        {
            // Example: a bold parent font with UnderLine set gives a bold, underlined overlay
            // font.
            m_subLabel.Font = new Font(m_parent.Font, m_parent.Font.Style | m_rangeStyle);
        }

        private void OnFontChanged(object sender, EventArgs e)
        {
            OnRangeFontStyleChanged();
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < m_ranges.Count; i++)
            {
                // Each range recomputes its clamped character range against the new text.
                m_ranges[i].ParentText = m_parent.Text;
            }

            m_subLabel.Text = m_parent.Text;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            m_subLabel.Size = m_parent.Size;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Every parent repaint remeasures the range regions with the paint Graphics, so text
            // and layout changes take effect on the next paint.
            updateRangeData(e.Graphics);
        }

        private void OnRangeCountChanged()
        {
            // Without a handle or while hidden, measuring waits for the parent's next paint.
            if (isParentVisualable())
            {
                updateRangeData();
            }
        }

        private bool isParentVisualable()
        {
            return m_parent.IsHandleCreated && m_parent.Visible;
        }

        private void updateRangeData()
        {
            // CreateGraphics needs the handle that isParentVisualable checked; the Graphics is
            // disposed right after measuring.
            Graphics g = m_parent.CreateGraphics();

            updateRangeData(g);

            g.Dispose();
        }

        private void updateRangeData(Graphics g)
        {
            // Once the list is empty, the overlay region is reset to empty only the first time,
            // guarded by m_lastUpdateRangeCount.
            if (m_ranges.Count < 1)
            {
                if (m_lastUpdateRangeCount > 0)
                {
                    m_subLabel.Region = new Region(new Rectangle(new Point(0, 0), new Size(0, 0)));
                    m_lastUpdateRangeCount = 0;
                }

                return;
            }

            RectangleF Display = m_parent.ClientRectangle;
            int nRange = m_ranges.Count;

            CharacterRange[] c = m_ranges.ConvertAll<CharacterRange>(delegate(Range o) { return o.CRange; }).ToArray();

            StringFormat StringFormat = new StringFormat();

            Region[] rs = new Region[nRange];
            // GDI+ accepts at most 32 measurable character ranges per StringFormat, so measuring
            // runs in chunks. Example: 70 ranges give chunks of 32, 32 and 6, copied into rs at
            // offsets 0, 32 and 64.
            for (int start = 0; start < nRange; start += 32)
            {
                CharacterRange[] part = new CharacterRange[Math.Min(32, nRange - start)];
                Array.Copy(c, start, part, 0, part.Length);
                StringFormat.SetMeasurableCharacterRanges(part);
                // Measured against the parent's text, font and client rectangle, so the regions
                // line up with what the parent draws.
                Region[] prs = g.MeasureCharacterRanges(m_parent.Text, m_parent.Font, Display, StringFormat);
                Array.Copy(prs, 0, rs, start, prs.Length);
            }

            for (int i = 0; i < nRange; i++)
            {
                m_ranges[i].Region = rs[i];
            }

            // The union of all range regions becomes the overlay's visible area, so the overlay
            // draws and takes mouse input only over the ranges.
            Region r = new Region(new Rectangle(new Point(0, 0), new Size(0, 0)));
            for (int i = 0; i < nRange; i++)
            {
                r.Union(rs[i]);
            }
            m_subLabel.Region = r;

            m_lastUpdateRangeCount = m_ranges.Count;
        }
    }
}
