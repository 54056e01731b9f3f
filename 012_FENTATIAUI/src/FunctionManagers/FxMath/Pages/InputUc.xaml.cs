/*
 * Code-behind for the math function's inputs page; it only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMath.Pages
{
    public partial class InputUc : UserControl
    {
        public InputUc()
        {
            InitializeComponent();
        }
    }
}
