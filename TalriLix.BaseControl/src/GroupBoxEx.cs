/*
 * Makes a GroupBox whose paint override draws only a one-pixel transparent border around the area
 * being repainted, and which exposes a settable Image property. Both constructors create the
 * component container. The constructor that takes an IContainer also adds the control to that
 * container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
namespace TalriLix.BaseControl
{
    public class GroupBoxEx : System.Windows.Forms.GroupBox
    {
        private System.ComponentModel.IContainer components;

        public GroupBoxEx()
        {
            InitializeComponent();
        }
        Image _mImage;
        public Image Image
        {
            get { return _mImage; }
            set { _mImage = value; }
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// Container that provides this control.
        /// </summary>
        /// <param name="container"></param> 
        public GroupBoxEx(IContainer container)
        {
            // Adding the control before InitializeComponent lets the owning container dispose this
            // control when the container is disposed.
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
           
            // base.OnPaint is not called, so the GroupBox's own frame and caption drawing and the
            // Paint event it raises are skipped. Only four transparent solid edges are drawn
            // around e.ClipRectangle.
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, Color.Transparent, 1, ButtonBorderStyle.Solid,
                Color.Transparent, 1, ButtonBorderStyle.Solid, Color.Transparent, 1, ButtonBorderStyle.Solid, Color.Transparent,
                1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose. The finalizer path goes
            // straight to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
