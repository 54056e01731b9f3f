/*
 * Code-behind for the test-mail panel view; the constructor only builds the layout declared in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestMail
{
    public partial class TestMailUc : UserControl
    {
        public TestMailUc()
        {
            InitializeComponent();
        }
    }
}
