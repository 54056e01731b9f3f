/*
 * Window for the level variant of the local calendar editor. Its code-behind hands a function and
 * its RTC activities to the view model in its data context.
 */
using DevExpress.Xpf.Core;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Windows.RtcLocalEditorLevel;

public partial class RtcLocalEditorLevelUc : DXWindow
{
    public RtcLocalEditorLevelUc()
    {
        InitializeComponent();
    }

    public RtcLocalEditorLevelViewModel ViewModel => DataContext as RtcLocalEditorLevelViewModel;

    public void BindFunction(RtcActivities activities, FnBase fun)
    {
        ViewModel.BindFunction(activities, fun);
    }
}
