/*
 * Code-behind for a user-control panel that hands its data context to the editor framework as a
 * global panel view model.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    /// <summary>
    /// Logica di interazione per UcStdReleAnalink.xaml
    /// </summary>
    public partial class UcStdReleAnalink : UserControl, IGlobalEditorPanel
    {
        public UcStdReleAnalink()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcStdReleAnalinkViewModel ViewModel
        {
            // The 'as' cast yields null when DataContext is unset or of another type, and
            // GetViewModel then returns null.
            get { return DataContext as UcStdReleAnalinkViewModel; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
