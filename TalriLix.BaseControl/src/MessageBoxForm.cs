/*
 * Shows a message-box-style dialog on top of ArcTitleForm, with a message, an optional icon and up
 * to three buttons in a bottom row. The constructors are layered. The private one builds the
 * controls and a single OK button, and each public overload chains to a shorter one and changes
 * only what its extra argument covers: caption, button set, icon or default focus. Every button
 * records the DialogResult it stands for in its Tag, and the shared click handlers copy that Tag
 * into DialogResult. Icon images come from one static dictionary shared by all instances, and
 * GetImage chooses the entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using TalriLix.BaseControl.Properties;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// 顶部带关闭按钮的窗体
    /// </summary>
    [SuppressMessage("ReSharper", "LocalizableElement")]
    public class MessageBoxForm : ArcTitleForm
    {
        /// <summary>
        /// Built once per process and keyed by MessageBoxIcon name. Stop uses a bundled resource
        /// image, while the rest come from SystemIcons.
        /// </summary>
        private static readonly Dictionary<string, Image> IconImageDictionary
            = new Dictionary<string, Image>
            {
                {"Asterisk", SystemIcons.Asterisk.ToBitmap()},
                {"Error", SystemIcons.Error.ToBitmap()},
                {"Exclamation", SystemIcons.Exclamation.ToBitmap()},
                {"Hand", SystemIcons.Hand.ToBitmap()},
                {"Information", SystemIcons.Information.ToBitmap()},
                {"Question", SystemIcons.Question.ToBitmap()},
                {"Stop", Resources.stop_icon_32},
                {"Warning", SystemIcons.Warning.ToBitmap()},
            };

        /// <summary>
        /// Chinese captions for each DialogResult a standard button set can produce.
        /// </summary>
        private static readonly Dictionary<DialogResult, string> DialogResultText
            = new Dictionary<DialogResult, string>
            {
                {DialogResult.OK, "确定"},
                {DialogResult.Cancel, "取消"},
                {DialogResult.Retry, "重试"},
                {DialogResult.Yes, "是"},
                {DialogResult.No, "否"},
                {DialogResult.Abort, "终止"},
                {DialogResult.Ignore, "忽略"},
            };

        private IContainer components;
        /// <summary>
        /// Bottom row that holds the three buttons. Their names give slot positions, not fixed
        /// results, since each constructor reassigns text and Tag.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1;
        private ArcButton btnRight;
        private ArcButton btnCenter;
        private ArcButton btnLeft;
        private PanelEx panelEx1;
        /// <summary>
        /// Auto-sized message label. Its position depends on whether an icon is shown.
        /// </summary>
        private Label lblMessage;
        /// <summary>
        /// Hidden by the designer; only the icon-taking constructors make it visible.
        /// </summary>
        private PictureBox picIcon;

        /// <summary>
        /// Base state shared by every public constructor: one OK button in the centre slot, title
        /// "提示", and no minimize or maximize button. Later constructors override only parts of
        /// this.
        /// </summary>
        private MessageBoxForm()
        {
            // Must run first, because every following line dereferences controls that it creates.
            InitializeComponent();
            MaximizeButton = false;
            MinimizeButton = false;
            // Keeps the dialog's own entry in the taskbar while it is shown.
            ShowInTaskbar = true;
            this.btnCenter.Visible = true;
            this.btnCenter.Text = DialogResultText[DialogResult.OK];
            this.btnCenter.Tag = DialogResult.OK;
            this.btnLeft.Visible = false;
            this.btnRight.Visible = false;
            // Placeholder title that the caption-taking constructor overwrites.
            this.Text = "提示";
        }

        public MessageBoxForm(string text) : this()
        {
            // Because the label wraps at 350px and the form auto-sizes, a long message makes the
            // form taller rather than wider.
            lblMessage.Text = text;
        }

        public MessageBoxForm(string text, string caption) : this(text)
        {
            // Replaces the "提示" title set by the private constructor.
            Text = caption;
        }

        /// <summary>
        /// Sealing this pass-through override means the Text assignments made in the constructors
        /// cannot dispatch into a subclass override before that subclass is constructed.
        /// </summary>
        public override sealed string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }



        public MessageBoxForm(string text, string caption, MessageBoxButtons buttons)
            : this(text, caption)
        {
            // btnRight always carries the last option and btnCenter the one before it. btnLeft is
            // used only by three-button sets. Each Tag holds the DialogResult its click returns.
            // OK and unlisted values keep the single OK button from the base constructor.
            switch (buttons)
            {
                // OK is rewritten in the centre slot even though the base constructor already
                // placed it, so each case fully describes its own buttons; btnLeft stays hidden.
                case MessageBoxButtons.OKCancel:
                    this.btnCenter.Text = DialogResultText[DialogResult.OK];
                    this.btnCenter.Visible = true;
                    this.btnCenter.Tag = DialogResult.OK;
                    this.btnRight.Text = DialogResultText[DialogResult.Cancel];
                    this.btnRight.Visible = true;
                    this.btnRight.Tag = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.RetryCancel:
                    btnCenter.Text = DialogResultText[DialogResult.Retry];
                    btnCenter.Visible = true;
                    btnCenter.Tag = DialogResult.Retry;
                    btnRight.Text = DialogResultText[DialogResult.Cancel];
                    btnRight.Visible = true;
                    btnRight.Tag = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.YesNo:
                    btnCenter.Text = DialogResultText[DialogResult.Yes];
                    btnCenter.Visible = true;
                    btnCenter.Tag = DialogResult.Yes;
                    btnRight.Text = DialogResultText[DialogResult.No];
                    btnRight.Visible = true;
                    btnRight.Tag = DialogResult.No;
                    break;
                // The only case apart from AbortRetryIgnore that shows all three slots, with Yes
                // leftmost and Cancel rightmost.
                case MessageBoxButtons.YesNoCancel:
                    btnLeft.Text = DialogResultText[DialogResult.Yes];
                    btnLeft.Visible = true;
                    btnLeft.Tag = DialogResult.Yes;
                    btnCenter.Text = DialogResultText[DialogResult.No];
                    btnCenter.Visible = true;
                    btnCenter.Tag = DialogResult.No;
                    btnRight.Text = DialogResultText[DialogResult.Cancel];
                    btnRight.Visible = true;
                    btnRight.Tag = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    btnLeft.Text = DialogResultText[DialogResult.Abort];
                    btnLeft.Visible = true;
                    btnLeft.Tag = DialogResult.Abort;
                    btnCenter.Text = DialogResultText[DialogResult.Retry];
                    btnCenter.Visible = true;
                    btnCenter.Tag = DialogResult.Retry;
                    btnRight.Text = DialogResultText[DialogResult.Ignore];
                    btnRight.Visible = true;
                    btnRight.Tag = DialogResult.Ignore;
                    // With no close button and CancelButton cleared, Escape maps to no result, and
                    // Abort, Retry or Ignore are the ways out.
                    this.CloseButton = false;
                    // Clears whatever CancelButton held, so Escape does not produce a result for
                    // this set.
                    CancelButton = null;
                    break;
                default:
                    break;
            }
        }

        public MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            : this(text, caption, buttons)
        {
            // With no icon, the message moves up into the icon's spot. With an icon, it sits right
            // of the 32px icon plus a 5px gap. For example, an icon at (21,21) puts the label at
            // (58,28).
            if (icon == MessageBoxIcon.None)
            {
                // The label takes over the icon's position, 5px lower. With the icon at (21,21)
                // the label goes to (21,26).
                this.lblMessage.Location = new Point(this.picIcon.Location.X, this.picIcon.Location.Y + 5);
                this.picIcon.Visible = false;
            }
            else
            {
                // Any icon value other than None takes this branch. For a value GetImage does not
                // know, the image is null, but the box still shows and the label is still shifted
                // right.
                this.picIcon.Image = GetImage(icon);
                this.lblMessage.Location = new Point(this.picIcon.Location.X + this.picIcon.Width + 5, this.picIcon.Location.Y + 7);
                picIcon.Visible = true;
            }
        }

        /// <summary>
        /// Two custom captions: left returns DialogResult.Yes, right returns DialogResult.No, and
        /// the centre slot is hidden. Both buttons are widened to 90px to fit longer captions.
        /// </summary>
        public MessageBoxForm(string text, string caption, MessageBoxIcon icon, string leftBtn, string rightBtn)
            :this(text,caption)
        {
            // Chains only to the caption constructor, so the buttons start from the single-OK base
            // state and are all reassigned here. The left button is also recoloured green.
            btnLeft.Size = new Size(90, btnLeft.Size.Height);
            btnLeft.BackColorEx = ArcButtonBackColor.Green;
            btnLeft.Text = leftBtn;
            btnLeft.Visible = true;
            btnLeft.Tag = DialogResult.Yes;

            // FlowLayoutPanel skips invisible controls, so hiding the centre slot puts the left
            // button directly beside the right one.
            btnCenter.Text = string.Empty;
            btnCenter.Visible = false;
            btnCenter.Tag = 0;

            btnRight.Size = new Size(90, btnRight.Size.Height);
            btnRight.Text = rightBtn;
            btnRight.Visible = true;
            btnRight.Tag = DialogResult.No;

            // With None, nothing moves. The picture box stays hidden and the label keeps its
            // designer position of (25,31), unlike the four-argument constructor, which lifts the
            // label into the icon's spot.
            if (icon != MessageBoxIcon.None)
            {
                this.picIcon.Image = GetImage(icon);
                // Same placement as the other icon constructor: icon at (21,21), width 32, gives
                // the label (21+32+5, 21+7) = (58,28).
                this.lblMessage.Location = new Point(this.picIcon.Location.X + this.picIcon.Width + 5, this.picIcon.Location.Y + 7);
                picIcon.Visible = true;
            }
        }
        /// <summary>
        /// All three handlers cast Tag back to DialogResult, so every visible button must have one
        /// assigned. Assigning DialogResult closes a modally shown form with that result.
        /// </summary>
        private void btnLeft_Click(object sender, System.EventArgs e)
        {
            // Each handler reads only its own button's Tag, so swapping a slot's meaning needs
            // just a new Tag.
            this.DialogResult = (DialogResult)this.btnLeft.Tag;
        }

        private void btnCenter_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = (DialogResult)this.btnCenter.Tag;
        }

        private void btnRight_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = (DialogResult)this.btnRight.Tag;
        }

        /// <summary>
        /// MessageBoxIcon members share values (Hand and Stop equal Error, Information equals
        /// Asterisk, Warning equals Exclamation), so the first matching branch decides the image.
        /// Returns null for None or any other value.
        /// </summary>
        private Image GetImage(MessageBoxIcon icon)
        {
            Image img;
            // Information takes this branch too, because it shares Asterisk's value.
            if (icon == MessageBoxIcon.Asterisk)
            {
                img = IconImageDictionary["Asterisk"];
            }
            else if (icon == MessageBoxIcon.Error)
            {
                // Hand and Stop also end here, because they equal Error, so they get the
                // SystemIcons.Error bitmap.
                img = IconImageDictionary["Error"];
            }
            else if (icon == MessageBoxIcon.Exclamation)
            {
                // Warning resolves here, because it equals Exclamation.
                img = IconImageDictionary["Exclamation"];
            }
            else if (icon == MessageBoxIcon.Hand)
            {
                img = IconImageDictionary["Hand"];
            }
            else if (icon == MessageBoxIcon.Information)
            {
                img = IconImageDictionary["Information"];
            }
            else if (icon == MessageBoxIcon.Question)
            {
                img = IconImageDictionary["Question"];
            }
            else if (icon == MessageBoxIcon.Stop)
            {
                img = IconImageDictionary["Stop"];
            }
            else if (icon == MessageBoxIcon.Warning)
            {
                img = IconImageDictionary["Warning"];
            }
            else
            {
                // Reached for None and for any value that is not a named member.
                img = null;
            }

            return img;
        }

        /// <summary>
        /// Runs after the button set is fixed, so visibility already reflects the chosen
        /// MessageBoxButtons. Setting ActiveControl before the form is shown decides which button
        /// has focus when it opens.
        /// </summary>
        public MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
            : this(text, caption, buttons, icon)
        {
            // Buttons are counted left to right, skipping hidden ones. ButtonN focuses the Nth
            // visible button, and nothing is focused if fewer are visible.
            switch (defaultButton)
            {
                // Focuses the first visible slot from the left. For every standard set this is
                // btnLeft or btnCenter, because the centre slot is always visible there.
                case MessageBoxDefaultButton.Button1:
                    if (this.btnLeft.Visible)
                    {
                        this.ActiveControl = this.btnLeft;
                    }
                    else if (this.btnCenter.Visible)
                    {
                        this.ActiveControl = this.btnCenter;
                    }
                    else if (this.btnRight.Visible)
                    {
                        this.ActiveControl = this.btnRight;
                    }
                    break;
                case MessageBoxDefaultButton.Button2:

                    // Counts visible buttons passed so far, and the second visible one gets focus.
                    // For YesNo (left hidden), the centre button raises the count to 1 and the
                    // right button is focused. A break inside these ifs leaves the whole switch.
                    int passedToSecond = 0;
                    if (this.btnLeft.Visible)
                    {
                        if (passedToSecond == 1)
                        {
                            this.ActiveControl = this.btnLeft;
                            break;
                        }
                        else
                        {
                            passedToSecond++;
                        }
                    }
                    if (this.btnCenter.Visible)
                    {
                        if (passedToSecond == 1)
                        {
                            this.ActiveControl = this.btnCenter;
                            break;
                        }
                        else
                        {
                            passedToSecond++;
                        }
                    }
                    if (this.btnRight.Visible)
                    {
                        if (passedToSecond == 1)
                        {
                            this.ActiveControl = this.btnRight;
                            break;
                        }
                    }

                    // Reached only when fewer than two buttons are visible, as with plain OK.
                    // Focus is then left as it was.
                    break;
                case MessageBoxDefaultButton.Button3:
                    // Same counting, with focus at the third visible button, which exists only for
                    // YesNoCancel and AbortRetryIgnore.
                    int passedToThird = 0;
                    if (this.btnLeft.Visible)
                    {
                        if (passedToThird == 2)
                        {
                            this.ActiveControl = this.btnLeft;
                            break;
                        }
                        else
                        {
                            passedToThird++;
                        }
                    }
                    if (this.btnCenter.Visible)
                    {
                        if (passedToThird == 2)
                        {
                            this.ActiveControl = this.btnCenter;
                            break;
                        }
                        else
                        {
                            passedToThird++;
                        }
                    }
                    if (this.btnRight.Visible)
                    {
                        if (passedToThird == 2)
                        {
                            this.ActiveControl = this.btnRight;
                            break;
                        }
                    }

                    // Reached for the one- and two-button sets. For OKCancel, for example, the
                    // count stops at 2 only after btnCenter, btnRight never finds 2 pending, and
                    // nothing is focused.
                    break;
                default:
                    // Any other MessageBoxDefaultButton value leaves focus to the form's own
                    // default.
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit Dispose and only when one
            // exists. Base disposal still runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// flowLayoutPanel1 gets the buttons in Right, Center, Left order and uses RightToLeft, so
        /// btnRight ends up rightmost. The final SetChildIndex calls put panelEx1 in front. Docking
        /// runs from the back, so the bottom button row is placed first and panelEx1 fills what
        /// remains. lblMessage wraps at 350px and the form auto-sizes around it.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnRight = new ArcButton();
            this.btnCenter = new ArcButton();
            this.btnLeft = new ArcButton();
            this.panelEx1 = new PanelEx();
            this.lblMessage = new Label();
            this.picIcon = new PictureBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnRight);
            this.flowLayoutPanel1.Controls.Add(this.btnCenter);
            this.flowLayoutPanel1.Controls.Add(this.btnLeft);
            this.flowLayoutPanel1.Dock = DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new Point(1, 106);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(0, 10, 6, 3);
            this.flowLayoutPanel1.RightToLeft = RightToLeft.Yes;
            this.flowLayoutPanel1.Size = new Size(242, 45);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // btnRight
            // 
            this.btnRight.BackColor = Color.FromArgb(111, 156, 222);
            this.btnRight.BackColorEx = ArcButtonBackColor.Blue;
            this.btnRight.BackColorMouseEnter = Color.LightGray;
            this.btnRight.BackColorMouseLeave = Color.DarkGray;
            this.btnRight.Cursor = Cursors.Hand;
            this.btnRight.FlatAppearance.BorderSize = 0;
            this.btnRight.FlatStyle = FlatStyle.Flat;
            this.btnRight.ForeColor = Color.White;
            this.btnRight.Location = new Point(173, 13);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new Size(60, 26);
            this.btnRight.TabIndex = 0;
            this.btnRight.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnRight.UseVisualStyleBackColor = false;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnCenter
            // 
            this.btnCenter.BackColor = Color.FromArgb(111, 156, 222);
            this.btnCenter.BackColorEx = ArcButtonBackColor.Blue;
            this.btnCenter.BackColorMouseEnter = Color.LightGray;
            this.btnCenter.BackColorMouseLeave = Color.DarkGray;
            this.btnCenter.Cursor = Cursors.Hand;
            this.btnCenter.FlatAppearance.BorderSize = 0;
            this.btnCenter.FlatStyle = FlatStyle.Flat;
            this.btnCenter.ForeColor = Color.White;
            this.btnCenter.Location = new Point(107, 13);
            this.btnCenter.Name = "btnCenter";
            this.btnCenter.Size = new Size(60, 26);
            this.btnCenter.TabIndex = 1;
            this.btnCenter.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCenter.UseVisualStyleBackColor = false;
            this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.BackColor = Color.FromArgb(111, 156, 222);
            this.btnLeft.BackColorEx = ArcButtonBackColor.Blue;
            this.btnLeft.BackColorMouseEnter = Color.LightGray;
            this.btnLeft.BackColorMouseLeave = Color.DarkGray;
            this.btnLeft.Cursor = Cursors.Hand;
            this.btnLeft.FlatAppearance.BorderSize = 0;
            this.btnLeft.FlatStyle = FlatStyle.Flat;
            this.btnLeft.ForeColor = Color.White;
            this.btnLeft.Location = new Point(41, 13);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new Size(60, 26);
            this.btnLeft.TabIndex = 2;
            this.btnLeft.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnLeft.UseVisualStyleBackColor = false;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.AutoSize = true;
            this.panelEx1.BorderColor = Color.Transparent;
            this.panelEx1.BorderMargin = "1,1,1,1";
            this.panelEx1.Controls.Add(this.lblMessage);
            this.panelEx1.Controls.Add(this.picIcon);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(1, 28);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(242, 78);
            this.panelEx1.TabIndex = 8;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(25, 31);
            this.lblMessage.Margin = new Padding(10, 10, 10, 10);
            this.lblMessage.MaximumSize = new Size(350, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(0, 12);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // picIcon
            // 
            this.picIcon.Location = new Point(21, 21);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(32, 32);
            this.picIcon.TabIndex = 2;
            this.picIcon.TabStop = false;
            this.picIcon.Visible = false;
            // 
            // MessageBoxForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.Azure;
            this.ClientSize = new Size(244, 152);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "MessageBoxForm";
            this.TitleTextVisible = true;
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
