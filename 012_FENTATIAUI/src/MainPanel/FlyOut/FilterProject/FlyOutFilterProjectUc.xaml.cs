/*
 * Code-behind for the project filter flyout; its constructor only loads the control's XAML
 * content.
 */
namespace FENTATIA.UI.MainPanel.FlyOut.FilterProject
{
    using System.Windows.Controls;
    
    public partial class FlyOutFilterProjectUc : UserControl
    {
        public FlyOutFilterProjectUc()
        {
            InitializeComponent();
        }
    }
}
