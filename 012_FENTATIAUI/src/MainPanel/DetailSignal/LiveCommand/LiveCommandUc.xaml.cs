using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Signals;

namespace FENTATIA.UI.MainPanel.DetailSignal.LiveCommand;

public partial class LiveCommandUc : DXWindow
{
    public LiveCommandUc()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Null until a LiveCommandViewModel is set as DataContext; BindSignal dereferences it, so set
    /// the DataContext first.
    /// </summary>
    public LiveCommandViewModel ViewModel => base.DataContext as LiveCommandViewModel;
    public void BindSignal(ISignal iSig)
    {
      ViewModel.BindSignal(iSig);
    }
}
