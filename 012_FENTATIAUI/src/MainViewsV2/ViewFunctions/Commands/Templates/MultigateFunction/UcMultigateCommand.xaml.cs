/*
 * Code-behind of the multigate command user control; the constructor just loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.MultigateFunction
{
    public partial class UcMultigateCommand : UserControl
    {
        public UcMultigateCommand()
        {
            InitializeComponent();
        }
    }
}
