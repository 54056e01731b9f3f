/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8.Components.SourceStatus
{
    public partial class SourceStatusUc : UserControl
    {
        public SourceStatusUc()
        {
            InitializeComponent();
        }
    }
}
