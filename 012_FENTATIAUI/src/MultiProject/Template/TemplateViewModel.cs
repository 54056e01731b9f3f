/*
 * Holds the template's settings panels in the multi-project editor. Its nine panel view models are
 * each built with number 0 and the parent MultiProjectViewModel, where ProjectViewModel passes its
 * own project number. Compared with a project, the template adds Ide and App panels and has no
 * Cntrl panel. Reload, ChangeCheck and Save go through panels in a shared order beginning with
 * Ide, and each panel is exposed as a property that notifies only when a new instance is assigned.
 */
using FENTATIA.UI.Controls;
using FENTATIA.UI.MultiProject.Panels.App;
using FENTATIA.UI.MultiProject.Panels.Backup;
using FENTATIA.UI.MultiProject.Panels.Bacnet;
using FENTATIA.UI.MultiProject.Panels.Ide;
using FENTATIA.UI.MultiProject.Panels.Info;
using FENTATIA.UI.MultiProject.Panels.Mail;
using FENTATIA.UI.MultiProject.Panels.Modbus;
using FENTATIA.UI.MultiProject.Panels.Modem;
using FENTATIA.UI.MultiProject.Panels.Sentilo;

namespace FENTATIA.UI.MultiProject.Template
{
    public class TemplateViewModel : BaseViewModel
    {
        #region Fields

        private readonly MultiProjectViewModel _vm;
        private PanelIdeViewModel _ideViewModel;
        private PanelAppViewModel _appViewModel;
        private PanelInfoViewModel _infoViewModel;
        private PanelModemViewModel _modemViewModel;
        private PanelBacnetViewModel _bacnetViewModel;
        private PanelMailViewModel _mailViewModel;
        private PanelModbusViewModel _modbusViewModel;
        private PanelBackupViewModel _backupViewModel;
        private PanelSentiloViewModel _sentiloViewModel;
        #endregion

        #region Constructor

        /// <summary>
        /// Builds all nine panels with number 0 in place of a project number and gives each the
        /// same parent view model.
        /// </summary>
        public TemplateViewModel(MultiProjectViewModel vm)
        {
            _vm = vm;

            // Create ViewModels
            IdeViewModel = new PanelIdeViewModel(ObjectModel.Settings.DataEnum.DataType.Ide, 0, vm);
            AppViewModel = new PanelAppViewModel(ObjectModel.Settings.DataEnum.DataType.App, 0, vm);
            InfoViewModel = new PanelInfoViewModel(ObjectModel.Settings.DataEnum.DataType.Info, 0, vm);
            ModemViewModel = new PanelModemViewModel(ObjectModel.Settings.DataEnum.DataType.Modem, 0, vm);
            BacnetViewModel = new PanelBacnetViewModel(ObjectModel.Settings.DataEnum.DataType.Bacnet, 0, vm);
            MailViewModel = new PanelMailViewModel(ObjectModel.Settings.DataEnum.DataType.Mail, 0, vm);
            ModbusViewModel = new PanelModbusViewModel(ObjectModel.Settings.DataEnum.DataType.Modbus, 0, vm);
            // As in ProjectViewModel, the backup panel is bound to the Recovery data type.
            BackupViewModel = new PanelBackupViewModel(ObjectModel.Settings.DataEnum.DataType.Recovery, 0, vm);
            SentiloViewModel = new PanelSentiloViewModel(ObjectModel.Settings.DataEnum.DataType.Sentilo, 0, vm);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reloads each non-null panel in order, starting with Ide; the null-conditional call skips
        /// null panels.
        /// </summary>
        public void Reload()
        {
            IdeViewModel?.Reload();
            AppViewModel?.Reload();
            InfoViewModel?.Reload();
            ModemViewModel?.Reload();
            BacnetViewModel?.Reload();
            MailViewModel?.Reload();
            ModbusViewModel?.Reload();
            SentiloViewModel?.Reload();
        }

        /// <summary>
        /// Returns true at the first panel that reports a change and skips the rest. For example, a
        /// change in Ide alone means App onward are never asked. Panels are called without null
        /// checks here, so each one checked must be set.
        /// </summary>
        public bool ChangeCheck()
        {
            if (IdeViewModel.ChangeCheck()) return true;
            if (AppViewModel.ChangeCheck()) return true;
            if (InfoViewModel.ChangeCheck()) return true;
            if (ModemViewModel.ChangeCheck()) return true;
            if (BacnetViewModel.ChangeCheck()) return true;
            if (MailViewModel.ChangeCheck()) return true;
            if (ModbusViewModel.ChangeCheck()) return true;
            if (SentiloViewModel.ChangeCheck()) return true;
            return false;
        }

        /// <summary>
        /// Calls Save on each non-null panel in the same order as Reload, whatever ChangeCheck
        /// reports.
        /// </summary>
        public void Save()
        {
            IdeViewModel?.Save();
            AppViewModel?.Save();
            InfoViewModel?.Save();
            ModemViewModel?.Save();
            BacnetViewModel?.Save();
            MailViewModel?.Save();
            ModbusViewModel?.Save();
            SentiloViewModel?.Save();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each panel property setter raises a notification only when a different instance is
        /// assigned.
        /// </summary>
        public PanelIdeViewModel IdeViewModel
        {
            get => _ideViewModel;
            set
            {
                if (Equals(_ideViewModel, value)) return;
                _ideViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelAppViewModel AppViewModel
        {
            get => _appViewModel;
            set
            {
                if (Equals(_appViewModel, value)) return;
                _appViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelInfoViewModel InfoViewModel
        {
            get => _infoViewModel;
            set
            {
                if (Equals(_infoViewModel, value)) return;
                _infoViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelModemViewModel ModemViewModel
        {
            get => _modemViewModel;
            set
            {
                if (Equals(_modemViewModel, value)) return;
                _modemViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelBacnetViewModel BacnetViewModel
        {
            get => _bacnetViewModel;
            set
            {
                if (Equals(_bacnetViewModel, value)) return;
                _bacnetViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelMailViewModel MailViewModel
        {
            get => _mailViewModel;
            set
            {
                if (Equals(_mailViewModel, value)) return;
                _mailViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelModbusViewModel ModbusViewModel
        {
            get => _modbusViewModel;
            set
            {
                if (Equals(_modbusViewModel, value)) return;
                _modbusViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelBackupViewModel BackupViewModel
        {
            get => _backupViewModel;
            set
            {
                if (Equals(_backupViewModel, value)) return;
                _backupViewModel = value;
                OnPropertyChanged();
            }
        }

        public PanelSentiloViewModel SentiloViewModel
        {
            get => _sentiloViewModel;
            set
            {
                if (Equals(_sentiloViewModel, value)) return;
                _sentiloViewModel = value;
                OnPropertyChanged();
            }
        }
        #endregion
    }
}
