using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Step
{
    /// <summary>
    /// One step of a compile or send-configuration run: state image, description and tooltip of the
    /// step object it is bound to (CompileStepObject, CpySendConfigurationStepObject).
    /// </summary>
    public partial class UcStep : UserControl
    {
        public UcStep()
        {
            InitializeComponent();
        }
    }
}
