/*
 * A form built on WindowForm whose constructor only runs the designer setup.
 */
using TalriLix.BaseUI.CommonForm;

namespace Talrilix.SpeechPlatform.App
{
    public partial class AliYuYinConfigForm : WindowForm
    {
        public AliYuYinConfigForm()
        {
            InitializeComponent();
        }
    }
}
