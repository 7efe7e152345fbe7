/*
 * Base form offering two empty virtual hooks that derived forms override.
 */
using System.Windows.Forms;

namespace TalriLix.BaseUI.NetFrame
{
    public partial class BaseForm : Form
    {
        public virtual void PostData(string data)
        {
        }

        public virtual void RefreshData()
        {
        }
    }
}
