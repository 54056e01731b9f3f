/*
 * Code-behind of the light command user control; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LightFunction
{
    public partial class UcLightCommand : UserControl
    {
        public UcLightCommand()
        {
            InitializeComponent();
        }
    }
}
