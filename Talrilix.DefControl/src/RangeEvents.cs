/*
 * Holds the delegate fields that a color label's overlay calls when a mouse action lands on a
 * range. The sender is fixed at construction.
 */
using System;
using System.Windows.Forms;

namespace Talrilix.DefControl
{
    public class RangeEvents
    {
        private object m_sender;

        /// <summary>
        /// These are public fields, not events, and SubLabel looks them up by name through
        /// reflection.
        /// </summary>
        public MouseClickDelegate MouseClick;
        public MouseDownDelegate MouseDown;

        internal object Sender
        {
            get
            {
                return m_sender;
            }
        }

        public RangeEvents(object sender)
        {
            m_sender = sender;
        }

        public delegate void MouseClickDelegate(object sender, RangeMouseEventArgs e);
        public delegate void MouseDownDelegate(object sender, RangeMouseEventArgs e);
    }

    public class RangeMouseEventArgs : EventArgs
    {
        public Range Range;
        public MouseEventArgs MouseEventArgs;
    }
}
