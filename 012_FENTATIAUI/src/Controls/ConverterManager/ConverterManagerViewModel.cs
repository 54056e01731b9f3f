/*
 * Backs the converter manager control. It holds an observable list of converter row view models
 * and a ListCollectionView over it, along with the five commands, the filter inputs, the status
 * label visibilities and the progress bar state. Outside design mode the constructor sets
 * IsWorking and starts a separate thread. That thread asks the converter manager singleton for the
 * converter list, fills the rows through FillConverter while reporting progress, and then clears
 * IsWorking. The commands receive this instance and subscribe to its list and PropertyChanged,
 * deciding availability from IsWorking and IsCanAddOrConfirmOrCancel. Filter checkboxes apply at
 * once, while text edits are applied on a 150 ms timer tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Management.Modbus.Converter;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ConverterManager.Commands;
using FENTATIA.UI.Extensions;
using AsyncObservableCollection = FENTATIA.UI.Common.AsyncObservableCollection<FENTATIA.UI.Controls.ConverterManager.ConverterViewModel>;

namespace FENTATIA.UI.Controls.ConverterManager
{
    public class ConverterManagerViewModel : BaseViewModel
    {
        private Localization _Locals;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        private AsyncObservableCollection _converterList;
        private ListCollectionView _converterManagerViewSource;
        private SaveCommand _saveCommand;
        private AddCommand _addCommand;
        private DeleteCommand _deleteCommand;
        private CancelCommand _cancelCommand;
        private ApplyFiltersCommand _applyFiltersCommand;
        /// <summary>
        /// _inputDelayTimer postpones text filtering to its tick; TimerLabelCheck hides the OK and
        /// error labels 10 seconds after it is started and is internal, so code in this assembly
        /// can start it.
        /// </summary>
        private readonly DispatcherTimer _inputDelayTimer;
        internal readonly DispatcherTimer TimerLabelCheck;
        private ConverterViewModel _selectedConverter;
        private bool _isDone;
        private bool _isWorking;
        private Visibility _lblError;
        private Visibility _lblOk;
        private bool _filterConverterErrors;
        private bool _filterConverterEnable;
        private string _filterConverterText;
        private string _progressBarContent;
        private int _progressBarValue;
        private Visibility _progressBarVisibility;

        public Localization Locals
        {
            get { return _Locals; }
            set
            {
                if (Equals(_Locals, value))
                {
                    return;
                }

                _Locals = value;
                OnPropertyChanged(nameof(Locals));
            }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;


        /// <summary>
        /// Replacing the list also raises IsCanAddOrConfirmOrCancel, because that getter is
        /// computed from the list.
        /// </summary>
        public AsyncObservableCollection ConverterList
        {
            get { return _converterList; }
            set
            {
                if (Equals(_converterList, value))
                {
                    return;
                }

                _converterList = value;
                OnPropertyChanged(nameof(IsCanAddOrConfirmOrCancel));
                OnPropertyChanged(nameof(ConverterList));
            }
        }

        public ListCollectionView ConverterManagerViewSource
        {
            get { return _converterManagerViewSource; }
            set
            {
                if (Equals(_converterManagerViewSource, value))
                {
                    return;
                }

                _converterManagerViewSource = value;
                OnPropertyChanged(nameof(ConverterManagerViewSource));
            }
        }


        #region Commands
        /// <summary>
        /// Each command property is set once in the constructor; Equals here compares command
        /// instances by reference.
        /// </summary>
        public SaveCommand Save
        {
            get { return _saveCommand; }
            set
            {
                if (Equals(_saveCommand, value))
                {
                    return;
                }

                _saveCommand = value;
                OnPropertyChanged(nameof(Save));
            }
        }

        public AddCommand Add
        {
            get { return _addCommand; }
            set
            {
                if (Equals(_addCommand, value))
                {
                    return;
                }

                _addCommand = value;
                OnPropertyChanged(nameof(Add));
            }
        }

        public DeleteCommand Delete
        {
            get { return _deleteCommand; }
            set
            {
                if (Equals(_deleteCommand, value))
                {
                    return;
                }

                _deleteCommand = value;
                OnPropertyChanged(nameof(Delete));
            }
        }

        public CancelCommand Cancel
        {
            get { return _cancelCommand; }
            set
            {
                if (Equals(_cancelCommand, value))
                {
                    return;
                }

                _cancelCommand = value;
                OnPropertyChanged(nameof(Cancel));
            }
        }

        public ApplyFiltersCommand ApplyFilters
        {
            get { return _applyFiltersCommand; }
            set
            {
                if (Equals(_applyFiltersCommand, value))
                {
                    return;
                }

                _applyFiltersCommand = value;
                OnPropertyChanged(nameof(ApplyFilters));
            }
        }

        #endregion

        #region ViewModel Gestionali
        public ConverterViewModel SelectedConverter
        {
            get { return _selectedConverter; }
            set
            {
                if (_selectedConverter != value)
                {
                    _selectedConverter = value;
                    OnPropertyChanged(nameof(SelectedConverter));
                }
            }
        }

        #endregion

        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone != value)
                {
                    _isDone = value; OnPropertyChanged(nameof(IsDone));
                }
            }
        }

        /// <summary>
        /// Computed on every read rather than stored: false as soon as any row has a null or empty
        /// description or IP address, and true for an empty list.
        /// </summary>
        public bool IsCanAddOrConfirmOrCancel
        {
            get
            {
                var anyIncomplete = ConverterList.Any(c => string.IsNullOrEmpty(c.Description) || string.IsNullOrEmpty(c.IpAddress));
                return !anyIncomplete;
            }
        }
        /// <summary>
        /// Raises IsNotWorking alongside so bindings to the negated flag update too; the commands
        /// watch the IsWorking notification to refresh CanExecute.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged(nameof(IsWorking));
                    OnPropertyChanged(nameof(IsNotWorking));
                }
            }
        }

        public bool IsNotWorking
        {
            get { return !_isWorking; }
        }

        public Visibility LblError
        {
            get { return _lblError; }
            set
            {
                if (_lblError != value)
                {
                    _lblError = value; 
                    OnPropertyChanged(nameof(LblError));
                }
            }
        }
        public Visibility LblOk
        {
            get { return _lblOk; }
            set
            {
                if (_lblOk != value)
                {
                    _lblOk = value;
                    OnPropertyChanged(nameof(LblOk));
                }
            }
        }

        #region Filters

        /// <summary>
        /// The checkbox filters reapply at once through RaiseApplyFiltersCommand, which does
        /// nothing when the list is empty or work is in progress.
        /// </summary>
        public bool FilterConverterErrors
        {
            get { return _filterConverterErrors; }
            set
            {
                if (_filterConverterErrors != value)
                {
                    _filterConverterErrors = value;
                    OnPropertyChanged(nameof(FilterConverterErrors));

                    RaiseApplyFiltersCommand();
                }
            }
        }
        public bool FilterConverterEnable
        {
            get { return _filterConverterEnable; }
            set
            {
                if (_filterConverterEnable != value)
                {
                    _filterConverterEnable = value;
                    OnPropertyChanged(nameof(FilterConverterEnable));

                    RaiseApplyFiltersCommand();
                }
            }
        }
        /// <summary>
        /// Text edits don't filter immediately: the setter starts the 150 ms timer and
        /// OnInputDelayTimerTick applies the filter when it fires.
        /// </summary>
        public string FilterConverterText
        {
            get { return _filterConverterText; }
            set
            {
                if (_filterConverterText != value)
                {
                    _filterConverterText = value;
                    OnPropertyChanged(nameof(FilterConverterText));

                    _inputDelayTimer.Start();
                }
            }
        }

        #endregion

        #region ProgressData
        public string ProgressBarContent
        {
            get { return _progressBarContent; }
            set
            {
                if (_progressBarContent != value)
                {
                    _progressBarContent = value;
                    OnPropertyChanged(nameof(ProgressBarContent));
                }
            }
        }
        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set
            {
                if (_progressBarValue != value)
                {
                    _progressBarValue = value;
                    OnPropertyChanged(nameof(ProgressBarValue));
                }
            }
        }
        public Visibility ProgressBarVisibility
        {
            get { return _progressBarVisibility; }
            set
            {
                if (_progressBarVisibility != value)
                {
                    _progressBarVisibility = value;
                    OnPropertyChanged(nameof(ProgressBarVisibility));
                }
            }
        }
        #endregion

        #region Constructors

        public ConverterManagerViewModel()
        {
            // The dispatcher is captured first because UpdateProgressBarValues marshals its work
            // through it.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            IsDone = false;
            IsWorking = false;
            LblError = Visibility.Collapsed;
            LblOk = Visibility.Collapsed;

            // 150 ms delay for the text filter; the timer is created here without being started.
            _inputDelayTimer = new DispatcherTimer();
            _inputDelayTimer.Tick += OnInputDelayTimerTick;
            _inputDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 150);

            // Ten-second timer for hiding the status labels, also not started here.
            TimerLabelCheck = new DispatcherTimer();
            TimerLabelCheck.Tick += OnTimerLabelCheckTick;
            TimerLabelCheck.Interval = new TimeSpan(0, 0, 0, 10, 0);

            Locals = new Localization();
            InitLocalization(Locals);

            _converterList = new AsyncObservableCollection();
            // The view wraps the same list instance, so rows that FillConverter adds later appear
            // in it.
            ConverterManagerViewSource = new ListCollectionView(_converterList);
            ResetConverterViewModelList();

            // The designer path only raises Locals. At runtime IsWorking is set before the thread
            // starts, so the commands report unavailable until loading finishes.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                DesignTimeSetupData();
            }
            else
            {
                IsWorking = true;
                // The load runs on its own thread, so the constructor returns without waiting for
                // the converter list.
                var gcmThread = new Thread(RuntimeSetupData);
                gcmThread.Start();
            }

            // Commands are constructed last, and each one subscribes to ConverterList and
            // PropertyChanged of this instance.
            Save = new SaveCommand(this);
            Cancel = new CancelCommand(this);
            Add = new AddCommand(this);
            Delete = new DeleteCommand(this);
            ApplyFilters = new ApplyFiltersCommand(this);
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Fills the label bag once at construction. Most entries go through Localize(), but the
        /// save, cancel and name labels take the key values as they are, and the timeout header
        /// gets " (ms)" appended.
        /// </summary>
        private static void InitLocalization(Localization locals)
        {
            locals.WindowTitle = UILabels.ConverterManager.Localize();

            locals.CmdAddLabel = UILabels.Add.Localize();
            locals.CmdDeleteLabel = UILabels.Delete.Localize();
            locals.CmdSaveLabel = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            locals.CmdCancelLabel = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;

            locals.Loading = UILabels.Loading.Localize();
            locals.LblOk = UILabels.Ok.Localize();
            locals.LblError = UILabels.Error.Localize();
            locals.HasError = UILabels.HasError.Localize();
            locals.IsEnabled = UILabels.IsEnabled.Localize();
            locals.FilterOptions = UILabels.FilterOptions.Localize();

            locals.ColProtocol = UILabels.Protocol.Localize();
            locals.ColName = FENTATIA.Localization.Keys.Application.CommonEntries.Name;
            locals.ColIpAddress = UILabels.IPAddress.Localize();
            locals.ColPort = UILabels.IpPort.Localize();
            locals.ColTimeout = UILabels.Timeout.Localize() + " (ms)";
            locals.ColNotes = UILabels.Notes.Localize();
        }

        /// <summary>
        /// Stopping on the first tick makes the timer one-shot: the labels are hidden once, 10
        /// seconds after the timer was started.
        /// </summary>
        private void OnTimerLabelCheckTick(object sender, EventArgs e)
        {
            TimerLabelCheck.Stop();
            LblError = Visibility.Collapsed;
            LblOk = Visibility.Collapsed;
        }

        /// <summary>
        /// Stops the timer so the filter runs once per tick, re-raises FilterConverterText, then
        /// applies the filters if the command allows it.
        /// </summary>
        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            _inputDelayTimer.Stop();

            OnPropertyChanged(nameof(FilterConverterText));

            RaiseApplyFiltersCommand();
        }

        private void DesignTimeSetupData()
        {
            OnPropertyChanged(nameof(Locals));
        }

        /// <summary>
        /// Runs on the loader thread. A response of any other type leaves the list empty, and
        /// IsWorking is cleared whether or not a list came back, which re-enables the commands
        /// through their IsWorking handlers.
        /// </summary>
        private void RuntimeSetupData()
        {
            var res = FENTATIA.Model.Management.Modbus.Converter.ConverterManager.Instance.ProcessToken(TokenFactory.GetConverterListRequest()) as GetConverterListResponse;
            if (res != null)
                FillConverter(res.ConverterList);
            IsWorking = false;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears the list in place, so the view source and the commands' subscriptions keep
        /// pointing at the same collection.
        /// </summary>
        internal void ResetConverterViewModelList()
        {
            _converterList.Clear();
        }

        /// <summary>
        /// Progress is reported before and after each item. With 4 converters the values go 0, 25,
        /// 25, 50, 50, 75, 75, 100%, and the final call reports 100% again. With an empty list the
        /// loop is skipped and the final call (0, 0) reports 100%.
        /// </summary>
        public void FillConverter(IList<Converter> converterList)
        {
            ProgressBarVisibility = Visibility.Visible;
            var i = 0;
            foreach (var converter in converterList)
            {
                UpdateProgressBarValues(i, converterList.Count);

                var converterViewModel = CreateConverterViewModel(converter);
                _converterList.Add(converterViewModel);

                UpdateProgressBarValues(++i, converterList.Count);
            }

            UpdateProgressBarValues(converterList.Count, converterList.Count);
        }

        /// <summary>
        /// Copies the model fields into a new row view model tied to this manager; HasError always
        /// starts false.
        /// </summary>
        internal ConverterViewModel CreateConverterViewModel(Converter converter)
        {

            var result =
            new ConverterViewModel(this)
            {
                IdConverter = converter.IdConverter,
                Description = converter.Description,
                IpAddress = converter.IpAddress,
                IsEnable = converter.IsEnable,
                Notes = converter.Notes,
                Port = converter.Port,
                Protocol = converter.Protocol,
                Timeout = converter.Timeout,
                HasError = false,
            };
            return result;
        }
        /// <summary>
        /// Inverse of CreateConverterViewModel; HasError has no counterpart on the model and is
        /// left out.
        /// </summary>
        internal Converter CreateConverter(ConverterViewModel converter)
        {
            var result =
                new Converter
                {
                    IdConverter = converter.IdConverter,
                    Description = converter.Description,
                    IpAddress = converter.IpAddress,
                    IsEnable = converter.IsEnable,
                    Notes = converter.Notes,
                    Port = converter.Port,
                    Protocol = converter.Protocol,
                    Timeout = converter.Timeout,
                };

            return result;
        }

        /// <summary>
        /// Marshals through the dispatcher because FillConverter calls it from the loader thread.
        /// Equal values give exactly 100%, which also covers maxProgress 0 and so avoids dividing
        /// by zero. Otherwise the percentage is truncated: 1 of 3 gives 33.33, shown as 33%.
        /// </summary>
        internal void UpdateProgressBarValues(double actualProgress, double maxProgress)
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                if (Math.Abs(actualProgress - maxProgress) <= 0)
                {
                    ProgressBarContent = "100" + "%";
                    ProgressBarValue = 100;
                }
                else
                {
                    var progressi = (100 / maxProgress) * actualProgress;

                    ProgressBarContent = ((int)progressi) + "%";
                    ProgressBarValue = (int)progressi;
                }
            });
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// Runs the filter command directly rather than through a binding, with CanExecute as a
        /// gate, so an empty list or a running operation skips filtering.
        /// </summary>
        private void RaiseApplyFiltersCommand()
        {
            if (ApplyFilters.CanExecute(null))
            {
                ApplyFilters.Execute(null);
            }
        }

        #endregion

        /// <summary>
        /// Plain bag of label strings for the view; InitLocalization fills it, and any property it
        /// doesn't set stays null.
        /// </summary>
        public class Localization
        {
            #region String that require a localization

            public string CmdSaveLabel { get; set; }
            public string CmdCancelLabel { get; set; }

            public string CmdValidateLabel { get; set; }

            public string WindowTitle { get; set; }

            public string CmdRegenerateBacnetObjecstLabel { get; set; }

            public string ColName { get; set; }
            public string ColLocation { get; set; }

            public string ColProtocol { get; set; }

            public string Loading { get; set; }

            public string LblOk { get; set; }
            public string LblError { get; set; }

            public string CmdAddLabel { get; set; }
            public string CmdDeleteLabel { get; set; }

            public string HasError { get; set; }
            public string FilterOptions { get; set; }
            public string IsEnabled { get; set; }

            public string ColIpAddress { get; set; }
            public string ColPort { get; set; }
            public string ColTimeout { get; set; }
            public string ColNotes { get; set; }
                
            #endregion
        }
    }
}
