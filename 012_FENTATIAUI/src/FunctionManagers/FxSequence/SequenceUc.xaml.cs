/*
 * Code-behind for the sequence function-manager view; its constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxSequence
{
    public partial class SequenceUc : UserControl
    {
        public SequenceUc() => InitializeComponent();
    }
}
