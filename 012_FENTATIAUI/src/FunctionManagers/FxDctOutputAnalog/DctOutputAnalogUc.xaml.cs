/*
 * Code-behind for a WPF user control; its constructor only builds the XAML-defined visual tree.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog
{
    /// <summary>
    /// Interaction logic for DctOutputAnalogUc.xaml
    /// </summary>
    public partial class DctOutputAnalogUc : UserControl
    {
        public DctOutputAnalogUc()
        {
            InitializeComponent();
        }
    }
}
