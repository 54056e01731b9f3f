/*
 * Code-behind for the About panel; it only initializes its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainView.ToolAbout
{
    public partial class ToolAboutUc : UserControl
    {
        public ToolAboutUc()
        {
            InitializeComponent();
        }
    }
}
