/*
 * Code-behind for the discovery panel. ViewModel is the DataContext cast to
 * LiveEditorBaseViewModel, and BindFunction passes the function straight to it, so it throws a
 * null reference when the context is unset or of another type.
 */
using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Windows.ProfileEditor.Discovery {
    /// <summary>
    /// Interaction logic for DiscoveryUc.xaml
    /// </summary>
    public partial class DiscoveryUc : UserControl {
        public DiscoveryUc() {
            InitializeComponent();
        }

        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        public void BindFunction(FnBase fun) {
            ViewModel.BindFunction(fun);
        }
    }
}
