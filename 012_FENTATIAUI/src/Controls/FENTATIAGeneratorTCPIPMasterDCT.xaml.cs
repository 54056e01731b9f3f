/*
 * Code-behind for a XAML user control that only builds its visual tree; LocalizeComponent sets no
 * text.
 */
namespace FENTATIA.UI.Controls
{
    using System.Windows.Controls;
    public partial class FENTATIAGeneratorTCPIPMasterDCT : UserControl
    {
        public FENTATIAGeneratorTCPIPMasterDCT()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
        }
    }
}
