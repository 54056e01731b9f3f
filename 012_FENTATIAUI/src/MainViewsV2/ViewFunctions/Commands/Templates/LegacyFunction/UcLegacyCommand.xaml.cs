/*
 * Code-behind for the legacy command view; the constructor only calls InitializeComponent to load
 * the control's XAML.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.LiveCommands;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LegacyFunction
{
    public partial class UcLegacyCommand : UserControl
    {
        public UcLegacyCommand()
        {
            InitializeComponent();
        }
    }
}
