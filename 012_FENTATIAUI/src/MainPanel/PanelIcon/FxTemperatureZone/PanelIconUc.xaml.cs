/*
 * Code-behind for a user control whose constructor only loads the control's XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;

#nullable disable
namespace FENTATIA.UI.MainPanel.PanelIcon.FxTemperatureZone;

public partial class PanelIconUc : UserControl
{
    public PanelIconUc()
    {
        InitializeComponent();
    }
}
