/*
 * Calendar editor window whose code-behind forwards a function and its RTC activities to the view
 * model held in its data context.
 */
using DevExpress.Xpf.Core;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Windows.RtcLocalEditor;

public partial class RtcLocalEditor : DXWindow
{
    public RtcLocalEditor()
    {
        InitializeComponent();
    }

    public RtcLocalEditorViewModel ViewModel => DataContext as RtcLocalEditorViewModel;

    public void BindFunction(RtcActivities activities, FnBase fun)
    {
        ViewModel.BindFunction(activities, fun);
    }

}
