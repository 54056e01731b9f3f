/*
 * Builds the control's XAML-declared content when it is constructed and adds no behavior of its
 * own.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorSetPoints;

public partial class EditorSetPointsUc : UserControl
{
    public EditorSetPointsUc()
    {
        InitializeComponent();
    }
}
