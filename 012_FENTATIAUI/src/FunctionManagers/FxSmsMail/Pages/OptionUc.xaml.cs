/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
#region using

using System.Windows;
using System.Windows.Controls;

#endregion



namespace FENTATIA.UI.FunctionManagers.FxSmsMail.Pages
{
    public partial class OptionUc : UserControl
    {
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
