/*
 * Collects a year-month-day date in a masked text box and corrects the typed parts as they change.
 * On each text change, the text is split on '-' into year, month and day, and
 * ValidationMonthAndDay caps month and day. The corrected text is written back with its own
 * handler detached, so the write does not start another pass. When the masked box completes its
 * type validation, or when Value is set, MaskedTextBoxValidationCompleted zero-pads the parts and
 * raises the year through ValidationBirthday. It then sets Validated and raises this control's
 * TextChanged. Value and DTValue expose the text only while Validated is true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 生日的控件输入
    /// </summary>
    public partial class BirthdayInput : UserControl
    {
        /// <summary>
        /// 蒙板文本框默认提示输入字符
        /// </summary>
        private const string _maskedTextBoxPromptChar = " ";

        /// <summary>
        /// 蒙板文本框文本的间隔的占位符
        /// </summary>
        private const char _maskedTextBoxPlaceholder = '-';

        /// <summary>
        /// 蒙板文本发生改变事件
        /// </summary>
        private EventHandler _currentMaskedTextBoxEvent;

        /// <summary>
        /// 获取或设置控件是否只读
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _maskedTextBox.ReadOnly;
            }
            set
            {
                _maskedTextBox.ReadOnly = value;
            }
        }

        /// <summary>
        /// 检查文本的正确性
        /// </summary>
        public bool Validated { get; private set; }

        /// <summary>
        /// 获取或设置控件的文本
        /// </summary>
        public string Value
        {
            get
            {
                // Partial or invalid input is hidden: without a successful validation pass the
                // caller gets an empty string.
                if (Validated)
                {
                    return _maskedTextBox.Text;
                }

                return string.Empty;
            }

            set
            {
                // Assigning the text first fires the masked box's TextChanged handler, which may
                // already correct month and day. The direct call below then runs the full
                // validation at once instead of waiting for the box's own type validation. Passing
                // null for both arguments works because the handler reads neither.
                _maskedTextBox.Text = value;

                MaskedTextBoxValidationCompleted(null, null);
            }
        }

        /// <summary>
        /// 获取或设置控件的时间类型的文本
        /// </summary>
        public System.DateTime DTValue
        {
            get
            {
                if (Validated)
                {
                    // When the control is not validated, this getter gives DateTime.MinValue
                    // instead of converting.
                    return System.Convert.ToDateTime(_maskedTextBox.Text);
                }

                return System.DateTime.MinValue;
            }
        }

        /// <summary>
        /// Value属性发生更改事件
        /// </summary>
        public event EventHandler TextChanged;

        /// <summary>
        /// 重写了点击事件，主要解决界面其他控件失去的焦点不够自然问题，如果不用这个点击控件可以没有获取到焦点的问题
        /// </summary>
        public new event EventHandler Click;

        /// <summary>
        /// 实例化控件
        /// </summary>
        public BirthdayInput()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it attaches handlers to the masked box
            // created there.
            InitializemaskedTextBox();
        }

        /// <summary>
        /// 实例化蒙板文本
        /// </summary>
        private void InitializemaskedTextBox()
        {
            // 声明文本发生改变事件变量，好让下次在使用时可以取消事件
            _currentMaskedTextBoxEvent = new EventHandler(MaskedTextBoxTextChanged);

            // The delegate is kept in a field so ResetMaskedTestBoxText can detach and reattach
            // this same instance around its own text writes.
            _maskedTextBox.TextChanged += _currentMaskedTextBoxEvent;
            _maskedTextBox.TypeValidationCompleted += new TypeValidationEventHandler(MaskedTextBoxValidationCompleted);
            // The inner box fills the whole control, so its clicks are re-raised as this control's
            // Click, with the control itself as sender.
            _maskedTextBox.Click += new EventHandler(MaskedTextBoxClick);
        }

        /// <summary>
        /// 文本单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaskedTextBoxClick(object sender, System.EventArgs e)
        {
            if (Click != null)
            {
                Click(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// 蒙板文本框文本发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaskedTextBoxTextChanged(object sender, System.EventArgs e)
        {
            // With spaces removed, a text of only the two separators means no digit has been
            // entered, so there is nothing to correct.
            if (_maskedTextBox.Text.Replace(_maskedTextBoxPromptChar, "") == "--")
            {
                return;
            }

            // The mask literals split on '-' give three parts, year, month and day.
            string[] arr = _maskedTextBox.Text.Split(_maskedTextBoxPlaceholder);

            ValidationMonthAndDay(arr);
        }

        /// <summary>
        /// 通过蒙板控件提示<see cref="MaskedTextBox.TypeValidationCompleted"/>完成验证输入值 
        /// <para>此方法主要是动态创建或是改变蒙板值</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaskedTextBoxValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            // Reset first, so the blank-input return below leaves the control unvalidated and does
            // not raise TextChanged.
            Validated = false;

            if (_maskedTextBox.Text.Replace(_maskedTextBoxPromptChar, "").Replace(_maskedTextBoxPromptChar, "") == "--")
            {
                return;
            }

            string[] arr = _maskedTextBox.Text.Split(_maskedTextBoxPlaceholder);

            ValidationBirthday(arr);

            // Raised after ValidationBirthday, so listeners see the corrected text and the new
            // Validated value.
            if (TextChanged != null)
            {
                TextChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// 确认控件中的月和日格式是正确的
        /// </summary>
        /// <param name="arr">要验证的各参数的值</param>
        private void ValidationMonthAndDay(string[] arr)
        {
            // isUpdateControlText is set when any part was rewritten. isUpdateDay is set only when
            // the day was, so that the day part is written back.
            bool isUpdateControlText = false;
            bool isUpdateDay = false;

            int year = 0, month = 0, day = 0;
            // The values stay 0 when the split gives fewer than three parts, and any part that
            // fails to parse also gives 0.
            GetDateInfo(arr, ref year, ref month, ref day);

            // Month is capped at 12. The ref month lets the corrected value feed the day maximum
            // below. Example: "13" becomes "03" and month becomes 3.
            if (TwoDigitFormat(ref arr[1], ref month, 12, 0))
            {
                isUpdateControlText = true;
            }

            // 31 is the fallback maximum while year or month is still 0. Otherwise the Gregorian
            // length of that month applies: 2023-02 gives 28 and 2024-02 gives 29.
            int dayFalse = 31;
            if (year > 0 && month > 0)
            {
                dayFalse = new System.Globalization.GregorianCalendar().GetDaysInMonth(year, month);
            }

            // Example: day "30" in 2023-02 exceeds 28. Its second digit, 0, is raised to 1, giving
            // "01".
            if (TwoDigitFormat(ref arr[2], ref day, dayFalse, 0))
            {
                isUpdateDay = isUpdateControlText = true;
            }

            if (isUpdateControlText)
            {
                // The handler is detached during this write, so the corrected text does not
                // re-enter MaskedTextBoxTextChanged.
                ResetMaskedTestBoxText(arr, true, isUpdateDay);
            }
        }

        /// <summary>
        /// 格式化各参数，使参数值为两位数，例: 1==01
        /// </summary>
        /// <param name="original">原始的字符串</param>
        /// <param name="num">原始字符串的转换值</param>
        /// <param name="max">当前最大值，比如月最大是12，日最大是31</param>
        /// <param name="resetTwoValue">当要把格式化值，重置为新的数时，前面补的值</param>
        /// <returns></returns>
        private bool TwoDigitFormat(ref string original, ref int num, int max, int resetTwoValue)
        {
            // Only a non-blank part with a non-negative value is changed. "00" becomes "01". A
            // value above max becomes resetTwoValue followed by its second digit, with 0 raised to
            // 1. Because max is 12 or at least 28 here, an over-max value always has two digits.
            // Returns true when the part was rewritten; num changes only in the over-max case.
            if (!string.IsNullOrEmpty(original.Replace(_maskedTextBoxPromptChar, "")) && num > -1)
            {
                string trimmed = original.Trim();
                if (trimmed == "00")
                {
                    original = "01";
                    return true;
                }

                if (num > max)
                {
                    // int.TryParse leaves num at 0 when the digit can't be parsed, and the next
                    // check turns that into 1.
                    int.TryParse(trimmed[1].ToString(), out num);

                    if (num == 0)
                    {
                        num = 1;
                    }

                    // Example: month "19" with max 12 and resetTwoValue 0 gives digit 9, so the
                    // part becomes "09".
                    original = string.Format("{0}{1}", resetTwoValue, num);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 验证生日的所有信息是正确的信息
        /// </summary>
        /// <param name="arr">要验证的各参数的值</param>
        private void ValidationBirthday(string[] arr)
        {
            bool isUpdateControlText = false;

            int year = 0, month = 0, day = 0;
            GetDateInfo(arr, ref year, ref month, ref day);

            // Years from 0 to 1752 are replaced by the literal "1753", since that format has no
            // placeholder. isContainZero lets a year of 0 be replaced too. Example: "0990" becomes
            // "1753".
            if (ControlFormat(ref arr[0], year, -1, 1753, "1753", true))
            {
                isUpdateControlText = true;
            }

            // A month below 10 is zero-padded only once the day part holds a digit; for example "3
            // " becomes "03". A month of 0 returns true but leaves the text as it is.
            if (!string.IsNullOrEmpty(arr[2].Replace(_maskedTextBoxPromptChar, "")) && ControlFormat(ref arr[1], month, -1, 10, "0{0}"))
            {
                isUpdateControlText = true;
            }

            // A day below 10 is padded the same way: "5 " becomes "05".
            if (ControlFormat(ref arr[2], day, -1, 10, "0{0}"))
            {
                isUpdateControlText = true;
            }

            if (isUpdateControlText)
            {
                // The handler stays attached here, so writing the padded text also runs
                // MaskedTextBoxTextChanged and its month and day limits.
                ResetMaskedTestBoxText(arr, false);
            }

            // year, month and day were parsed before the corrections above. Validated therefore
            // ends true only when all three parsed to nonzero numbers, and a year typed as 0 is
            // shown as 1753 but still leaves the control unvalidated.
            if (_maskedTextBox.Text.Replace(_maskedTextBoxPromptChar, "").Contains(_maskedTextBoxPromptChar) || year == 0 || month == 0 || day == 0)
            {
                Validated = false;
                return;
            }

            Validated = true;
        }

        /// <summary>
        /// 控制输入的格式
        /// </summary>
        /// <param name="original">原始的字符串</param>
        /// <param name="value">若原始的字符串可以转换，则转换后的数字要控制的数</param>
        /// <param name="start">比value可以小的最大数</param>
        /// <param name="end">比value可以大的最小书</param>
        /// <param name="format">新的字符串格式例："{0}-"</param>
        /// <param name="isContainZero">当不存在字符时可以赋值的数</param>
        private bool ControlFormat(ref string original, int value, int start, int end, string format, bool isContainZero = false)
        {
            // Returns true for a non-blank part whose value lies strictly between start and end.
            // Such a part is rewritten with format unless its value is 0 and isContainZero is
            // false. Blank or out-of-range parts return false and stay as they are.
            if (!string.IsNullOrEmpty(original.Replace(_maskedTextBoxPromptChar, "")))
            {
                if (value > start && value < end)
                {
                    if ((!isContainZero && value != 0) || isContainZero)
                    {
                        original = string.Format(format, value);
                        return true;
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取年月日信息
        /// </summary>
        /// <param name="arr">蒙板中被分割的数组值</param>
        /// <param name="year">对年值重新赋值</param>
        /// <param name="month">对月值重新赋值</param>
        /// <param name="day">对日值重新赋值</param>
        private void GetDateInfo(string[] arr, ref int year, ref int month, ref int day)
        {
            // With fewer than three parts the ref values keep what the caller passed, which is 0
            // at both call sites.
            if (arr.Length < 3)
            {
                return;
            }

            int.TryParse(arr[0].ToString(), out year);
            int.TryParse(arr[1].ToString(), out month);
            int.TryParse(arr[2].ToString(), out day);
        }

        /// <summary>
        /// 对修正完成的输入信息，重新赋值到蒙板文本中
        /// </summary>
        /// <param name="arr">字符串数组</param>
        /// <param name="canelTextChangedEvent">是否取消动态生成的TextChanged事件</param>
        /// <param name="isUpdateDay">指定更新日期</param>
        private void ResetMaskedTestBoxText(string[] arr, bool canelTextChangedEvent = true, bool isUpdateDay = false)
        {
            if (canelTextChangedEvent)
            {
                _maskedTextBox.TextChanged -= _currentMaskedTextBoxEvent;
            }

            // The day is written when it was corrected or holds a digit. Otherwise only
            // "year-month" is written, e.g. "2024-03", so a blank day stays unfilled.
            if (isUpdateDay || !string.IsNullOrEmpty(arr[2].Replace(_maskedTextBoxPromptChar, "")))
            {
                _maskedTextBox.Text = string.Format("{1}{0}{2}{0}{3}", _maskedTextBoxPlaceholder, arr[0], arr[1], arr[2].Trim());
            }
            else
            {
                _maskedTextBox.Text = string.Format("{1}{0}{2}", _maskedTextBoxPlaceholder, arr[0], arr[1]);
            }

            if (canelTextChangedEvent)
            {
                _maskedTextBox.TextChanged += _currentMaskedTextBoxEvent;
            }
        }
    }
}
