/*
 * Drives a window that imports a LoRa device configuration file and then hands one chosen device
 * to the LoRa manager for the module given by ModuleLoRaId. Import runs on one background worker:
 * the manager parses the file, and the worker builds a flat row list. In that list each device row
 * is followed by its variable rows and by rows for module input signals the device lacks. The
 * first device row is checked, and errors and warnings go to the log. Confirm runs on a second
 * worker: it takes the single checked row, finds the device with the same DevEUI and calls the
 * manager with it. Progress events from the event service drive the progress bar, and ProcessClose
 * unsubscribes, clears the rows and restores the log level.
 */
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.Extensions;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Events;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Lora.Events;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.Commands;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa
{
   public partial class ReplaceAdapterLoRaViewModel : BaseViewModel
   {
      /// <summary>
      /// The list of instruments imported
      /// </summary>
      private IList<LoraDevice> _devices;   

      /// <summary>
      /// The dispatcher of the view model
      /// </summary>
      private System.Windows.Threading.Dispatcher _dispatcher { get; }

       #region Background Worker

      /// <summary>
      /// The background  worker of the import file action
      /// </summary>
      private readonly BackgroundWorker _bwImportFile;

      /// <summary>
      /// The background worker of the confirm the update action
      /// </summary>
      private readonly BackgroundWorker _bwConfirm;

      #endregion Background Worker

      #region ViewSources
      
      #endregion ViewSources

      #region Properties

      /// <summary>
      /// Collection with the signals to be rendered on the signal list
      /// </summary>
      public AsyncObservableCollection<RowViewModel> RowViewModelsObservableCollection
      {
         get { return rowViewModelsObservableCollection; }
         set
         {
            // Reference equality check: assigning the same instance raises no PropertyChanged.
            if (Equals(rowViewModelsObservableCollection, value))
            {
               return;
            }

            rowViewModelsObservableCollection = value;
            OnPropertyChanged(nameof(RowViewModelsObservableCollection));
         }
      }
      /// <summary>
      /// The one row collection both workers fill; the constructor wraps this instance in
      /// LoRaManagerViewSource, so assigning a new collection through the setter leaves that view
      /// showing the old one.
      /// </summary>
      private AsyncObservableCollection<RowViewModel> rowViewModelsObservableCollection;

      /// <summary>
      /// View over the row collection, created once in the constructor; it reflects adds and clears
      /// made to that collection.
      /// </summary>
      public ListCollectionView LoRaManagerViewSource
      {
         get { return loRaManagerViewSource; }
         set
         {
            if (Equals(loRaManagerViewSource, value))
            {
               return;
            }

            loRaManagerViewSource = value;
            OnPropertyChanged(nameof(LoRaManagerViewSource));
         }
      }
      private ListCollectionView loRaManagerViewSource;

      /// <summary>
      /// The signal selected in the list
      /// </summary>
      public RowViewModel SelectedRowViewModel
      {
         get { return selectedRowViewModel; }
         set
         {
            if (Equals(selectedRowViewModel, value))
            {
               return;
            }

            selectedRowViewModel = value;
            OnPropertyChanged(nameof(SelectedRowViewModel));
         }
      }
      /// <summary>
      /// Row the user selected; ProcessCheckEdit keeps it as the only row allowed to stay checked.
      /// </summary>
      private RowViewModel selectedRowViewModel;
      #endregion Properties

      /// <summary>
      /// Initializes a new instance of the <see cref="ReplaceAdapterLoRaViewModel" /> class
      /// </summary>
      public ReplaceAdapterLoRaViewModel()
      {

         // Log level is raised to Info while this window is in use; ProcessClose calls
         // ResetLogLevel to undo it.
         LogViewModelManager.SetLogLevel(NLog.LogLevel.Info);
         // Falls back to the calling thread's dispatcher when no WPF Application object exists.
         _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
         // Starts as an empty list so Reset can call Clear before any import has run.
         _devices = new List<LoraDevice>();

         // The collection must exist before the view on the next line is built over it.
         RowViewModelsObservableCollection = new AsyncObservableCollection<RowViewModel>();
         LoRaManagerViewSource = new ListCollectionView(RowViewModelsObservableCollection);

         //creating all commands
         Cancel = new CancelCommand(this);
         // Each command gets this instance so it can call back into the Process methods below.
         Confirm = new ConfirmCommand(this);
         ImportFile = new ImportFileCommand(this);

         // Import worker; when started from the UI thread, its RunWorkerCompleted handler runs
         // back on that thread while DoWork runs on a pool thread.
         _bwImportFile = new BackgroundWorker();
         _bwImportFile.DoWork += OnBwImportFileDoWork;
         _bwImportFile.WorkerReportsProgress = true;
         _bwImportFile.RunWorkerCompleted += OnBwImportFileCompleted;

         // Confirm worker, wired the same way as the import worker.
         _bwConfirm = new BackgroundWorker();
         _bwConfirm.DoWork += OnBwConfirmDoWork;
         _bwConfirm.WorkerReportsProgress = true;
         _bwConfirm.RunWorkerCompleted += OnBwConfirmRunWorkerCompleted;
      }

      public string FileName
      {
         get { return fileName; }
         set
         {
            // Static string.Equals treats two nulls as equal, so a null-to-null assignment raises
            // nothing.
            if (string.Equals(fileName, value))
            {
               return;
            }

            fileName = value;
            OnPropertyChanged(nameof(FileName));
         }
      }
      private string fileName;

      /// <summary>
      /// Gets or sets a value indicating whether this instance is working
      /// </summary>
      public bool IsWorking
      {
         get { return _isWorking; }
         set
         {
            if (_isWorking == value)
            {
               return;
            }

            // IsNotWorking is computed from this field, so both names are notified on every
            // change.
            _isWorking = value;
            OnPropertyChanged(nameof(IsNotWorking));
            OnPropertyChanged(nameof(IsWorking));
         }
      }
      private bool _isWorking;

      /// <summary>
      /// Gets a value indicating whether this instance is not working
      /// </summary>
      public bool IsNotWorking => !IsWorking;

      /// <summary>
      /// Gets or sets a value indicating whether the process is done
      /// </summary>
      public bool IsDone
      {
         // Set to true only by ProcessCancel in this class.
         get { return isDone; }
         set
         {
            if (isDone == value)
            {
               return;
            }

            isDone = value;
            OnPropertyChanged(nameof(IsDone));
         }
      }
      private bool isDone;

      /// <summary>
      /// Gets or sets a value indicating whether this instance can confirm
      /// </summary>
      public bool CanConfirm
      {
         // Set by the import worker: true only when the parsed file produced no errors; warnings
         // do not block it.
         get { return canConfirm; }
         set
         {
            if (canConfirm == value)
            {
               return;
            }

            canConfirm = value;
            OnPropertyChanged(nameof(CanConfirm));
         }
      }
      private bool canConfirm;

      /// <summary>
      /// Gets or sets a value indicating whether the  confirm is ok
      /// </summary>
      public bool IsConfirmOk
      {
         // Outcome of the last confirm: true when the manager returned no errors.
         get { return isConfirmOk; }
         set
         {
            if (isConfirmOk == value)
            {
               return;
            }

            isConfirmOk = value;
            OnPropertyChanged(nameof(IsConfirmOk));
         }
      }
      private bool isConfirmOk;
      #region Logm

      /// <summary>
      /// Gets or sets the result process command
      /// </summary>
      public string ResultProcessCommand
      {
         // Summary text for the user; each worker clears it first, then import sets an instrument
         // count and confirm sets a success or error message.
         get { return resultProcessCommand; }
         set
         {
            if (string.Equals(resultProcessCommand, value))
            {
               return;
            }

            resultProcessCommand = value;
            OnPropertyChanged(nameof(ResultProcessCommand));
         }
      }
      private string resultProcessCommand;

      /// <summary>
      /// Gets or sets the visibility process confirm
      /// </summary>
      public Visibility VisibilityProcessConfirm
      {
         // Visible from the start of an import; confirm collapses it and shows the close command
         // instead, even when no row was checked.
         get { return visibilityProcessConfirm; }
         set
         {
            if (visibilityProcessConfirm == value)
            {
               return;
            }

            visibilityProcessConfirm = value;
            OnPropertyChanged(nameof(VisibilityProcessConfirm));
         }
      }
      private Visibility visibilityProcessConfirm;

      /// <summary>
      /// Gets or sets the visibility of the close command
      /// </summary>
      public Visibility VisibilityCloseCommand
      {
         get { return visibilityCloseCommand; }
         set
         {
            if (visibilityCloseCommand == value)
            {
               return;
            }

            visibilityCloseCommand = value;
            OnPropertyChanged(nameof(VisibilityCloseCommand));
         }
      }
      private Visibility visibilityCloseCommand;

      #endregion Logm

      #region Log

      /// <summary>
      /// The objecto for the log control
      /// </summary>
      public LogControl.UcReplaceAdapterLoRaLogViewModel LogViewModel
      {
         get{return logViewModel;}
         set
         {
            if (Equals(logViewModel, value))
            {
               return;
            }

            logViewModel = value;
            OnPropertyChanged(nameof(LogViewModel));
         }
      }
      private LogControl.UcReplaceAdapterLoRaLogViewModel logViewModel;    
      #endregion Log

      #region ProgressBar

      /// <summary>
      /// Gets or sets the progress bar value
      /// </summary>
      /// <value>
      /// The progress bar value
      /// </value>
      public int ProgressBarValue
      {
         // Only ReportProgress writes this, as a whole percentage truncated toward zero.
         get { return progressBarValue; }
         private set
         {
            if (progressBarValue == value)
            {
               return;
            }

            progressBarValue = value;
            OnPropertyChanged(nameof(ProgressBarValue));
         }
      }
      private int progressBarValue;

      /// <summary>
      /// Gets or sets the progress bar content
      /// </summary>
      /// <value>
      /// The progress bar content
      /// </value>
      public string ProgressBarContent
      {
         // Text shown on the bar, built from the same percentage plus a percent sign.
         get { return progressBarContent; }
         private set
         {
            if (string.Equals(progressBarContent, value))
            {
               return;
            }

            progressBarContent = value;
            OnPropertyChanged(nameof(ProgressBarContent));
         }
      }
      private string progressBarContent;
      #endregion ProgressBar

      #region ComandsProperties
      /// <summary>
      /// Gets or sets the cancel command
      /// </summary>
      public CancelCommand Cancel
      {
         // Command objects are created once in the constructor and bound by the view.
         get { return cancel; }
         set
         {
            if (Equals(cancel, value))
            {
               return;
            }

            cancel = value;
            OnPropertyChanged(nameof(Cancel));
         }
      }

      private CancelCommand cancel;

      /// <summary>
      /// Gets or sets the confirm command
      /// </summary>
      /// <value>
      /// The confirm command
      /// </value>
      public ConfirmCommand Confirm
      {
         get { return confirm; }
         set
         {
            if (Equals(confirm, value))
            {
               return;
            }

            confirm = value;
            OnPropertyChanged(nameof(Confirm));
         }
      }
      private ConfirmCommand confirm;

      /// <summary>
      /// Gets or sets the import file command
      /// </summary>
      public ImportFileCommand ImportFile
      {
         get { return importFile; }
         set
         {
            if (Equals(importFile, value))
            {
               return;
            }

            importFile = value;
            OnPropertyChanged(nameof(ImportFile));
         }
      }
      private ImportFileCommand importFile;
      #endregion ComandsProperties
      #region Methods

      #region Commands Methods

      /// <summary>
      /// Process the import file command
      /// </summary>
      /// <param name="fileName">Full name of the file.</param>
      internal void ProcessImportFile(string fileName)
      {
            // The shared LoraManager singleton is reset on the calling thread before the worker
            // imports through it.
            LoRaManager.Reset();
            IsWorking = true;
            // The file name travels as the worker argument and is read back from e.Argument;
            // BackgroundWorker throws InvalidOperationException if this worker is still busy.
            _bwImportFile.RunWorkerAsync(fileName);
        }

      /// <summary>
      /// Processes the confirm.
      /// </summary>
      internal void ProcessConfirm()
      {
         // Same pattern as import, with no argument; the worker reads the checked row from the
         // collection.
         IsWorking = true;
         _bwConfirm.RunWorkerAsync();
      }

      /// <summary>
      /// Processes the cancel.
      /// </summary>
      internal void ProcessCancel()
      {
         IsDone = true;
      }

      internal void ProcessCheckEdit()
      {
         // Unchecks every row whose Idx differs from the selected row's, keeping at most one
         // checked, which the confirm worker's SingleOrDefault needs; SelectedRowViewModel must
         // not be null here. Idx values are unique because the import numbers rows sequentially.
         foreach (var r in RowViewModelsObservableCollection.Where(r => !r.Idx.Equals(SelectedRowViewModel.Idx)))
         {
            r.IsChecked = false;
         }
      }

      /// <summary>
      /// Processes the close.
      /// </summary>
      internal void ProcessClose()
      {
         // Uses the id stored by the most recent worker subscription, since each worker run
         // overwrites that field.
         _evtService.UnSubscribe(_evtServiceProgressionEventId);                    

         // Clears rows and devices, then restores the log level raised in the constructor.
         Reset();
         LogViewModelManager.ResetLogLevel();
      }

      #endregion Commands Methods

      #endregion Methods

      #region Background Workers Event Handler
      /// <summary>
      /// Handles the RunWorkerCompleted event of the OnBwImportFile control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
      private void OnBwImportFileCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         // Only the busy flag is cleared; the imported rows stay so the user can choose a device
         // before confirming.
         IsWorking = false;
      }

      /// <summary>
      /// Handles the DoWork event of the OnBwImportFile control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
      private void OnBwImportFileDoWork(object sender, DoWorkEventArgs e)
      {
         //reset control values
         Reset();
         // Reset runs here on the worker thread, so the previous rows and devices are cleared
         // before each import.
         ResultProcessCommand = string.Empty;

            var fileToProcess = (string)e.Argument;
            // During an import the confirm area is shown and the close command hidden; confirm
            // later swaps them.
            VisibilityProcessConfirm = Visibility.Visible;
            VisibilityCloseCommand = Visibility.Collapsed;

            // Subscribed before the import so progress published by the manager reaches
            // ReportProgress through OnEventPublished.
            _evtServiceProgressionEventId = _evtService.Subscribe(OnEventPublished, LoraProgressEvent.Name);

            FileName = fileToProcess;

            // A missing name or a file that does not exist ends the worker with an empty row list
            // and an empty result text.
            if (string.IsNullOrEmpty(FileName))
            {
                return;
            }

            if (!System.IO.File.Exists(FileName))
            {
                return;
            }

            // The manager parses the file and returns instruments, instruments to merge, errors
            // and warnings.
            var config = LoRaManager.ProcessImportUcsConfiguration(fileToProcess);

            var errors = config.Errors;
            var warnings = config.Warnings;          

            // Any error blocks confirmation; warnings alone do not.
            CanConfirm = !errors.Any();

            // Kept so the confirm worker can map the checked row back to its device by DevEUI.
            _devices = config.Instruments;

            // The count covers both instrument lists, but rows are built only from Instruments:
            // for example 3 instruments and 2 to merge report 5 while showing 3 device rows.
            ResultProcessCommand = string.Format(Keys.Windows.ImportModuleLoRa.Window.ResultImportConfiguration,
               config.Instruments.Count + config.InstrumentsToMerge.Count);

            foreach (var d in _devices)
            {
                // One info log entry per imported instrument, tagged with the same categories the
                // error and warning logs use.
                _logger.AddInfo(string.Format(Keys.Windows.ImportModuleLoRa.Info.InstrumentImported, d.Name), new[] { "Model", "ImportModuleLoRaSignal" });
            }

            // One counter numbers every row in order: a device with two variables and one missing
            // signal takes 1, then 2 and 3, then 4, and the next device starts at 5.
            int idx = 1;
            foreach (var device in _devices)
            {
                var rvm = new RowViewModel(this);

                // Device rows are roots, expanded, and are the only rows given a DevEUI, which
                // confirm uses to look up the device.
                rvm.Idx = idx++;
                rvm.IsRoot = true;
                rvm.IsNodeExpanded = true;
                rvm.DevEUI = device.DevEUI;
                rvm.Name = device.Name;

                foreach (var p in device.Variables)
                {
                    var rvmChild = new RowViewModel(this);
                    rvmChild.Idx = idx++;
                    rvmChild.IsRoot = false;
                    rvmChild.Root = rvm;

                    rvmChild.Name = p.Name;
                    rvmChild.Label = p.Label;
                    // A variable counts as added when the module has no input signal with that
                    // name; added rows also get the Added status text.
                    rvmChild.IsAdded = GetIfAddedVariable(p.Name);
                    if (rvmChild.IsAdded)
                    {
                        rvmChild.Status = Keys.Windows.ImportModuleLoRa.Info.Added;
                    }

                    rvm.Variables.Add(rvmChild);
                }
                // the variable was deleted
                foreach (var s in _moduleLoRa.ProvidedSignals[SignalDirections.Input])
                {
                    // Each module input signal with no same-named variable on this device becomes
                    // a deleted row under it; this needs _moduleLoRa, set by assigning
                    // ModuleLoRaId.
                    var opts = s.GetLoRaOptions();

                    // Matching is by exact, case-sensitive name against the signal's LoRa option
                    // name.
                    if (device.Variables.Any(v => v.Name.Equals(opts.Name.Value)))
                    {
                        continue;
                    }

                    var rvmDeleted = new RowViewModel(this);
                    rvmDeleted.Idx = idx++;
                    rvmDeleted.IsRoot = false;
                    rvmDeleted.Root = rvm;
                    rvmDeleted.Name = opts.Name.Value;
                    rvmDeleted.Label = opts.Label.Value;
                    rvmDeleted.IsDeleted = true;
                    rvmDeleted.Status = Keys.Windows.ImportModuleLoRa.Info.Deleted;

                    rvm.Variables.Add(rvmDeleted);
                }

                // The root row goes in first and its children right after, so the flat list keeps
                // tree order.
                RowViewModelsObservableCollection.Add(rvm);
                RowViewModelsObservableCollection.AddRange(rvm.Variables);
            }

            // Idx 1 is always the first device row, which is checked by default so confirm has a
            // target; with no devices the lookup returns null and nothing is checked.
            var rowDevice = RowViewModelsObservableCollection.SingleOrDefault(r => r.Idx == 1);
            if (rowDevice != null)
            {
                rowDevice.IsChecked = true;
            }
            // Errors and warnings are logged after the rows are built, whether or not any exist.
            SendErrorsToLog(errors);
            SendWarningsToLog(warnings);
        }
      /// <summary>
      /// Handles the RunWorkerCompleted event of the OnBwConfirm control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
      private void OnBwConfirmRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         // Rows are cleared after every confirm, so a new import is needed before confirming
         // again.
         IsWorking = false;

         RowViewModelsObservableCollection.Clear();
      }

        private void OnBwConfirmDoWork(object sender, DoWorkEventArgs e)
        {
            ResultProcessCommand = string.Empty;

            // Subscribes again for the confirm's progress events and stores the new id over the
            // import's.
            _evtServiceProgressionEventId = _evtService.Subscribe(OnEventPublished, LoraProgressEvent.Name);

            // SingleOrDefault throws if more than one row is checked; ProcessCheckEdit is what
            // keeps at most one checked.
            var rowDevice = RowViewModelsObservableCollection.SingleOrDefault(r => r.IsChecked);

            // With no checked row, the close command is shown and the worker ends without calling
            // the manager, leaving the result text empty.
            if (rowDevice == null)
            {
                VisibilityProcessConfirm = Visibility.Collapsed;
                VisibilityCloseCommand = Visibility.Visible;
                return;
            }

            // The device is found by comparing the checked row's DevEUI with each imported
            // device's DevEUI.
            var device = _devices.SingleOrDefault(d => d.DevEUI.Equals(rowDevice.DevEUI));

            // The module id and the chosen device go to the manager, which returns errors and
            // warnings for the operation.
            var replaceAdapterLoraResponse = LoRaManager.ProcessReplaceAdapterLoRa(this.ModuleLoRaId, device);

            var errors = replaceAdapterLoraResponse.Errors;
            var warnings = replaceAdapterLoraResponse.Warnings;

            IsConfirmOk = !errors.Any();

            // The result text becomes an error or a success message depending on IsConfirmOk.
            if (!IsConfirmOk)
            {
                ResultProcessCommand = Keys.Windows.ImportModuleLoRa.Errors.SomeErrorHasOccurred;
            }
            else
            {
                ResultProcessCommand = Keys.Windows.ImportModuleLoRa.Window.CompletedWithoutErrors;
            }

            // After a confirm attempt, the confirm area is hidden and only closing remains.
            VisibilityProcessConfirm = Visibility.Collapsed;
            VisibilityCloseCommand = Visibility.Visible;

            // Confirm errors and warnings are logged through the same mappings used for the
            // import.
            SendErrorsToLog(errors);
            SendWarningsToLog(warnings);
        }
      #endregion Background Workers Event Handler

        /// <summary>
        /// The LoRa module.
        /// </summary>
        private IModuleLoRa _moduleLoRa;

        /// <summary>
        /// Gets or sets the module lo ra identifier.
        /// </summary>
        /// <value>
        /// The module lo ra identifier.
        /// </value>
        public int ModuleLoRaId
        {
            get { return _moduleLoRaId; }
            set
            {
                if (_moduleLoRaId != value)
                {
                    _moduleLoRaId = value;
                    OnPropertyChanged(nameof(ModuleLoRaId));

                    // The module is loaded again only when the id actually changes; assigning the
                    // same id keeps the cached module.
                    _moduleLoRa = LoRaHelper.GetModuleLoRa(ModuleLoRaId);
                }
            }
        }
        private int _moduleLoRaId;


      #region Private Methods

      /// <summary>
      /// Gets the if added variable.
      /// </summary>
      /// <param name="variableName">Name of the variable.</param>
      /// <returns></returns>
      private bool GetIfAddedVariable(string variableName)
      {
         // True when no input signal of the module has this name: for module inputs T and H, a
         // device variable P gives true and T gives false.
         return !_moduleLoRa.ProvidedSignals[SignalDirections.Input].Any(
            s => s.GetLoRaOptions().Name.Value.Equals(variableName));
      }

      /// <summary>
      /// Report the progress of the process
      /// </summary>
      /// <param name="actualProgress">The actual progress.</param>
      /// <param name="maxProgressBar">The maximum progress bar.</param>
      private void ReportProgress(int actualProgress, double maxProgressBar)
      {
         // Percentage as a double: actual 3 of max 12 gives 25, and 7 of 9 gives 77.7, which the
         // cast below truncates to 77.
         var result = (actualProgress / (double)maxProgressBar) * 100;

         // 0 of 0 gives NaN, and such an event is ignored so the bar keeps its last value.
         if (double.IsNaN(result))
         {
            return;
         }

         var progress = (int)result;

         ProgressBarValue = progress;
         //The string format here is ok, because is used as part of the ProgressBar
         ProgressBarContent = progress + @" %";
      }


      /// <summary>
      /// Sends the errors to log.
      /// </summary>
      /// <param name="errors">The errors.</param>
      private static void SendErrorsToLog(IList<KeyValuePair<ErrorEnum, string>> errors)
      {
         // Maps each error kind to its localized message and logs it; kinds without a case here
         // are not logged.
         foreach (var error in errors)
         {
            switch (error.Key)
            {
               case ErrorEnum.exception:
                  _logger.AddError(error.Value, new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case ErrorEnum.file_empty:
                  _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.FileEmpty, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case ErrorEnum.file_inuse:
                  _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.FileInUse, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case ErrorEnum.xml_invalid:
                  _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.FileInvalid, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case ErrorEnum.path_invalid:
                  _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.PathInvalid, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case ErrorEnum.moduleLora_invalid:
                  _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.ModuleInvalid, error.Value), new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case ErrorEnum.network_not_configured:
                  // This message takes no argument, so the error's Value is not included.
                  _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.NetworkNotConfigured), new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case ErrorEnum.moduleLora_not_found:
                  _logger.AddError(string.Format(Keys.Windows.ImportModuleLoRa.Errors.ModuleLoraNotFound, error.Value),
                     new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
            }
         }
      }

      /// <summary>
      /// Sends the warnings to log.
      /// </summary>
      /// <param name="warnings">The warnings.</param>
      private static void SendWarningsToLog(IList<KeyValuePair<WarningEnum, string>> warnings)
      {
         // Same mapping for warnings, logged at warning level; kinds without a case are not
         // logged.
         foreach (var error in warnings)
         {
            switch (error.Key)
            {
               case WarningEnum.skip_file:
                  _logger.AddWarn(string.Format(Keys.Windows.ImportModuleLoRa.Warnings.FileSkipped, error.Value),
                     new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case WarningEnum.instrument_alreadypresent:
                  _logger.AddWarn(string.Format(Keys.Windows.ImportModuleLoRa.Warnings.InstrumentAlreadyPresent, error.Value),
                     new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
               case WarningEnum.context_changed:
                  _logger.AddWarn(string.Format(Keys.Windows.ImportModuleLoRa.Warnings.ContextChanged, error.Value),
                     new[] { "Model", "ImportModuleLoRaSignal" });
                  break;
            }
         }
      }

      /// <summary>
      /// Resets this instance.
      /// </summary>
      private void Reset()
      {
         // Clears both the rows shown in the grid and the devices kept for confirm, so the two
         // stay in step.
         RowViewModelsObservableCollection.Clear();
         _devices.Clear();
      }

      #endregion Private Methods
      #region Events

      /// <summary>
      /// Called by the event service for subscribed events; only LoraProgressEvent is handled
      /// through the type pattern and anything else is ignored.
      /// </summary>
      private void OnEventPublished(IEventArgs ea)
      {
         switch (ea.Event)
         {
            case LoraProgressEvent progressionEvent:
               ReportProgress(progressionEvent.Actual, progressionEvent.Max);
               break;
         }
      }
      #endregion Events

      /// <summary>
      /// Static so the static log helpers above can use it; entries are written under this class's
      /// name.
      /// </summary>
      private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
   }
}
