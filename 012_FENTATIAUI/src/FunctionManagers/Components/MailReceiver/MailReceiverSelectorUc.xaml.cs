/*
 * Code-behind for the mail receiver selector control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.Components.MailReceiver
{
    public partial class MailReceiverSelectorUc : UserControl
    {
        public MailReceiverSelectorUc()
        {
            InitializeComponent();
        }
    }
}
