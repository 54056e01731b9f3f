/*
 * Output page code-behind; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Pages
{
    public partial class OutputUc : UserControl
    {
        public OutputUc()
        {
            InitializeComponent();
        }
    }

}
