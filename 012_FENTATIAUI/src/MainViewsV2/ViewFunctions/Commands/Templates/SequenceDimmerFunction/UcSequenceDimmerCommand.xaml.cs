/*
 * Code-behind for a WPF user control whose constructor only loads the layout defined in its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceDimmerFunction
{
    public partial class UcSequenceDimmerCommand : UserControl
    {
        public UcSequenceDimmerCommand()
        {
            InitializeComponent();
        }
    }
}
