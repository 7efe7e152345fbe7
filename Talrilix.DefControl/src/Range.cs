using System;
using System.Drawing;

namespace Talrilix.DefControl
{
    /// <summary>
    /// Describes a range within text of a control.
    /// </summary>
    public class Range
    {
        string parentText;
        string text;
        int index;
        int length;
        CharacterRange cRange;

        /// <summary>
        /// Gets the text that within the range of parent text.
        /// </summary>
        public string Text
        {

            get
            {
                // The text is cut lazily and cached. OnParentTextChanged clears the cache whenever
                // the parent text changes.
                if (text == null && parentText != null)
                {
                    text = parentText.Substring(cRange.First, cRange.Length);
                }

                return text;
            }
        }

        /// <summary>
        /// Gets the index of first text charactor within range, zero based.
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
        }

        /// <summary>
        /// Gets the length of range.
        /// </summary>
        public int Length
        {
            get
            {
                return length;
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// Gets or sets the press color.
        /// </summary>
        public Color PressedColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating pressable.
        /// </summary>
        public bool Pressabled { get; set; }

        /// <summary>
        /// Free slot for caller data; never read by these controls.
        /// </summary>
        public object Tag { get; set; }

        internal string ParentText
        {
            get
            {
                return parentText;
            }
            set
            {
                parentText = value;
                OnParentTextChanged();
            }
        }

        /// <summary>
        /// Set by ColorLabelExtension when it measures ranges, and null until then. Painting and
        /// hit testing assume it has been set.
        /// </summary>
        internal Region Region { get; set; }

        internal CharacterRange CRange
        {
            get
            {
                return cRange;
            }
        }

        internal Range(int index, int length, string parentText)
        {
            this.index = index;
            this.length = length;
            this.ParentText = parentText;
        }

        private void OnParentTextChanged()
        {
            if (parentText == null)
            {
                text = null;
                cRange.First = 0;
                cRange.Length = 0;
                return;
            }

            // A start at or past the end gives an empty range, not an exception.
            if (index >= parentText.Length)
            {
                text = "";
                cRange.First = 0;
                cRange.Length = 0;
                return;
            }

            int l = length;
            int r = parentText.Length - index;
            // A length running past the end is clipped. For text "abcde" with index 3 and length
            // 10, the range becomes index 3 and length 2.
            if (length > r)
            {
                l = r;
            }

            text = null;
            cRange.First = index;
            cRange.Length = l;
        }
    }
}
