/*
 * WPF user control code-behind that only loads its XAML-defined content.
 */
using System.Windows.Controls;
namespace FENTATIA.UI.MultiProject
{
    public partial class MultiProjectUc : UserControl
    {
        public MultiProjectUc()
        {
            InitializeComponent();
        }
    }
}
