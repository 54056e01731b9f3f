/*
 * Holds the state of one numbered project in the multi-project editor and owns eight settings
 * panel view models, each built with this project's Number and the shared MultiProjectViewModel.
 * Reload, ChangeCheck and Save go through those panels in one fixed order, starting with Cntrl. A
 * command from the view travels PanelCommand, then PanelCmdExecute, then the parent's
 * ProjectPanelCmdExecute. Changing Enable notifies the parent through EnableUpdate, and Loaded
 * drives two derived values the view binds to: ActivateIsEnable and LoadedVisibility.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ResourceLoader.Images;
using static FENTATIA.Localization.Keys.Settings.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MultiProject.Panels.Backup;
using FENTATIA.UI.MultiProject.Panels.Bacnet;
using FENTATIA.UI.MultiProject.Panels.Cntrl;
using FENTATIA.UI.MultiProject.Panels.Info;
using FENTATIA.UI.MultiProject.Panels.Mail;
using FENTATIA.UI.MultiProject.Panels.Modbus;
using FENTATIA.UI.MultiProject.Panels.Modem;
using FENTATIA.UI.MultiProject.Panels.Sentilo;

namespace FENTATIA.UI.MultiProject.Project
{
    public class ProjectViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Parent view model, which receives Enable changes and forwarded panel commands; the same
        /// instance is handed to every panel.
        /// </summary>
        private MultiProjectViewModel _vm;
        private int _number;
        private bool _enable;
        private string _name;
        private bool _activateIsEnable;
        private bool _loaded;
        private PanelCommand _projectPanelCommand;
        private PanelInfoViewModel _infoViewModel;
        private PanelModemViewModel _modemViewModel;
        private PanelBacnetViewModel _bacnetViewModel;
        private PanelMailViewModel _mailViewModel;
        private PanelModbusViewModel _modbusViewModel;
        private PanelBackupViewModel _backupViewModel;
        private PanelCntrlViewModel _cntrlViewModel;
        /// <summary>
        /// Starts Hidden to match the initial unloaded state, in which _loaded is false and the
        /// constructor sets ActivateIsEnable to true.
        /// </summary>
        private Visibility _loadedVisibility = Visibility.Hidden;
        private PanelSentiloViewModel _sentiloViewModel;
        #endregion

        #region Constructor

        public ProjectViewModel(int num, MultiProjectViewModel vm)
        {
            // Number is assigned first because every panel constructor below takes it. With num 0
            // the setter returns early and raises nothing, since the field already holds 0.
            Number = num;
            
            _vm = vm;

            // Create PanelCommand
            PanelCmd = new PanelCommand(this);

            // Create ViewModels
            InfoViewModel = new PanelInfoViewModel(ObjectModel.Settings.DataEnum.DataType.Info, Number, vm);
            ModemViewModel = new PanelModemViewModel(ObjectModel.Settings.DataEnum.DataType.Modem, Number, vm);
            BacnetViewModel = new PanelBacnetViewModel(ObjectModel.Settings.DataEnum.DataType.Bacnet, Number, vm);
            MailViewModel = new PanelMailViewModel(ObjectModel.Settings.DataEnum.DataType.Mail, Number, vm);
            ModbusViewModel = new PanelModbusViewModel(ObjectModel.Settings.DataEnum.DataType.Modbus, Number, vm);
            // The backup panel is bound to the Recovery data type.
            BackupViewModel = new PanelBackupViewModel(ObjectModel.Settings.DataEnum.DataType.Recovery, Number, vm);
            CntrlViewModel = new PanelCntrlViewModel(ObjectModel.Settings.DataEnum.DataType.Cntrl, Number, vm);
            SentiloViewModel = new PanelSentiloViewModel(ObjectModel.Settings.DataEnum.DataType.Sentilo, Number, vm);

            // Matches the unloaded state: Loaded starts false, so activation starts allowed.
            ActivateIsEnable = true;
            // Default display name built from the number; for example, num 3 gives "P3".
            Name = $"P{Number}";
        }

        public PanelCommand PanelCmd
        {
            get => _projectPanelCommand;
            set
            {
                // Assigning the same command instance again raises no PropertyChanged.
                if (Equals(_projectPanelCommand, value))
                    return;
                _projectPanelCommand = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reloads the panels in the same order Save uses; the null-conditional call skips any
        /// panel that is null.
        /// </summary>
        public void Reload()
        {
            CntrlViewModel?.Reload();
            InfoViewModel?.Reload();
            ModemViewModel?.Reload();
            BacnetViewModel?.Reload();
            MailViewModel?.Reload();
            ModbusViewModel?.Reload();
            BackupViewModel?.Reload();
            SentiloViewModel?.Reload();
        }

        /// <summary>
        /// Short-circuits at the first panel that reports a change, so later panels are not
        /// queried. For example, if Cntrl reports a change, Info through Sentilo are never asked.
        /// Unlike Reload and Save, this method calls the panels without null checks, so all eight
        /// must be set.
        /// </summary>
        public bool ChangeCheck()
        {
            if (CntrlViewModel.ChangeCheck()) return true;
            if (InfoViewModel.ChangeCheck()) return true;
            if (ModemViewModel.ChangeCheck()) return true;
            if (BacnetViewModel.ChangeCheck()) return true;
            if (MailViewModel.ChangeCheck()) return true;
            if (ModbusViewModel.ChangeCheck()) return true;
            if (BackupViewModel.ChangeCheck()) return true;
            if (SentiloViewModel.ChangeCheck()) return true;
            return false;
        }

        /// <summary>
        /// Calls Save on each non-null panel in turn, whether or not ChangeCheck reported any
        /// change.
        /// </summary>
        public void Save()
        {
            CntrlViewModel?.Save();
            InfoViewModel?.Save();
            ModemViewModel?.Save();
            BacnetViewModel?.Save();
            MailViewModel?.Save();
            ModbusViewModel?.Save();
            BackupViewModel?.Save();
            SentiloViewModel?.Save();
        }
        #endregion

        #region Properties

        public int Number
        {
            get => _number;
            // Besides Number, the setter raises Enable, because the Enable getter depends on
            // Number (project 1 always reads as enabled).
            internal set
            {
                if (_number == value) return;
                _number = value;
                OnPropertyChanged(nameof(Enable));
                OnPropertyChanged(nameof(Number));
            }
        }

        public bool Enable
        {
            // Project 1 reads as enabled whatever _enable holds. For example, Number 1 with
            // _enable false returns true, while Number 2 with _enable false returns false.
            get => (Number == 1) || _enable;
            set
            {
                if (_enable != value)
                {
                    _enable = value;
                    OnPropertyChanged("Enable");
                    // The parent is told after the notification, and only when the backing field
                    // changed. For project 1 this still fires even though the getter keeps
                    // returning true.
                    _vm.EnableUpdate();
                }
            }
        }

        public bool Loaded
        {
            get => _loaded;
            set
            {
                if (_loaded != value)
                {
                    _loaded = value;
                    OnPropertyChanged("Loaded");

                    // Loading turns off activation and makes the loaded indicator visible;
                    // unloading reverses both. These run only when _loaded actually changes.
                    if (Loaded)
                    {
                        ActivateIsEnable = false;
                        LoadedVisibility = Visibility.Visible;
                    }
                    else
                    {
                        ActivateIsEnable = true;
                        LoadedVisibility = Visibility.Hidden;
                    }
                }
            }
        }

        public void PanelCmdExecute(string cmd)
        {
            // Null or empty commands stop here. Any other command is forwarded as a plain string,
            // so the parent does not learn which project sent it.
            if (string.IsNullOrEmpty(cmd)) return;

            _vm.ProjectPanelCmdExecute(cmd);
        }

        public bool ActivateIsEnable
        {
            get => _activateIsEnable;
            set
            {
                if (_activateIsEnable == value) return;
                _activateIsEnable = value;
                OnPropertyChanged(nameof(ActivateIsEnable));
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                // The comparison is ordinal, so a change of case only, such as "P3" to "p3",
                // counts as new and raises a notification.
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Each panel property setter raises a notification only when a different instance is
        /// assigned.
        /// </summary>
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

        public PanelCntrlViewModel CntrlViewModel
        {
            get => _cntrlViewModel;
            set
            {
                if (Equals(_cntrlViewModel, value)) return;
                _cntrlViewModel = value;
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

        public Visibility LoadedVisibility
        {
            get => _loadedVisibility;
            set
            {
                if (_loadedVisibility == value) return;
                _loadedVisibility = value;
                OnPropertyChanged(nameof(LoadedVisibility));
            }
        }

        /// <summary>
        /// Tooltip text is fetched through Localize on every read instead of being stored.
        /// </summary>
        public string TooltipCopyPrjToTmp => All.CopyPrjToTemplate.Localize();
        public string TooltipCopyTmpToPrj => All.CopyTemplateToPrj.Localize();
        public string TooltipUndo => All.Undo.Localize();
        public string TooltipRestore => All.Default.Localize();

        /// <summary>
        /// Icons are requested from ImageCache at 20 by 20 on every read of these properties.
        /// </summary>
        public ImageSource ImageCopyPrjToTmp => ImageCache.SvgToImage("Command/ArrowLeft.svg", 20, 20);
        public ImageSource ImageCopyTmpToPrj => ImageCache.SvgToImage("Command/ArrowRight.svg", 20, 20);
        public ImageSource ImageUndo => ImageCache.SvgToImage("Command/RestoreValues.svg", 20, 20);
        public ImageSource ImageRestore => ImageCache.SvgToImage("Command/RestoreDefault.svg", 20, 20);
        #endregion
    }
}
