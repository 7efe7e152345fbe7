/*
 * Shows one navigation entry as an icon beside a caption on a padded panel, and switches between a
 * selected and an unselected look. Each write-only appearance setter stores its value and paints
 * it at once, so the last setter called decides the look until Selected is assigned. Selected then
 * repaints the panel colour, caption colour and icon from the stored pairs. Clicks on the icon,
 * caption or panel are all raised as OnNavBtnClick, and MenuInfo carries the item data that a
 * listener reads back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalriLix.BaseUI
{
    public partial class LeftNavMenu : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// These are the paired values that the Selected setter reads. A colour that is never set
        /// stays Color.Empty, and an image that is never set stays null.
        /// </summary>
        private Image _selectedIamge;
        private Image _unSelectedIamge;
        private Color _selectedBackColor;
        private Color _unSelectedBackColor;
        private Color _selectedForeColor;
        private Color _unSelectedForeColor;
        private bool _selected;
        /// <summary>
        /// The event is raised with this control as sender, not the child that was clicked, so
        /// handlers can cast the sender back to LeftNavMenu.
        /// </summary>
        public event EventHandler OnNavBtnClick;
        public LeftNavMenu()
        {
            InitializeComponent();
            // The hand cursor is set on the user control itself. The panel is docked to fill the
            // control, so the three children cover its whole area.
            picImage.MouseEnter += (object sender, EventArgs args) => { this.Cursor = Cursors.Hand; };
            picImage.MouseLeave += (object sender, EventArgs args) => { this.Cursor = Cursors.Default; };
            lblText.MouseEnter += (object sender, EventArgs args) => { this.Cursor = Cursors.Hand; };
            lblText.MouseLeave += (object sender, EventArgs args) => { this.Cursor = Cursors.Default; };


            pnlContainer.MouseEnter += (object sender, EventArgs args) => { this.Cursor = Cursors.Hand; };
            pnlContainer.MouseLeave += (object sender, EventArgs args) => { this.Cursor = Cursors.Default; };


            // All three surfaces forward to the same event, so a click anywhere on the entry is
            // reported the same way.
            picImage.Click += (object sender, EventArgs args) => {
                OnNavBtnClick?.Invoke(this, args);
            };

            lblText.Click += (object sender, EventArgs args) => {
                OnNavBtnClick?.Invoke(this, args);
            };

            pnlContainer.Click += (object sender, EventArgs args) => {
                OnNavBtnClick?.Invoke(this, args);
            };

            
        }

        public NavMenuInfo MenuInfo { get; set; }

        public string MenuText
        {
            set
            {
                lblText.Text = value;
            }
        }

        public Color UnSelectedBackColor
        {
            set 
            {
                _unSelectedBackColor = value;
                // Because the colour is painted at once, setting this after SelectedBackColor
                // shows the unselected colour even on a selected entry. Assigning Selected
                // afterwards restores the right colour.
                pnlContainer.BackColor = _unSelectedBackColor;
            }
        }

        public Color SelectedBackColor
        {
            set 
            {
                _selectedBackColor = value;
                pnlContainer.BackColor = _selectedBackColor;
            }
        }

        public Color UnSelectedForeColor
        {
            set 
            {
                _unSelectedForeColor = value;
                lblText.ForeColor = _unSelectedForeColor;
            }
        }

        public Color SelectedForeColor
        {
            set 
            {
                _selectedForeColor = value;
                lblText.ForeColor = _selectedForeColor;
            }
        }

        public Image UnSelectedIamge
        {
            set 
            {
                // A null image is ignored, so the earlier image stays in both the field and the
                // picture box.
                if (value == null)
                {
                    return;
                }
                _unSelectedIamge = value;
                picImage.BackgroundImage = _unSelectedIamge;
            }
        }

        public Image SelectedIamge
        {
            set 
            {
                if (value == null)
                {
                    return;
                }
                _selectedIamge = value;
                picImage.BackgroundImage = _selectedIamge;
            }
        }

        public int MenuHeight
        {
            set 
            {
                // Zero or negative heights fall back to 30. For example, 36 gives a 36-pixel
                // entry, while 0 gives 30.
                if (value <= 0)
                {
                    this.Height = 30;
                    return;
                }
                this.Height = value;
            }
        }

        public int LeftPadding
        {
            set
            {
                // This replaces all padding with a left-only inset, which pushes the left-docked
                // icon and the caption to the right.
                pnlContainer.Padding = new Padding(value,0,0,0);
            }
        }


        public bool Selected
        {
            get { return _selected; }
            set 
            { 
                _selected = value;
                if (value)
                {
                    pnlContainer.BackColor = _selectedBackColor;
                    lblText.ForeColor = _selectedForeColor;
                    // An image that was never set is null here, so the icon is cleared.
                    picImage.BackgroundImage = _selectedIamge;
                }
                else
                {
                    pnlContainer.BackColor = _unSelectedBackColor;
                    lblText.ForeColor = _unSelectedForeColor;
                    picImage.BackgroundImage = _unSelectedIamge;
                }
            }
        }
    }
}
