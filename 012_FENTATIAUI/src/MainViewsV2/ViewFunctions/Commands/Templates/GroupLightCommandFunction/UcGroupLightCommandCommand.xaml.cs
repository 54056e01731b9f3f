/*
 * Code-behind for the group light command view; its constructor only loads the XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.GroupLightCommandFunction
{
    public partial class UcGroupLightCommandCommand : UserControl
    {
        public UcGroupLightCommandCommand()
        {
            InitializeComponent();
        }
    }
}
