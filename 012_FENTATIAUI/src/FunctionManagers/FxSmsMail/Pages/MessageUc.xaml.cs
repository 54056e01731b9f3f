/*
 * Code-behind for the message page's WPF user control, which only loads its XAML layout through
 * InitializeComponent.
 */
#region using

using System.Windows;
using System.Windows.Controls;

#endregion


namespace FENTATIA.UI.FunctionManagers.FxSmsMail.Pages
{
    /// <summary>
    /// Interaction logic for MessageUc.xaml
    /// </summary>
    public partial class MessageUc : UserControl
    {
        public MessageUc()
        {
            InitializeComponent();
        }
    }
}
