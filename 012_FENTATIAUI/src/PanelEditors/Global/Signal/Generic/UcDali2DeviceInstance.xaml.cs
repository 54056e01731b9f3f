/*
 * Code-behind for the Dali2 device instance panel: loads its XAML and returns its DataContext as
 * the editor view model, or null when that is not a UcDali2DeviceInstanceViewModel.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public partial class UcDali2DeviceInstance : IGlobalEditorPanel
    {
         #region ctor

        public UcDali2DeviceInstance()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
            => ViewModel;

        private UcDali2DeviceInstanceViewModel ViewModel => DataContext as UcDali2DeviceInstanceViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion
    }
}
