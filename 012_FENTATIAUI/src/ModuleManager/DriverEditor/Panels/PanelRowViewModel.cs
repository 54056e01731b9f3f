/*
 * Serves as the base view model for a driver editor row panel. SetModuleManagerViewModel attaches
 * the row and its editor view model and computes IsEnabledEditing. Reload recomputes that flag and
 * then calls OnReload, while UpdateDetails and Save only call virtual hooks that are empty here
 * and are filled in by subclasses. Drivers and WorkSpace expose the singleton instances.
 */
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.UI.Controls;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels
{
    public class PanelRowViewModel : BaseViewModel
    {
        /// <summary>
        /// Both stay null until SetModuleManagerViewModel runs; until then SetEnableEditing leaves
        /// editing disabled.
        /// </summary>
        protected DriverEditorRowBase ViewModelRow;
        protected DriverEditorViewModel ViewModelEditor;

        private PanelCommand _panelCmd;
        private bool _isEnabledEditing;

        public PanelRowViewModel()
        {
            PanelCmd = new PanelCommand(this);
        }

        public void SetModuleManagerViewModel(DriverEditorRowBase mvm)
        {
            ViewModelRow = mvm;
            ViewModelEditor = ViewModelRow.GetViewModelEditor();
            SetEnableEditing();
        }

        public void Reload()
        {
            // The flag is refreshed before OnReload so that an override sees the current driver
            // status.
            SetEnableEditing();
            OnReload();
        }

        protected virtual void OnReload()
        {
        }

        public void UpdateDetails()
        {
            OnUpdateDetails();
        }

        protected virtual void OnUpdateDetails()
        {
        }

        public void Save()
        {
            OnSave();
        }

        protected virtual void OnSave()
        {
        }

        public PanelCommand PanelCmd
        {
            get { return _panelCmd; }
            set
            {
                // Skips the change notification when the same command instance is assigned again.
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;
        }

        public void SetEnableEditing()
        {
            var enabled = false;

            if (ViewModelRow != null)
            {
                DriverInfo driverInfo = ViewModelRow.GetViewModelEditor().DriverInfo;
                // Editing needs a driver that is present, not embedded, and has status New, Locked
                // or Loaded; for example a non-embedded Locked driver enables it, while an
                // embedded one stays read-only whatever its status.
                enabled = (driverInfo != null)
                          && (!driverInfo.IsEmbedded)
                          && ((driverInfo.DriverItem.DriverStatus == StatusCodeEnum.New) ||
                              (driverInfo.DriverItem.DriverStatus == StatusCodeEnum.Locked) ||
                              (driverInfo.DriverItem.DriverStatus == StatusCodeEnum.Loaded));
            }

            IsEnabledEditing = enabled;
        }

        public bool IsEnabledEditing
        {
            get { return _isEnabledEditing; }
            private set
            {
                if (_isEnabledEditing == value) return;
                _isEnabledEditing = value;
                OnPropertyChanged("IsEnabledEditing");
            }
        }

        public ModbusDrivers Drivers
        {
            get { return ModbusDrivers.Instance; }
        }

        protected WorkSpace WorkSpace
        {
            get { return WorkSpace.Instance; }
        }
    }
}
