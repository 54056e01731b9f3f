using System.Windows.Controls;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// The header above a function wizard's step: the name of the function being added or edited.
    /// Its DataContext is the wizard's view model, set while the step is shown.
    /// </summary>
    public partial class UWPFunctionHeader : UserControl
    {
        public UWPFunctionHeader()
        {
            InitializeComponent();
        }
    }
}
