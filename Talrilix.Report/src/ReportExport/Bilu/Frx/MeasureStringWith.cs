/*
 * Breaks text into lines that fit a target width, measured with Graphics.MeasureString on a
 * temporary Form. It can also pad or shrink a single string to that width. A constructor fixes the
 * width once, either as a given number or as the measured width of a run of one repeated
 * character. StingToLine builds each line one character at a time and measures after every append.
 * When the line reaches the width, it chooses where to cut so that listed punctuation does not
 * start a line, and it indents continuation lines of question/answer paragraphs. StringToPrewith
 * pads a string with spaces or steps the font size down toward MinFontSize.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Talrilix.Report.ReportExport.Bilu.Frx
{
    /// <summary>
    /// 文本切割成指定宽度的行
    /// </summary>
    public class MeasureStringWith
    {
        /// <summary>
        /// When false (the default), the cut rules that keep punctuation off the start of a line
        /// apply. When true, lines are cut by width alone.
        /// </summary>
        private bool _charFirst;
        /// <summary>
        /// When true, a listed punctuation mark that pushes the line past the width stays at the
        /// end of that line instead of moving down.
        /// </summary>
        private bool _charApendLast;
        /// <summary>
        /// Target width in the units MeasureString reports for a form's graphics. Measured widths
        /// are rounded to whole numbers before being compared with it.
        /// </summary>
        private readonly int _preSetWith;

        public bool CharFirst
        {
            get => _charFirst;
            set => _charFirst = value;
        }

        /// <summary>
        /// 标点符号不在行首，影响到的上一行行尾数量，当然也得考虑缩进
        /// </summary>
        public bool CharApendLast
        {
            get => _charApendLast;
            set => _charApendLast = value;
        }

        /// <summary>
        /// 最小字号
        /// </summary>
        public int MinFontSize
        {
            // Read only by StringToPrewith, as the floor for shrinking.
            get => _minFontSize;
            set => _minFontSize = value;
        }

        /// <summary>
        /// 是否使用MeasureString测量的一个允许的差值
        /// </summary>
        public bool UseDiff
        {
            get => _useDiff;
            set => _useDiff = value;
        }

        /// <summary>
        /// Turns on the tolerance diff. In StingToLine it is a quarter of the width of "中"; in
        /// StringToPrewith it is a quarter of a space's width.
        /// </summary>
        private bool _useDiff = true;//设为true，用于解决行尾出现两个。号的问题
        /// <summary>
        /// StringToPrewith never shrinks a font below this size, and a font that does not fit ends
        /// at exactly this size.
        /// </summary>
        private int _minFontSize = 8;

        //以下字符不放在行首： , ; . ! ? ， 、 ； 。 ！ ？
        private List<string> _charNotFirst = new List<string>();

        /// <summary>
        /// 初始化
        /// </summary>
        private MeasureStringWith()
        {
            //半角
            _charNotFirst.Add(",");
            // There are eleven entries, five half-width and six full-width, each matched against a
            // single character turned into a string.
            _charNotFirst.Add(";");
            _charNotFirst.Add(".");
            _charNotFirst.Add("!");
            _charNotFirst.Add("?");
            //全角
            _charNotFirst.Add("，");
            _charNotFirst.Add("、");
            _charNotFirst.Add("；");
            _charNotFirst.Add("。");
            _charNotFirst.Add("！");
            _charNotFirst.Add("？");
        }

        /// <summary>
        /// 根据文本宽度的近似值，建立一个实例
        /// </summary>
        /// <param name="preSetWith">文本宽度的近似值</param>
        public MeasureStringWith(int preSetWith) : this()
        {
            _preSetWith = preSetWith;
        }

        /// <summary>
        /// 根据字体，以及一个指定字体和个数的文本，初始化一个实例
        /// </summary>
        /// <param name="sFont">字体</param>
        /// <param name="sChar">指定长度的文本的字符</param>
        /// <param name="count">指定长度的文本的字符数</param>
        public MeasureStringWith(System.Drawing.Font sFont, char sChar, int count) : this()
        {
            // Measures count copies of sChar in sFont; for example, thirty copies of one character
            // give a width that fits thirty of them.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                sb.Append(sChar);
            }

            // The form exists only to supply a Graphics object and is disposed straight after
            // measuring.
            using (Form form = new Form()
                {AutoScaleMode = AutoScaleMode.Font})
            {
                using (var g = form.CreateGraphics())
                {
                    _preSetWith = (int) Math.Round(g.MeasureString(sb.ToString(), sFont).Width, 0);
                }
            }
        }

        /// <summary>
        /// 指定字体，文本切割成指定宽度的行
        /// </summary>
        /// <param name="srcString">原始文本</param>
        /// <param name="font">字体</param>
        /// <param name="indent">是否有缩进</param>
        /// <returns>切割好的每行的数据</returns>
        public List<string> StingToLine(string srcString, System.Drawing.Font font, bool indent = true)
        {
            var width = _preSetWith;
            var ret = new List<string>();

            using (Form form = new Form()
                {AutoScaleMode = AutoScaleMode.Font})
            {
                using (var g = form.CreateGraphics())
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    // Integer division is used. If "中" measures 16, diff is 4, so a line may end
                    // up to 3 units past the width and still count as full.
                    var diff = _useDiff ? (int) Math.Round(g.MeasureString("中", font).Width, 0) / 4 : 0;
                    //一行一行的处理
                    var lines = srcString.Split(new[] {Environment.NewLine, "\n"}, StringSplitOptions.None);
                    // Each split line is handled on its own. An empty line never enters the
                    // character loop and so adds nothing to the result.
                    foreach (var line in lines)
                    {
                        StringBuilder sb = new StringBuilder();
                        var blank = string.Empty;
                        // The continuation blank is chosen from the paragraph's prefix and stays
                        // empty for any other paragraph.
                        if (line.StartsWith("问：") || line.StartsWith("答：") || line.StartsWith("答:") ||
                            line.StartsWith("问:"))
                        {
                            // A full-width colon prefix gives two ideographic spaces, and a
                            // half-width colon prefix gives one ideographic space plus an ASCII
                            // space.
                            blank = "\u3000\u3000";
                            if (line.StartsWith("答:") || line.StartsWith("问:"))
                            {
                                blank = "\u3000 ";
                            }
                        }

                        // The whole line built so far is measured again after every character, so
                        // measuring cost grows with the square of the line length.
                        for (var i = 0; i < line.Length; i++)
                        {
                            var current = line[i];
                            sb.Append(current);
                            var xx = (int) Math.Round(g.MeasureString(sb.ToString(), font).Width, 0);
                            // Below the width, keep adding characters. The last character of the
                            // paragraph flushes whatever is left.
                            if (xx < width)
                            {
                                if (i == line.Length - 1)
                                {
                                    ret.Add(sb.ToString());
                                }

                                continue;
                            }
                            //这里包含字符串刚好填满arae的情况
                            else if (xx == width || xx < width + diff ||
                                     (CharApendLast && _charNotFirst.Contains(current.ToString())))
                            {
                                // This branch is reached when the line fills exactly, overshoots
                                // by less than diff, or CharApendLast keeps a trailing mark on the
                                // line.
                                if (!_charFirst)
                                {
                                    if (i != line.Length - 1)
                                    {
                                        if (!_charNotFirst.Contains(current.ToString()))
                                        {
                                            // If the next character is a listed mark, the current
                                            // character moves down with it. For "…字。" where 字
                                            // fills the line, the line ends before 字 and the next
                                            // line starts with blank plus 字, then 。.
                                            if (_charNotFirst.Contains(line[i + 1].ToString()))
                                            {
                                                ret.Add(sb.Remove(sb.ToString().Length - 1, 1).ToString());
                                                sb = new StringBuilder();
                                                if (blank != string.Empty && indent)
                                                {
                                                    sb.Append(blank);
                                                }

                                                sb.Append(current);
                                                if (i == line.Length - 1)
                                                {
                                                    ret.Add(sb.ToString());
                                                }

                                                continue;
                                            }
                                        }
                                    }
                                }

                                // Otherwise the line ends with the current character, and the next
                                // line starts with only the blank.
                                ret.Add(sb.ToString());
                                sb = new StringBuilder();
                                if (blank != string.Empty && indent)
                                {
                                    sb.Append(blank);
                                }
                            }
                            //这里包含丢掉一个字，行满和丢掉一个字也满放不下的情况
                            else if (xx > width)
                            {
                                // This branch handles overflow, where the current character does
                                // not fit.
                                if (!_charFirst)
                                {
                                    if ((i - 1) >= 0)
                                    {
                                        // A mark that overflows after an ordinary character takes
                                        // that character with it. For "…好。" the line ends before 好
                                        // and the next line starts with "好。", so the cut falls two
                                        // characters back.
                                        if (_charNotFirst.Contains(current.ToString()))
                                        {
                                            if (!_charNotFirst.Contains(line[i - 1].ToString()))
                                            {
                                                ret.Add(sb.Remove(sb.ToString().Length - 2, 2).ToString());
                                                sb = new StringBuilder();
                                                if (blank != string.Empty && indent)
                                                {
                                                    sb.Append(blank);
                                                }

                                                sb.Append(line[i - 1]);
                                                sb.Append(current);
                                                if (i == line.Length - 1)
                                                {
                                                    ret.Add(sb.ToString());
                                                }

                                                continue;
                                            }
                                        }
                                    }
                                }

                                // By default the overflowing character is dropped from this line
                                // and starts the next one.
                                ret.Add(sb.Remove(sb.ToString().Length - 1, 1).ToString());
                                sb = new StringBuilder();
                                if (blank != string.Empty && indent)
                                {
                                    sb.Append(blank);
                                }

                                sb.Append(current);
                                // The loop is about to end, so the last partial line has to be
                                // added here.
                                if (i == line.Length - 1)
                                {
                                    ret.Add(sb.ToString());
                                }
                            }
                        }


                    }
                }
            }


            // The list is empty when the source contains only empty lines, including the empty
            // string.
            return ret;
        }

        /// <summary>
        /// 根据字体，字文本，宽度，调整字号和加空格的方式，调整最终宽度
        /// </summary>
        /// <param name="srcString">字文本</param>
        /// <param name="font">字体</param>
        /// <param name="apendSpace">调整最终宽度时，是否加空格</param>
        public void StringToPrewith(ref string srcString, ref System.Drawing.Font font, bool apendSpace = true)
        {
            // Both the string and the font are passed by ref and may be replaced, and the caller
            // sees the new values.
            using (Control control = new Control())
            {
                using (var g = control.CreateGraphics())
                {
                    var width = (int) Math.Round(g.MeasureString(srcString, font).Width, 0);
                    // A string that already measures exactly the target width is left unchanged by
                    // both branches.
                    if (width < _preSetWith)
                    {
                        // With apendSpace false, a narrower string is returned untouched.
                        if (apendSpace)
                        {
                            var diff = _useDiff ? (int) Math.Round(g.MeasureString(" ", font).Width, 0) / 4 : 0;
                            // MeasureString leaves trailing spaces out of the width by default.
                            // Without MeasureTrailingSpaces the appended spaces would never change
                            // the width and the loop could not end.
                            using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.MeasureTrailingSpaces))
                            do
                            {
                                // The loop stops on an exact hit or at the first width above the
                                // target.
                                srcString = srcString + " ";
                                width = (int) Math.Round(g.MeasureString(srcString, font, System.Drawing.PointF.Empty, format).Width, 0);
                                if (width == _preSetWith)
                                {
                                    break;
                                }
                            } while (width <= _preSetWith);

                            // With a target of 600 and a space 4 wide, diff is 1. An overshoot to
                            // 601 keeps the last space, but an overshoot to 603 removes it and
                            // leaves the string just under 600. An exact hit gives 0 and returns
                            // at once.
                            if (width - _preSetWith <= diff)
                            {
                                return;
                            }
                            srcString = srcString.Remove(srcString.Length - 1, 1);
                            return;
                        }
                    }
                    else if (width > _preSetWith)
                    {
                        bool flag = true;
                        while (flag)
                        {
                            // The font shrinks one point per step. From 12pt with a minimum of 8
                            // it tries 11, 10, 9 and 8 and stops at the first size that fits.
                            if (font.Size <= _minFontSize)
                            {
                                break;
                            }

                            font = new System.Drawing.Font(font.FontFamily, font.Size - 1F, font.Style,
                                font.Unit, font.GdiCharSet, font.GdiVerticalFont);
                            width = (int) Math.Round(g.MeasureString(srcString, font).Width, 0);
                            if (width <= _preSetWith)
                            {
                                flag = false;
                            }
                        }

                        // If nothing fit, the font is rebuilt at exactly _minFontSize. A font that
                        // started below the minimum is therefore raised to it.
                        if (flag)
                        {
                            font = new System.Drawing.Font(font.FontFamily, _minFontSize, font.Style,
                                font.Unit, font.GdiCharSet, font.GdiVerticalFont);
                        }
                    }
                }
            }
        }
    }
}
