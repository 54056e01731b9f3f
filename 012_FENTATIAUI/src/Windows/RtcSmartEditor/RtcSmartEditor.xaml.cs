using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.UI.Windows.RtcSmartEditor;

/// <summary>
/// The smart calendar's editor window: its view model is built from the function it is opened on.
/// </summary>
public partial class RtcSmartEditor : DXWindow
{
    public RtcSmartEditor(RtcActivities calendar, FnBase fun)
    {
        InitializeComponent();
        ViewModel.BindFunction(calendar, fun);
    }

    public RtcSmartEditorViewModel ViewModel => DataContext as RtcSmartEditorViewModel;
}
