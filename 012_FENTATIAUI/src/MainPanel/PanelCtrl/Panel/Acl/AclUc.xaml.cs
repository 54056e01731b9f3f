/*
 * Code-behind for the ACL user control; it only loads the XAML markup.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Acl
{
    using System.Windows.Controls;

    public partial class AclUc : UserControl
    {
        public AclUc()
        {
            this.InitializeComponent();
        }
    }
}
