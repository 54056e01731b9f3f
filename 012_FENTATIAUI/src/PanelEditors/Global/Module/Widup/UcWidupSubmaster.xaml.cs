/*
 * Hosts the Submaster settings panel as a WPF user control. GetViewModel returns its DataContext
 * when that is a UcWidupSubmasterViewModel, and null otherwise.
 */
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    /// <summary>
    /// Widup Setting Panel with a Submaster Radio
    /// </summary>
    public partial class UcWidupSubmaster : UserControl, IGlobalEditorPanel
    {
        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        public UcWidupSubmaster()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcWidupSubmasterViewModel ViewModel
        {
            get { return DataContext as UcWidupSubmasterViewModel; }
        }
    }
}
