/*
 * Backs a LoRa import screen that works in two background phases: reading a configuration file
 * into a tree of device entries, then creating or merging the chosen devices as modules.
 * ProcessImportFile resets the shared LoRa manager and starts the first worker, which fills
 * _instruments, _instrumentsToMerge and the observable tree. ProcessConfirm checks that a LoRa
 * network exists for the devices' region before starting the second worker, which sends back to
 * the manager only the entries still marked published. Both workers subscribe OnEventPublished to
 * LoRa progress events, so the progress bar follows the manager, and both log errors and warnings
 * through the same helpers. ProcessClose unsubscribes, clears the lists and restores the log level
 * that the constructor raised.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Lora.Events;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Import.LoRa.Commands;
using FENTATIA.UI.Controls.Import.LoRa.LogControl;
using FENTATIA.UI.Logs;
using FENTATIA.UI.Wizards;
using Keys = FENTATIA.Localization.Keys;
using RegionEnum = FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA.RegionEnum;

namespace FENTATIA.UI.Controls.Import.LoRa
{
    /// <summary>
    /// Modelo de dados associado ao usercontrol UcImportModuleLoRaSignal
    /// </summary>
    public class ImportModuleLoRaSignalViewModel : BaseViewModel
    {
        // Observer ids start at 0, so -1 stands for no subscription yet.
        private int _evtServiceProgressionEventId = -1;
        /// <summary>
        /// Devices read from the file that have no existing module. Each import replaces this list
        /// with the manager's list, and Reset empties it.
        /// </summary>
        private IList<LoraDevice> _instruments;
        /// <summary>
        /// Devices read from the file that match existing modules. Each one becomes a merge node
        /// that shows both the file's timestamp and the installation's timestamp.
        /// </summary>
        private IList<LoraDevice> _instrumentsToMerge;
        /// <summary>
        /// Runs OnBwImportFileDoWork off the calling thread. An exception thrown there reaches
        /// OnBwImportFileCompleted through e.Error and does not escape.
        /// </summary>
        private readonly BackgroundWorker _bwImportFile;
        /// <summary>
        /// Runs module creation after confirmation. ProcessConfirm starts it only once
        /// CheckNetworkLora has passed.
        /// </summary>
        private readonly BackgroundWorker _bwConfirm;

        //Existe uma rede válida de LoRa?
        private bool _isNetworkLoraPresent;

        /// <summary>
        /// Creates the commands and wires both workers up front, so ProcessImportFile and
        /// ProcessConfirm only need to start them. The log level raised to Info here is restored by
        /// ResetLogLevel in ProcessClose.
        /// </summary>
        public ImportModuleLoRaSignalViewModel()
        {
            // Set log level to Info
            LogViewModelManager.SetLogLevel(NLog.LogLevel.Info);

            // I cannot use Dispatcher.CurrentDispatcher because the ImportWindow (MainThread) is in MTA.
            // So, when you click the Import button, the OnclickCommand (MainThread) is executed and the Dispatcher in use is MTA.
            // Then, it creates and opens a new dialog with another Dispatcher (RTA) associated.
            // The map control (backgroud thread associated with RTA) needs a Dispatcher with the apartment model RTA to work.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            // These start empty rather than null, so Reset and the Any checks in ProcessConfirm
            // work before any import has run.
            _instruments = new System.Collections.Generic.List<LoraDevice>();
            _instrumentsToMerge = new System.Collections.Generic.List<LoraDevice>();

            // Entries are added, removed and cleared from the workers' background threads as well
            // as from the caller's thread.
            InstrumentsObservableCollection = new AsyncObservableCollection<InstrumentViewModel>();

            // The view wraps the same collection, so nodes that the workers add or remove appear
            // in the bound list without the view being rebuilt.
            LoRaManagerViewSource = new ListCollectionView(InstrumentsObservableCollection);

            Cancel = new CancelCommand(this);
            Confirm = new ConfirmCommand(this);
            ImportFile = new ImportFileCommand(this);

            //Background
            _bwImportFile = new BackgroundWorker();
            _bwImportFile.DoWork += OnBwImportFileDoWork;
            _bwImportFile.WorkerReportsProgress = true;
            _bwImportFile.RunWorkerCompleted += OnBwImportFileCompleted;

            //Background confirm
            _bwConfirm = new BackgroundWorker();
            _bwConfirm.DoWork += OnBwConfirmDoWork;
            _bwConfirm.WorkerReportsProgress = true;
            _bwConfirm.RunWorkerCompleted += OnBwConfirmRunWorkerCompleted;
        }

        /// <summary>
        /// Set once in the constructor. The comment there explains why the application's dispatcher
        /// is preferred over the current one.
        /// </summary>
        private System.Windows.Threading.Dispatcher _dispatcher
        {
            get;
        }

        /// <summary>
        /// This accessor and the static accessors below it return the shared instance at the moment
        /// of each call; this view-model keeps no copy of them.
        /// </summary>
        private static LoraManager ImportModuleSignalManager
        {
            get { return LoraManager.Instance; }
        }
        private static LogViewModelManager LogViewModelManager
        {
            get { return LogViewModelManager.Instance; }
        }

        protected static ConfigurationModel ConfigurationModel
        {
            get { return ConfigurationModel.Instance; }
        }

        private static Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        private static Events.IEventService _evtService
        {
            get { return Events.FactoryEventService.GetEventService(); }
        }

        private static ConfiguredNetworksRepository NetworkRepository
        {
            get { return ConfiguredNetworksRepository.Instance; }
        }

        protected static ContextHelper Context
        {
            get { return ContextHelper.GetInstance(); }
        }

        #region ViewSource
        /// <summary>
        /// Obtém e define a coleção de instrumentos
        /// </summary>
        public AsyncObservableCollection<InstrumentViewModel> InstrumentsObservableCollection
        {
            get { return _instrumentsObservableCollection; }
            set
            {
                if (Equals(_instrumentsObservableCollection, value)) { return; }
                _instrumentsObservableCollection = value;
                OnPropertyChanged("InstrumentsObservableCollection");
            }
        }
        private AsyncObservableCollection<InstrumentViewModel> _instrumentsObservableCollection;

        /// <summary>
        /// Obtém e define a vista da coleção de instrumentos
        /// </summary>
        public ListCollectionView LoRaManagerViewSource
        {
            get { return _loRaManagerViewSource; }
            set
            {
                if (Equals(_loRaManagerViewSource, value)) { return; }
                _loRaManagerViewSource = value;
                OnPropertyChanged("LoRaManagerViewSource");
            }
        }
        private ListCollectionView _loRaManagerViewSource;

        /// <summary>
        /// Define o elemento corrente selecionado na lista
        /// </summary>
        public InstrumentViewModel SelectedInstrumentViewModel
        {
            get { return _selectedInstrumentViewModel; }
            set
            {
                if (Equals(_selectedInstrumentViewModel, value)) { return; }
                _selectedInstrumentViewModel = value;
                OnPropertyChanged("SelectedInstrumentViewModel");
            }
        }
        private InstrumentViewModel _selectedInstrumentViewModel;
        #endregion

        //  Propriedades apresentadas na tela de MEIO
        /// <summary>
        /// Obtém e define o nome ou caminho do arquivo a ser importado
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                // The comparison is ordinal, so a path that differs only in letter case still
                // counts as a change and raises a notification.
                if (string.Equals(_fileName, value, StringComparison.Ordinal)) { return; }
                _fileName = value;
                OnPropertyChanged("FileName");
            }
        }
        private string _fileName;
        /// <summary>
        /// Obtém e define se a tela está processando a examinação do arquivo
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking == value) { return; }
                _isWorking = value;
                // IsNotWorking has no field of its own. It must be notified whenever IsWorking
                // changes, or bindings to it would keep an old value.
                OnPropertyChanged("IsNotWorking");
                OnPropertyChanged("IsWorking");
            }
        }
        private bool _isWorking;
        /// <summary>
        /// The inverse of IsWorking, for bindings that enable controls only while no worker is
        /// running.
        /// </summary>
        public bool IsNotWorking
        {
            get { return !IsWorking; }
        }
        /// <summary>
        /// Obtém e define se o arquivo foi confirmado
        /// </summary>
        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone == value) { return; }
                _isDone = value;
                OnPropertyChanged("IsDone");
            }
        }
        private bool _isDone;
        /// <summary>
        /// Obtém e define se o arquivo tem possibilidade de ser confirmado
        /// </summary>
        public bool CanConfirm
        {
            get { return _canConfirm; }
            set
            {
                if (_canConfirm == value) { return; }
                _canConfirm = value;
                OnPropertyChanged("CanConfirm");
            }
        }
        private bool _canConfirm;
        /// <summary>
        /// Obtém e define se o processo de confirmação finalizou sem erros
        /// </summary>
        public bool IsConfirmOk
        {
            get { return _isConfirmOk; }
            set
            {
                if (_isConfirmOk == value) { return; }
                _isConfirmOk = value;
                OnPropertyChanged("IsConfirmOk");
            }
        }
        private bool _isConfirmOk;
        /// <summary>
        /// Obtém e define o resultado do carregamento do arquivo 
        /// </summary>
        public string ResultProcessCommand
        {
            get { return _resultProcessCommand; }
            set
            {
                if (string.Equals(_resultProcessCommand, value, StringComparison.Ordinal)) { return; }
                _resultProcessCommand = value;
                OnPropertyChanged("ResultProcessCommand");
            }
        }
        private string _resultProcessCommand;
        /// <summary>
        /// Obtém e define a visibilidade da mensagem de processando
        /// </summary>
        public Visibility VisibilityProcessConfirm
        {
            get { return _visibilityProcessConfirm; }
            set
            {
                if (_visibilityProcessConfirm == value) { return; }
                _visibilityProcessConfirm = value;
                OnPropertyChanged("VisibilityProcessConfirm");
            }
        }
        private Visibility _visibilityProcessConfirm;
        /// <summary>
        /// Obtém e define a visibilidade do botão de fechar
        /// </summary>
        public Visibility VisibilityCloseCommand
        {
            get { return _visibilityCloseCommand; }
            set
            {
                if (_visibilityCloseCommand == value) { return; }
                _visibilityCloseCommand = value;
                OnPropertyChanged("VisibilityCloseCommand");
            }
        }
        private Visibility _visibilityCloseCommand;

        /// <summary>
        /// Obtém e define o log associado a esta importação
        /// </summary>
        public UcImportModuleLoRaSignalLogViewModel LogViewModel
        {
            get { return _logViewModel; }
            set
            {
                if (Equals(_logViewModel, value)) { return; }
                _logViewModel = value;
                OnPropertyChanged("LogViewModel");
            }
        }
        private UcImportModuleLoRaSignalLogViewModel _logViewModel;

        /// <summary>
        /// Every message this view-model logs carries the tags "Model" and
        /// "ImportModuleLoRaSignal".
        /// </summary>
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        //  Progress Bar
        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            // The setter is private, so only ReportProgress moves the bar, driven by the manager's
            // progress events.
            private set
            {
                if (_progressBarValue == value) { return; }
                _progressBarValue = value;
                OnPropertyChanged("ProgressBarValue");
            }
        }
        private int _progressBarValue;
        public string ProgressBarContent
        {
            get { return _progressBarContent; }
            private set
            {
                if (string.Equals(_progressBarContent, value, StringComparison.Ordinal)) { return; }
                _progressBarContent = value;
                OnPropertyChanged("ProgressBarContent");
            }
        }
        private string _progressBarContent;

        /// <summary>
        /// Obtém e define o comando de cancelamento da importação e do processo
        /// </summary>
        public CancelCommand Cancel
        {
            get { return _cancel; }
            set
            {
                if (Equals(_cancel, value)) { return; }
                _cancel = value;
                OnPropertyChanged("Cancel");
            }
        }
        private CancelCommand _cancel;
        /// <summary>
        /// Obtém e define o comando de confirmação da importação ao processo
        /// </summary>
        public ConfirmCommand Confirm
        {
            get { return _confirm; }
            set
            {
                if (Equals(_confirm, value)) { return; }
                _confirm = value;
                OnPropertyChanged("Confirm");
            }
        }
        private ConfirmCommand _confirm;

        /// <summary>
        /// Define o comando associado com a importação atual
        /// </summary>
        public ImportFileCommand ImportFile
        {
            get { return _importFile; }
            set
            {
                if (Equals(_importFile, value)) { return; }
                _importFile = value;
                OnPropertyChanged("ImportFile");
            }
        }
        private ImportFileCommand _importFile;

        #region ProcessImportFile

        /// <summary>
        /// Resets the shared manager on the calling thread before the worker starts, so
        /// ProcessImportUcsConfiguration begins from an empty manager. IsWorking becomes true
        /// before the work starts and returns to false in OnBwImportFileCompleted. RunWorkerAsync
        /// throws InvalidOperationException if this worker is still busy.
        /// </summary>
        internal void ProcessImportFile(string fileName)
        {
            // Limpa a lista atual de componentes
            ImportModuleSignalManager.Reset();

            // Manda rodar o background para ler todas as informações do arquivo
            IsWorking = true;
            // The path reaches the worker through DoWorkEventArgs.Argument.
            _bwImportFile.RunWorkerAsync(fileName);
        }

        /// <summary> Processa a importação do arquivo de configuração LoRa </summary>
        private void OnBwImportFileDoWork(object sender, DoWorkEventArgs e)
        {
            // Inicializa a lista atual de componentes
            Reset();

            // Cleared before any early return, so a missing file leaves an empty result text
            // instead of the previous run's text.
            ResultProcessCommand = string.Empty;

            // Pega o nome do arquivo
            var fileName = (string)e.Argument;

            // The processing message shows and the close button hides; only ShowWorkerError or the
            // confirm phase swap them back.
            VisibilityProcessConfirm = Visibility.Visible;
            VisibilityCloseCommand = Visibility.Collapsed;

            // Inscreve.
            _evtService.UnSubscribe(_evtServiceProgressionEventId);
            // Unsubscribing the previous id first keeps exactly one handler registered when a file
            // is imported again.
            _evtServiceProgressionEventId = _evtService.Subscribe(OnEventPublished,
                LoraProgressEvent.Name, BaseEventFilter.FilterRules.Match);

            // FileName is published to the view here, so the chosen path is shown even when one of
            // the checks below ends the work early.
            FileName = fileName;

            // Sai do processamento se nome de arquivo não está preenchido
            if (string.IsNullOrEmpty(FileName)) { return; }

            // Sai do processamento se o arquivo não existe
            if (!File.Exists(FileName)) { return; }

            // Importa arquivo LoRa
            var response = ImportModuleSignalManager.ProcessImportUcsConfiguration(fileName);

            // Verifica erros
            var errors = response.Errors;
            var warnings = response.Warnings;

            // Habilita a confirmação se não houver erros
            CanConfirm = !errors.Any();
            // These fields take the manager's lists, and the confirm phase reads them later. A
            // second import therefore overwrites them. CanConfirm was set to false just above as
            // soon as the response held a single error, even if some devices were read.
            _instruments = response.Instruments;
            _instrumentsToMerge = response.InstrumentsToMerge;

            // Mostra que o processo foi feito com sucesso
            ResultProcessCommand =
                string.Format(Keys.Windows.ImportModuleLoRa.Window.ResultImportConfiguration, response.Instruments.Count
                    + response.InstrumentsToMerge.Count);

            // The result text above counts both lists: for example, 3 new devices plus 2 to merge
            // reports 5. Only the new devices get an info log line here.
            foreach (var instrument in _instruments)
            {
                _logger.AddInfo(string.Format(Keys.Windows.ImportModuleLoRa.Info.InstrumentImported, instrument.Name), new[] { "Model", "ImportModuleLoRaSignal" });
            }

            // Idx numbers all roots and nodes in one sequence. With 2 new devices and 1 to merge,
            // the new-devices root gets 1, its nodes get 2 and 3, the merge root gets 4 and its
            // node gets 5. A root removed for being empty still uses up its number, so with no new
            // devices the merge root gets 2.
            var collapsedKey = 1;

            // Create the root node
            var root = new InstrumentViewModel(this)
            {
                Name = Keys.Windows.ImportModuleLoRa.Window.NewDevices,
                Idx = collapsedKey++,
                IsRoot = true,
                IsNodeExpanded = true
            };
            // The root is added before its children, so it comes first in the flat collection. The
            // tree shape itself comes from Root and root.Instruments.
            InstrumentsObservableCollection.Add(root);

            // Create new nodes
            foreach (var instrument in _instruments)
            {
                // New devices have no counterpart in the installation, so their current timestamp
                // is empty and IsNew is set. IsPublished starts true, which marks the device for
                // creation unless it is cleared in the list before confirming.
                var node = new InstrumentViewModel(this)
                {
                    Root = root,
                    Idx = collapsedKey++,
                    Name = instrument.Name,
                    DevEUI = instrument.DevEUI,
                    NewTimeStamp = instrument.Timestamp.ToStringInvariantCulture(),
                    CurrentTimeStamp = string.Empty,
                    IsNew = true,
                    IsPublished = true
                };
                // Each node is kept both under its root and in the flat collection that the view
                // binds to.
                root.Instruments.Add(node);
                InstrumentsObservableCollection.Add(node);
            }

            if (!_instruments.Any())
            {
                // An empty group is removed, so no header appears without children.
                InstrumentsObservableCollection.Remove(root);
            }
            
            // Create the root node
            var rootMerge = new InstrumentViewModel(this)
            {
                Name = Keys.Windows.ImportModuleLoRa.Window.DevicesToMerge,
                Idx = collapsedKey++,
                IsRoot = true,
                IsNodeExpanded = true
            };
            InstrumentsObservableCollection.Add(rootMerge);

            // Create merge nodes
            foreach (var instrument in _instrumentsToMerge)
            {
                var node = new InstrumentViewModel(this)
                {
                    Root = rootMerge,
                    Idx = collapsedKey++,
                    Name = instrument.Name,
                    DevEUI = instrument.DevEUI,
                    NewTimeStamp = instrument.Timestamp.ToStringInvariantCulture()
                };
                // Looks up the timestamp the installation already holds for this DevEUI. It is
                // shown next to the file's timestamp so the two can be compared.
                var currentTimestamp = GetCurrentTimeStamp(instrument.DevEUI);
                node.CurrentTimeStamp = currentTimestamp.ToStringInvariantCulture();
                // OnBwConfirmDoWork uses IsNew false to send this device to the merge list instead
                // of the creation list.
                node.IsNew = false;
                node.IsPublished = true;
                rootMerge.Instruments.Add(node);
                InstrumentsObservableCollection.Add(node);
            }

            if (!_instrumentsToMerge.Any())
            {
                InstrumentsObservableCollection.Remove(rootMerge);
            }

            // Logged last, after the tree is built, so a partly read file shows both its errors
            // and any devices it listed.
            SendErrorsToLog(errors);
            SendWarningsToLog(warnings);
        }

        /// <summary>
        /// Runs when the worker ends, whether DoWork returned early, finished or threw.
        /// </summary>
        private void OnBwImportFileCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsWorking = false;
            ShowWorkerError(e);
        }

        /// <summary>
        /// Does nothing when DoWork ended normally. On an exception it logs the message, replaces
        /// the result text and swaps the processing message for the close button. Both workers
        /// share this handler.
        /// </summary>
        private void ShowWorkerError(RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null) { return; }
            _logger.AddError(e.Error.Message, new[] { "Model", "ImportModuleLoRaSignal" });
            ResultProcessCommand = Keys.Windows.ImportModuleLoRa.Errors.SomeErrorHasOccurred;
            VisibilityProcessConfirm = Visibility.Collapsed;
            VisibilityCloseCommand = Visibility.Visible;
        }
        #endregion ProcessImportFile

        #region ProcessConfirm

        /// <summary>
        /// The region of the first new device, or of the first device to merge when there are no
        /// new ones, stands for the whole import when the network is checked. If the check fails,
        /// the worker never starts, IsWorking stays false and the tree is kept, so the user can
        /// confirm again.
        /// </summary>
        internal void ProcessConfirm()
        {
            //Valida a rede para a regiao dos intrumentos encontrados nesta importacao
            var region = _instruments.Any() ?
                _instruments.First().Region :
                _instrumentsToMerge.First().Region;
            // The result is stored in a field, but it is this local test that decides whether
            // confirmation goes on.
            _isNetworkLoraPresent = CheckNetworkLora(region);
            if (!_isNetworkLoraPresent)
            {
                return;
            }

            IsWorking = true;
            _bwConfirm.RunWorkerAsync();
        }
        
        /// <summary>
        /// Subscribes again, as the import worker does, because the manager's creation run also
        /// publishes progress.
        /// </summary>
        private void OnBwConfirmDoWork(object sender, DoWorkEventArgs e)
        {
            ResultProcessCommand = string.Empty;

            // Inscreve
            _evtService.UnSubscribe(_evtServiceProgressionEventId);
            _evtServiceProgressionEventId =
                _evtService.Subscribe(OnEventPublished, LoraProgressEvent.Name, BaseEventFilter.FilterRules.Match);

            // Keeps only the devices whose DevEUI appears in the list as a published new entry, so
            // clearing IsPublished on an entry leaves that device out. For example, three new
            // devices with one unpublished give a list of two.
            var newInstruments = _instruments.Where(instrument => 
                    InstrumentsObservableCollection.Any(i => i.IsPublished && i.IsNode && i.IsNew && i.DevEUI.Equals(instrument.DevEUI))).ToList();
            // Applies the same filter to merge devices, but matches entries whose IsNew is false,
            // so each DevEUI is sent in the list of its own group.
            var instrumentsToMerge = _instrumentsToMerge.Where(instrument =>
                    InstrumentsObservableCollection.Any(i => i.IsPublished && i.IsNode && !i.IsNew && i.DevEUI.Equals(instrument.DevEUI))).ToList();
            
            var resultResponse = ImportModuleSignalManager.ProcessCreateLoraModules(newInstruments, instrumentsToMerge);

            // Verifica erros
            var errors = resultResponse.Errors;
            var warnings = resultResponse.Warnings;

            // IsConfirmOk is true only when the creation response holds no errors. Warnings do not
            // affect it.
            IsConfirmOk = !errors.Any();

            // Mostra resultado se existe algum erro
            if (!IsConfirmOk)
            {
                ResultProcessCommand = Keys.Windows.ImportModuleLoRa.Errors.SomeErrorHasOccurred;
            }
            else
            {
                ResultProcessCommand = Keys.Windows.ImportModuleLoRa.Window.CompletedWithoutErrors;
            }

            // Unlike the import phase, the confirm phase always ends with the close button
            // visible.
            VisibilityProcessConfirm = Visibility.Collapsed;
            VisibilityCloseCommand = Visibility.Visible;

            SendErrorsToLog(errors);
            SendWarningsToLog(warnings);
        }
        
        /// <summary>
        /// Clears the tree after confirmation whatever the outcome, so the list is empty once the
        /// close button is offered. A worker exception is reported first through ShowWorkerError.
        /// </summary>
        private void OnBwConfirmRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsWorking = false;
            ShowWorkerError(e);
            InstrumentsObservableCollection.Clear();
        }

        /// <summary>
        /// Returns true when the network named "NetworkLoRa" exists, implements INetworkLora and
        /// has at least one sub-master for the region. Otherwise it asks the user whether to add
        /// one; on yes, a wizard adds a sub-master for North America or Other, and the method
        /// returns true only if a sub-master came back. Any other outcome logs a warning and
        /// returns false.
        /// </summary>
        private static bool CheckNetworkLora(RegionEnum region)
        {
            //Verifica se a rede Lora esta configurada
            var network = NetworkRepository.GetNetwork("NetworkLoRa");
            bool isConfigured = false;
            bool networkIsValid = (network != null);
            bool networkLoRaIsValid = false;
            if (networkIsValid)
            {
                INetworkLora networkLora = network as INetworkLora;
                // A network of another type counts as absent, just like a missing one.
                networkLoRaIsValid = (networkLora != null) && networkLora.GetSubMasters(region)
                    .Any();
            }

            if (!networkLoRaIsValid)
            {
                var resp =
                    ConfigurationModel.Dialog.ShowDialogWarning(
                        Keys.Windows.ImportModuleLoRa.Ask.LoRaNetworkNotConfigured,
                        DialogChoices.YesNo);
                // HasValue covers a dialog closed without a choice, which counts as no.
                if (resp.HasValue && resp.Value)
                {
                    IModuleSubMasterLoRa subMaster = null;

                    // Only these two regions have a wizard. For any other region value subMaster
                    // stays null, and the result is false.
                    switch (region)
                    {
                        case RegionEnum.NorthAmerica:
                            // The new sub-master is placed at the location last selected in the
                            // shared context.
                            subMaster = WizardHelper.AddModuleSubMasterGeneratorLoRaNorthAmerica(Context.LastSelectedLocation);
                            break;
                        case RegionEnum.Other:
                            subMaster = WizardHelper.AddModuleSubMasterGeneratorLoRa(Context.LastSelectedLocation);
                            break;
                    }
                    
                    isConfigured = subMaster != null;
                }
            }
            else
            {
                isConfigured = true;
            }

            if (!isConfigured)
            {
                _logger.AddWarn(Keys.Windows.ImportModuleLoRa.Warnings.LoRaNetworkNotConfigured, new[] { "Model", "ImportModuleLoRaSignal" });
            }

            return isConfigured;
        }

        #endregion ProcessConfirm

        #region ProcessCancel
 

        /// <summary>
        /// Only raises IsDone. It starts no cleanup and does not stop a worker that is running.
        /// </summary>
        internal void ProcessCancel()
        {
            IsDone = true;
        }

        #endregion Processcancel

        /// <summary>
        /// Undoes what the workers and the constructor set up: the progress subscription, the
        /// loaded devices and the Info log level. Reset runs on the caller's thread.
        /// </summary>
        internal void ProcessClose()
        {
            _evtService.UnSubscribe(_evtServiceProgressionEventId);

            Reset();

            LogViewModelManager.ResetLogLevel();
        }

        #region Métodos

        /// <summary>
        /// Turns an event's position into a whole percentage. Actual 3 of Max 8 gives 37.5, which
        /// is truncated to 37 and shown as "37 %". Because Max is a double, the division is not
        /// integer division, which would give 0 whenever Actual is below Max. Zero of zero gives
        /// NaN, and then the bar is left unchanged.
        /// </summary>
        private void ReportProgress(int actualProgress, double maxProgressBar)
        {
            var percProgress = (actualProgress / maxProgressBar) * 100;
            if (double.IsNaN(percProgress))
            {
                return;
            }
            var value = (int)percProgress;
            ProgressBarValue = value;
            ProgressBarContent = $"{value} %";
        }

        /// <summary>
        /// Scans each LoRa module in the current installation for options whose DevEUI equals the
        /// given one and returns the timestamp stored there. Modules without LoRa options are
        /// skipped, and SingleOrDefault expects at most one such options object per module. When no
        /// module matches, the current local time is returned.
        /// </summary>
        private static DateTime GetCurrentTimeStamp(string devEUI)
        {
            // Get all LoRa modules
            var modules = CurrInstallation.AllModules.Where(m => m is IModuleLoRa);
            foreach (var module in modules)
            {
                var opts = OptionManager.Instance.GetByOwner(module.UId)
                    .SingleOrDefault(o => o.Identifier.SystemName == "Options.LoRaModule") as ObjectModel.OptionModels.LoRaModels.LoRaModuleOptions;

                if (opts == null)
                {
                    continue;
                }

                if (opts.DevEUI.Value.Equals(devEUI))
                {
                    return opts.Timestamp.Value;
                }
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Maps each error kind to its localized log text, passing the error's value into the
        /// message where the format uses one. Error kinds without a case here are not logged.
        /// </summary>
        private static void SendErrorsToLog(IList<System.Collections.Generic.KeyValuePair<ErrorEnum, string>> errors)
        {
            foreach (var error in errors)
            {
                switch (error.Key)
                {
                    // Falha
                    case ErrorEnum.exception:
                        _logger.AddError(error.Value, new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // File empty
                    case ErrorEnum.file_empty:
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.FileEmpty, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // File in Use
                    case ErrorEnum.file_inuse:
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.FileInUse, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // File invalid
                    case ErrorEnum.xml_invalid:
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.FileInvalid, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // Path invalid
                    case ErrorEnum.path_invalid:
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.PathInvalid, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // Module invalid
                    case ErrorEnum.moduleLora_invalid:
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.ModuleInvalid, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // Network invalid
                    case ErrorEnum.network_not_configured:
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.NetworkNotConfigured), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // Device not found
                    case ErrorEnum.moduleLora_not_found:
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.ModuleLoraNotFound, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;
                }
            }
        }

        /// <summary>
        /// Does the same for warnings. Warning kinds without a case here are not logged.
        /// </summary>
        private static void SendWarningsToLog(IList<System.Collections.Generic.KeyValuePair<WarningEnum, string>> warnings)
        {
            foreach (var warning in warnings)
            {
                switch (warning.Key)
                {
                    // Files skipped
                    case WarningEnum.skip_file:
                        _logger.AddWarn(string.Format(Keys.Windows.ImportModuleLoRa.Warnings.FileSkipped, warning.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // Instrument already present
                    case WarningEnum.instrument_alreadypresent:
                        _logger.AddWarn(string.Format(Keys.Windows.ImportModuleLoRa.Warnings.InstrumentAlreadyPresent, warning.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;

                    // Context changed
                    case WarningEnum.context_changed:
                        _logger.AddWarn(string.Format(Keys.Windows.ImportModuleLoRa.Warnings.ContextChanged, warning.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                        break;
                }
            }
        }

        #endregion


        /// <summary>
        /// Empties the tree and both device lists; it is called at the start of each import and on
        /// close. It does not touch the manager, which ProcessImportFile resets separately.
        /// </summary>
        private void Reset()
        {
            InstrumentsObservableCollection.Clear();
            _instruments.Clear();
            _instrumentsToMerge.Clear();
        }
        /// <summary>
        /// Only the LoRa manager's progress events (file import, module creation) move the progress
        /// bar.
        /// </summary>
        private void OnEventPublished(IEventArgs ea)
        {
            // Pega o modelo do evento
            var eventModel = ea.Event;

            // The type test guards the cast. Actual and Max go straight to ReportProgress, which
            // works out the percentage.
            if (eventModel is LoraProgressEvent)
            {
                var evt = eventModel as LoraProgressEvent;

                ReportProgress(evt.Actual, evt.Max);
            }
        }
    }
}
