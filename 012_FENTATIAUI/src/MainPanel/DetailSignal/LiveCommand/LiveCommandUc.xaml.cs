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
    /// The XAML sets a LiveCommandViewModel as DataContext; null only if a caller replaces it with
    /// another type, which BindSignal does not allow for.
    /// </summary>
    public LiveCommandViewModel ViewModel => base.DataContext as LiveCommandViewModel;
    public void BindSignal(ISignal iSig)
    {
      ViewModel.BindSignal(iSig);
    }
}
