/*
 * Code-behind for the generic signal panel: loads its XAML and returns its DataContext as the
 * editor view model, or null when that is not a UcGlobalPanelBaseSignalViewModel.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcBaseSignal : IGlobalEditorPanel
    {
        #region ctor

        public UcBaseSignal()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
            => ViewModel;

        private UcGlobalPanelBaseSignalViewModel ViewModel => DataContext as UcGlobalPanelBaseSignalViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion
    }
}
