/*
 * View model for the window that imports module signals from an Excel file into a selected
 * sub-master module of the current installation. The flow has two steps. ImportFileCommand calls
 * ProcessImportFile, which subscribes to progress events, asks ImportModuleSignalManager to parse
 * the file and sets CanConfirm from the result. ConfirmCommand then calls ProcessConfirm, which
 * applies the import to the selected sub-master, releases the subscription and swaps the confirm
 * button for the close button. IsWorking is the shared busy flag that each command watches to
 * disable itself, and IsDone is set on cancel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Events;
using static FENTATIA.Localization.Keys.Windows.ImportModuleSignalWindow;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.Network;
using FENTATIA.Model.Management.Import.Network.Events;
using FENTATIA.Model.Management.Import.Network.Tokens.Response;
using FENTATIA.UI.Controls.Import.Network.Commands;
using FENTATIA.UI.Controls.Import.Network.LogControl;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.Network
{
    public class ImportModuleSignalViewModel: BaseViewModel
    {
        #region Private Property(ies)

        /// <summary>
        /// Captured in the constructor and used to apply progress updates on the UI thread.
        /// </summary>
        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        /// <summary>
        /// Id returned by the event service; ProcessConfirm and ProcessCancel pass it back to
        /// unsubscribe.
        /// </summary>
        private int _evtServiceProgressionImportEventId;

        #endregion

        #region Public Static Property(ies)
        
        /// <summary>
        /// Each access calls the factory rather than reading a cached field.
        /// </summary>
        private static IEventService _evtService => FactoryEventService.GetEventService();

        private static ImportModuleSignalManager ImportModuleSignalManager => ImportModuleSignalManager.Instance;

        private static Installation CurrentInstallation => Installation.GetInstance();

        #endregion

        #region Public Property(ies)

        private string _progressBarContent;
        public string ProgressBarContent
        {
            get => _progressBarContent;
            set
            {
                if (_progressBarContent != value)
                {
                    _progressBarContent = value;
                    OnPropertyChanged(nameof(ProgressBarContent));
                }
            }
        }

        private int _progressBarValue;
        public int ProgressBarValue
        {
            get => _progressBarValue;
            set
            {
                if (_progressBarValue != value)
                {
                    _progressBarValue = value;
                    OnPropertyChanged(nameof(ProgressBarValue));
                }
            }
        }

        private string _fileName;
        public string FileName
        {
            get => _fileName;
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }
        
        private bool    _isWorking;
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                    // IsNotWorking has no backing field, so its change is announced here together
                    // with IsWorking.
                    OnPropertyChanged("IsNotWorking");
                }
            }
        }

        public bool IsNotWorking => !_isWorking;

        private bool _isDone;
        public bool IsDone
        {
            get => _isDone;
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }

        private bool _canConfirm;
        public bool CanConfirm
        {
            get => _canConfirm;
            set
            {
                if (_canConfirm != value)
                {
                    _canConfirm = value;
                    OnPropertyChanged("CanConfirm");
                }
            }
        }

        private bool _isConfirmOk;
        public bool IsConfirmOk
        {
            get => _isConfirmOk;
            set
            {
                if (_isConfirmOk != value)
                {
                    _isConfirmOk = value;
                    OnPropertyChanged("IsConfirmOk");
                }
            }
        }

        private Dictionary<int, string> _dicSubMaster;
        public Dictionary<int, string> DicSubMaster
        {
            get => _dicSubMaster;
            set
            {
                if (_dicSubMaster != value)
                {
                    _dicSubMaster = value;
                    OnPropertyChanged("DicSubMaster");
                }
            }
        }
        
        private int _selectedSubMasterId;
        public int SelectedSubMasterId
        {
            get { return _selectedSubMasterId; }
            set
            {
                if (_selectedSubMasterId != value)
                {
                    _selectedSubMasterId = value;
                    OnPropertyChanged("SelectedSubMasterId");
                    OnPropertyChanged("SelectedSubMaster");
                }
            }
        }

        /// <summary>
        /// Computed from SelectedSubMasterId on every read. It is null when the installation has no
        /// entry for that id or the entry is not an IModuleSubMasterBase. Its change notification
        /// is raised by the SelectedSubMasterId setter.
        /// </summary>
        public IModuleSubMasterBase SelectedSubMaster
        {
            get
            {
                IModuleSubMasterBase selectedSubMaster = null;
                if (CurrentInstallation[SelectedSubMasterId] != null &&
                    CurrentInstallation[SelectedSubMasterId] is IModuleSubMasterBase)
                    selectedSubMaster = CurrentInstallation[SelectedSubMasterId] as IModuleSubMasterBase;

                return selectedSubMaster;
            }
        }
        
        private string _resultProcessCommand;
        public string ResultProcessCommand
        {
            get { return _resultProcessCommand; }
            set
            {
                if (_resultProcessCommand != value)
                {
                    _resultProcessCommand = value;
                    OnPropertyChanged("ResultProcessCommand");
                }
            }
        }

        private Visibility _visibilityProcessConfirm;
        public Visibility VisibilityProcessConfirm
        {
            get => _visibilityProcessConfirm;
            set
            {
                if (_visibilityProcessConfirm != value)
                {
                    _visibilityProcessConfirm = value;
                    OnPropertyChanged("VisibilityProcessConfirm");
                }
            }
        }

        private Visibility _visibilityCloseCommand;
        public Visibility VisibilityCloseCommand
        {
            get => _visibilityCloseCommand;
            set
            {
                if (_visibilityCloseCommand != value)
                {
                    _visibilityCloseCommand = value;
                    OnPropertyChanged("VisibilityCloseCommand");
                }
            }
        }

        private CancelCommand _cancel;
        public CancelCommand Cancel
        {
            get { return _cancel; }
            set
            {
                if (Equals(_cancel, value))
                    return;
                _cancel = value;
                OnPropertyChanged("Cancel");
            }
        }

        private ConfirmCommand _confirm;
        public ConfirmCommand Confirm
        {
            get { return _confirm; }
            set
            {
                if (Equals(_confirm, value))
                    return;
                _confirm = value;
                OnPropertyChanged("Confirm");
            }
        }

        private ImportFileCommand _importFile;
        public ImportFileCommand ImportFile
        {
            get { return _importFile; }
            set
            {
                if (Equals(_importFile, value))
                    return;
                _importFile = value;
                OnPropertyChanged("ImportFile");
            }
        }
        #endregion

        #region Constructor

        public ImportModuleSignalViewModel()
        {
            _dispatcher = System.Windows.Application.Current != null ? 
                System.Windows.Application.Current.Dispatcher : 
                System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // Each command subscribes to this view model's PropertyChanged in its constructor, so
            // creating them first lets them see every property set after this point.
            Cancel = new CancelCommand(this);
            Confirm = new ConfirmCommand(this);
            ImportFile = new ImportFileCommand(this);

            VisibilityProcessConfirm = Visibility.Visible;
            VisibilityCloseCommand = Visibility.Collapsed;

            DicSubMaster = new Dictionary<int, string>();
            // Only modules with these two part numbers are offered. The key is the module UId and
            // the text is the name followed by FormattedSin. Dictionary.Add throws if two such
            // modules share a UId.
            foreach (IModule module in CurrentInstallation.AllModules.Where(a => a.PartNumber.Equals("SH2MCG24") || a.PartNumber.Equals("SBP2MCG324")))
            {
                DicSubMaster.Add(module.UId, $"{module.Name}: {module.FormattedSin}");
            }

            // With no matching module, the default pair has key 0, which equals the field's
            // initial value, so no change notification is raised.
            SelectedSubMasterId = DicSubMaster.FirstOrDefault().Key;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the file import synchronously. It sets the busy flag, clears the previous result,
        /// shows the confirm button, zeroes the progress bar and subscribes to progress events. It
        /// then parses the file through the manager and publishes the module and location counts.
        /// </summary>
        internal void ProcessImportFile(string fileName)
        {
            IsWorking = true;
            ResultProcessCommand = string.Empty;
            VisibilityProcessConfirm = Visibility.Visible;
            VisibilityCloseCommand = Visibility.Collapsed;
            // Here the two values differ, so the bar gets (100 / double.MaxValue) * 0 = 0, shown
            // as 0%.
            UpdateProgressBarValues(0, double.MaxValue);
            // The subscription is made before the manager call, so ProgressionImportEvent
            // publications raised during parsing reach OnEventPublished.
            _evtServiceProgressionImportEventId = _evtService.Subscribe(OnEventPublished, ProgressionImportEvent.Name, BaseEventFilter.FilterRules.Match);
            FileName = fileName;
            // An empty or missing file name stops here, before the manager is called.
            if (string.IsNullOrEmpty(FileName))
                return;
            if (!File.Exists(FileName))
                return;
            
            ImportFileResponse importFileResponse = ImportModuleSignalManager.ProcessImportFile(new FileInfo(FileName));

            // Confirm becomes available only when the manager reports a valid import.
            CanConfirm = importFileResponse.IsValidImport;
            // The localized format receives the module count and then the location count as its
            // two arguments.
            ResultProcessCommand = String.Format(FENTATIA.Localization.Keys.Windows.ImportModuleSignalWindow.Window.ResultImportFile, importFileResponse.NumberOfModules, importFileResponse.NumberOfLocations);
            IsWorking = false;
        }

        /// <summary>
        /// Applies the parsed import to the current SelectedSubMaster through the manager and shows
        /// either a completion text or a generic error text. The close button then replaces the
        /// confirm button, and the progress subscription made in ProcessImportFile is released
        /// before IsWorking is cleared.
        /// </summary>
        internal void ProcessConfirm()
        {
            IsWorking = true;
            ResultProcessCommand = string.Empty;

            ConfirmResponse confirmResponse = ImportModuleSignalManager.ProcessConfirm(SelectedSubMaster);
            
            IsConfirmOk = confirmResponse.IsValid;
            if (!IsConfirmOk)
            {
                ResultProcessCommand = String.Format(Errors.SomeErrorHasOccurred);
            }
            else
            {
                ResultProcessCommand = String.Format(FENTATIA.Localization.Keys.Windows.ImportModuleSignalWindow.Window.CompletedWithoutErrors);
            }

            VisibilityProcessConfirm = Visibility.Collapsed;
            VisibilityCloseCommand = Visibility.Visible;

            _evtService.UnSubscribe(_evtServiceProgressionImportEventId);
            IsWorking = false;
        }

        /// <summary>
        /// IsDone is raised first, then the progress subscription is released.
        /// </summary>
        internal void ProcessCancel()
        {
            IsDone = true;
            _evtService.UnSubscribe(_evtServiceProgressionImportEventId);
        }

        /// <summary>
        /// Any event that is not a ProgressionImportEvent is ignored; a matching one is turned into
        /// a bar update.
        /// </summary>
        private void OnEventPublished(IEventArgs ea)
        {
            IEventModel eventModel = ea.Event;

            if (eventModel is ProgressionImportEvent)
            {
                ProgressionImportEvent progressionImportEvent = eventModel as ProgressionImportEvent;
                UpdateProgressBarValues(progressionImportEvent.ActualProgress, progressionImportEvent.MaxProgress);
            }
        }

        #endregion

        #region Crawlable

        /// <summary>
        /// Assigned by the UcImportModuleSignal control after its XAML loads. ImportFileCommand
        /// resets it before each import.
        /// </summary>
        private UcImportModuleSignalLogViewModel _logViewModel;
        public UcImportModuleSignalLogViewModel LogViewModel
        {
            get { return _logViewModel; }
            set
            {
                if (Equals(_logViewModel, value))
                    return;
                _logViewModel = value;
                OnPropertyChanged("LogViewModel");
            }
        }
        #endregion
        

        /// <summary>
        /// Converts a progress pair into a whole percentage for the bar text and value, running on
        /// the dispatcher thread. When actual equals max the bar shows 100%. Otherwise 100 / max *
        /// actual is truncated toward zero: for example, actual 3 and max 8 give 37.5, shown as
        /// 37%.
        /// </summary>
        private void UpdateProgressBarValues(double actualProgress, double maxProgress)
        {
            _dispatcher.InvokeIfRequired(() =>
            {
                double progressionOnHundred = 0;
                // The absolute difference is never negative, so this holds only when the two
                // values are exactly equal, including actual 0 with max 0, which then skips the
                // division.
                if (Math.Abs(actualProgress - maxProgress) <= 0)
                {
                    ProgressBarContent = $"{100}%";
                    ProgressBarValue = 100;
                }
                else
                {
                    progressionOnHundred = ((100d / maxProgress) * actualProgress);
                    ProgressBarContent = $"{(int)progressionOnHundred}%";
                    ProgressBarValue = (int)progressionOnHundred;
                }
            }); 
               
        }
    }
}
