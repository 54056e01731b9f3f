/*
 * WPF user control whose constructor only loads its layout from the XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight
{
    public partial class SmartLightUc : UserControl
    {
        public SmartLightUc()
        {
            InitializeComponent();
        }
    }
}
