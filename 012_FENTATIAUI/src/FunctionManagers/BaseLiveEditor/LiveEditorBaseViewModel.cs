/*
 * Base view model for parameter editor windows that edit one function: subclasses fill in OnBind,
 * OnLoadData, OnCheckChanged and OnSave, and this class decides when each runs. BindFunction runs
 * the bind and load hooks once and then starts a 500 ms DispatcherTimer. Each tick calls
 * OnCheckChanged, shows the Save button while a subclass has set IsModified, and refreshes the
 * send or save icon and text when the controller's live task state changes. SaveCommand stops the
 * timer, calls OnSave and sets IsDone, which LiveEditorButtonUc watches to close its window;
 * exiting only stops and unhooks the timer.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.BaseLiveEditor
{
    public class LiveEditorBaseViewModel : BaseViewModel
    {
        private FnBase _fxBase;
        /// <summary>
        /// Set by subclasses; each timer tick turns true into a visible Save button and false into
        /// a collapsed one.
        /// </summary>
        protected bool IsModified;
        /// <summary>
        /// Live task state last applied by UpdateLive; each tick compares it with the controller's
        /// current state so that the icon and text reload only when that state changes.
        /// </summary>
        protected bool IsLiveOn;

        private bool _isDone;

        public LiveEditorBaseViewModel()
        {
            ExitCmd = new ExitCommand(this);
            SaveCmd = new SaveCommand(this);
            PanelCmd = new PanelCommand(this);
            Title = "Parameters editor";
            // The timer is created here but stays stopped until BindFunction receives a non-null
            // function.
            InitTimerCheckChanged();
            SaveButtonVisibility = Visibility.Collapsed;
        }

        protected FnBase FxBase
        {
            get => _fxBase;
            set
            {
                if (Equals(_fxBase, value)) return;
                _fxBase = value;
                OnPropertyChanged();
            }
        }

        public void BindFunction(FnBase fun)
        {
            FxBase = fun;
            // A null function is still stored, but no hook runs and the timer is not started.
            if (FxBase == null)
                return;
            // The hooks run before the timer starts, so the first OnCheckChanged, 500 ms later,
            // sees the data that OnLoadData put in.
            OnBind();
            OnLoadData();
            _timerCheckChanged.Start();
            // Family index 3 and name Pump, for example, give the title "3 - Pump".
            Title = $"{FxBase.RawFunction.GetFamilyIndex()} - {FxBase.RawFunction.Name}";
            UpdateLive();
        }

        protected virtual void OnBind()
        {
        }

        // Performed once to fill in the editor with the parameters
        protected virtual void OnLoadData()
        {
        }

        // Performed periodically to monitor changes in the data entered in the editor
        protected virtual void OnCheckChanged()
        {
        }

        /// <summary>
        /// Called by ExitCommand; it neither calls OnSave nor sets IsDone, so the window is not
        /// closed from here.
        /// </summary>
        public void BeforeExit()
        {
            UnscribeEvents();
        }

        #region Commands

        #region Properties

        public bool IsDone
        {
            get => _isDone;
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged();
                }
            }
        }

        private ExitCommand _exitCmd;

        public ExitCommand ExitCmd
        {
            get => _exitCmd;
            set
            {
                if (Equals(_exitCmd, value)) return;
                _exitCmd = value;
                OnPropertyChanged();
            }
        }

        private SaveCommand _saveCmd;

        public SaveCommand SaveCmd
        {
            get => _saveCmd;
            set
            {
                if (Equals(_saveCmd, value)) return;
                _saveCmd = value;
                OnPropertyChanged();
            }
        }

        private PanelCommand _panelCmd;

        public PanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged();
            }
        }

        private string _title;

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value)) return;
                _title = value;
                OnPropertyChanged();
            }
        }

        private string _commandDescription;

        public string CommandDescription
        {
            get => _commandDescription;
            set
            {
                if (string.Equals(_commandDescription, value)) return;
                _commandDescription = value;
                OnPropertyChanged();
            }
        }

        private Visibility _saveButtonVisibility;

        public Visibility SaveButtonVisibility
        {
            get => _saveButtonVisibility;
            set
            {
                if (_saveButtonVisibility != value)
                {
                    _saveButtonVisibility = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// The timer is stopped first so that no later tick runs OnCheckChanged after OnSave.
        /// IsDone is set last, and LiveEditorButtonUc closes the window when it turns true.
        /// </summary>
        public void SaveCommand()
        {
            _timerCheckChanged.Stop();
            OnSave();
            IsDone = true;
        }

        // Performed when save button is clicked
        protected virtual void OnSave()
        {
        }

        #endregion

        /// <summary>
        /// Calling this twice does no harm: stopping a stopped timer and removing a handler that is
        /// not attached both do nothing.
        /// </summary>
        public void UnscribeEvents()
        {
            if (_timerCheckChanged != null)
            {
                _timerCheckChanged.Stop();
                _timerCheckChanged.Tick -= OnTimerCheckChanged;
            }
        }

        private void InitTimerCheckChanged()
        {
            _timerCheckChanged = new DispatcherTimer();
            _timerCheckChanged.Stop();
            _timerCheckChanged.Interval = TimeSpan.FromMilliseconds(500);
            _timerCheckChanged.Tick += OnTimerCheckChanged;
        }

        /// <summary>
        /// The timer is stopped while the handler runs and started again afterwards, so the next
        /// tick comes 500 ms after this restart, not on a fixed schedule.
        /// </summary>
        private void OnTimerCheckChanged(Object sender, EventArgs e)
        {
            _timerCheckChanged.Stop();
            OnCheckChanged();

            SaveButtonVisibility = IsModified ? Visibility.Visible : Visibility.Collapsed;
            _timerCheckChanged.Start();

            // The icon and command text reload only when the controller's live task state differs
            // from IsLiveOn.
            if (IsLiveOn != CtrlManager.GetInstallationStateTaskLive())
                UpdateLive();
        }

        DispatcherTimer _timerCheckChanged;

        /// <summary>
        /// Also records the state in IsLiveOn for the next tick's comparison. When live is on, the
        /// send-to-controller icon and text are used; otherwise the save-to-project icon and text.
        /// </summary>
        private void UpdateLive()
        {
            IsLiveOn = CtrlManager.GetInstallationStateTaskLive();
            if (IsLiveOn)
            {
                ImageCntr = ObjManager.LoadImage("MainPanel/FunctionDetails/SendToController.svg");
                CommandDescription = (string)Function.Generic.SendToCtrl;
            }
            else
            {
                ImageCntr = ObjManager.LoadImage("MainPanel/FunctionDetails/FileSave.svg");
                CommandDescription = (string)Function.Generic.SaveToPrj;
            }
        }

        private ImageSource _imageCtrlManager;

        public ImageSource ImageCntr
        {
            get => _imageCtrlManager;
            set
            {
                if (Equals(_imageCtrlManager, value))
                    return;
                _imageCtrlManager = value;
                OnPropertyChanged();
            }
        }

        protected static IEventService EvtService => FactoryEventService.GetEventService();

        protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

        private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
    }
}
