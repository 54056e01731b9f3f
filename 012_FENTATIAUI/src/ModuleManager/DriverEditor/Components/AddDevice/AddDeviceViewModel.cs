/*
 * Flyout view model for naming a new device. Opening the panel shows its command button. Running
 * the command hands this instance, with its DeviceName, to the driver editor and then marks the
 * editor unsaved.
 */
using System;
using System.Windows;

using FENTATIA.Localization;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddDevice
{
    public class AddDeviceViewModel : FlyOutBaseViewModel
    {
        private readonly DriverEditorViewModel _vm;

        public AddDeviceViewModel( DriverEditorViewModel vm )
        {
            _vm  = vm;
            Type = "DriverEditorNewDevice";
            Name = Localization.Keys.DriverEditor.FlyOutAddDeviceHeader;

            PanelCmdText      = "Add";
            PanelCmdParameter = "NewDevice";
        }

        /// <inheritdoc/>
        protected override void OnOpenPanel()
        {
            PanelCmdVisibility = Visibility.Visible;
        }

        /// <summary>
        /// The cmd argument is not inspected. SetDataNotSaved runs only after AddNewDevice returns
        /// without throwing.
        /// </summary>
        protected override void OnPanelCmdParameterExecuted( string cmd )
        {
            // update your tree
            _vm.AddNewDevice(this);

            // mark dirty for save
            _vm.SetDataNotSaved();
        }

        private string _deviceName;

        public string DeviceName
        {
            get => _deviceName;
            set
            {
                if (string.Equals(_deviceName, value, StringComparison.Ordinal)) return;
                _deviceName = value;
                OnPropertyChanged(nameof(DeviceName));
            }
        }
    }
}
