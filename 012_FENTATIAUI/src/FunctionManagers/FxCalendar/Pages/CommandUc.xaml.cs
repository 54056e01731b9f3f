using System.Windows.Controls;
using DevExpress.Mvvm.Native;
using FENTATIA.UI.FunctionManagers.BaseTrunkSignal;
using FENTATIA.UI.FunctionManagers.EnergyControlCenter.Pages;
using FENTATIA.UI.FunctionManagers.FxFeedbackDigital;
using FENTATIA.UI.FunctionManagers.FxSchedule.Table;
using FENTATIA.UI.FunctionManagers.FxSchedule.Week;

namespace FENTATIA.UI.FunctionManagers.FxCalendar.Pages;

public partial class CommandUc : UserControl
{
    /// <summary>
    /// Page shown for the calendar's command signals.
    /// </summary>
    public CommandUc()
    {
        InitializeComponent();
    }
}
