/*
 * Code-behind for the auxiliary parameter user control; its constructor only loads the XAML
 * layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorAuxiliary.AuxiliaryParameters;

public partial class AuxiliaryParameterUc : UserControl
{
    public AuxiliaryParameterUc()
    {
        InitializeComponent();
    }
}
