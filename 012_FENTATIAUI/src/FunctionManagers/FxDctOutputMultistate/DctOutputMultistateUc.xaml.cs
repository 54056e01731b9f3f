/*
 * Loads the XAML-defined layout of a WPF user control and adds no logic of its own.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate
{
    /// <summary>
    /// Interaction for DctOutputMultistateUc.xaml
    /// </summary>
    public partial class DctOutputMultistateUc : UserControl
    {
        public DctOutputMultistateUc()
        {
            InitializeComponent();
        }
    }
}
