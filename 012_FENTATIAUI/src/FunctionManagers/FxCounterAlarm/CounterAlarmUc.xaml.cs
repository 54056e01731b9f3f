using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm;
/// <summary>
/// Interaction logic for CounterAlarmUc.xaml
/// </summary>
public partial class CounterAlarmUc : UserControl
{
    public CounterAlarmUc()
    {
        InitializeComponent();
    }
}
