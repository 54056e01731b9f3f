namespace FENTATIA.UI.Controls.CpySendConfiguration
{
    using FENTATIA.UI.Common;
    using System;
    using System.Linq;
    using System.IO;
    using System.Windows;
    using System.Windows.Threading;
    using FENTATIA.UI.Controls.CpySendConfiguration.Commands;
    using FENTATIA.UI.Extensions;
    using DevExpress.Xpf.Bars;
    using System.Windows.Media.Animation;
    using static FENTATIA.Model.Management.CpyDataManager.Enums;
    using FENTATIA.Model.Management.CpyDataManager.Events;
    using FENTATIA.Localization.Keys;
    using FENTATIA.Localization;
    using FENTATIA.Events;

    /// <summary>
    /// Defines the backend logic and properties of the control.
    /// </summary>
    public class UcCpySendConfigurationViewModel : BaseViewModel
    {
        /// <summary>
        /// The is done on/off flag.
        /// </summary>
        private bool _isDone;

        /// <summary>
        /// The _is working flag.
        /// </summary>
        private bool _isWorking;

        /// <summary>
        /// The is downloading flag.
        /// </summary>
        private bool _isDownloading;

        /// <summary>
        /// The dispatcher.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// localization properties.
        /// </summary>
        private Localization _locals;

        /// <summary>
        /// Close command.
        /// </summary>
        private CloseCommand _close;

        /// <summary>
        /// Send configuration command.
        /// </summary>
        private SendConfigurationCommand _sendConfiguration;

        /// <summary>
        /// The object representing the 'Inizializing Structure' step
        /// </summary>
        private CpySendConfigurationStepObject _inizializingStructure;

        /// <summary>
        /// The object representing the 'Downloading Configuration' step
        /// </summary>
        private CpySendConfigurationStepObject _downloadingConfiguration;

        /// <summary>
        /// the progress bar value
        /// </summary>
        private int _progressValue;

        /// <summary>
        /// Identifier of Configure File Cpy Sub
        /// </summary>
        private readonly int _subscribeId = -1;

        /// <summary>
        /// The CurrInstallation property
        /// </summary>
        /// <value>
        /// The current installation
        /// </value>
        protected FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get
            {
                // A fresh lookup of the shared installation instance on every read.
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }

        /// <summary>
        /// Gets the dispatcher associated to the UI Thread.
        /// </summary>
        protected Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        /// <summary>
        /// Order matters: the step objects are created before the send command runs, because every
        /// event handled by Subscriber looks them up through GetStepRowEnum.
        /// </summary>
        public UcCpySendConfigurationViewModel()
        {
            this._dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            // The subscription stays active until UnSubscribeEvents is called with this id.
            _subscribeId = EvtService.Subscribe(Subscriber, CpyDownloadConfigurationEventModel.Name, BaseEventFilter.FilterRules.Match);
            this.IsDone = false;
            this.IsWorking = false;

            this.Locals = new Localization();
            InitLocalization(this.Locals);

            // RuntimeSetupData sets IsWorking back to false, so this true lasts only while the
            // steps are built.
            this.IsWorking = true;
            RuntimeSetupData();

            Close = new CloseCommand(this);
            SendConfiguration = new SendConfigurationCommand(this);
            // Sending starts as soon as the view model is constructed.
            SendConfiguration.Execute(null);
        }

        public IEventService EvtService
        {
            get
            {
                // Asks the factory on every access, and Subscribe and UnSubscribe both go through
                // it.
                return FactoryEventService.GetEventService();
            }
        }

        /// <summary>
        /// Handles progress events for one step. Each state maps to an icon; a state not listed
        /// leaves the icon as it is.
        /// </summary>
        private void Subscriber(IEventArgs ea)
        {
            var ev = ea.Event as CpyDownloadConfigurationEventModel;
            switch (ev.State)
            {
                case Status.Completed:
                    {
                        SetupUInDone(ev.Step);
                        break;
                    }

                case Status.Error:
                    {
                        SetupUInError(ev.Step);
                        break;
                    }
                case Status.TobeComputed:
                    {
                        SetupUToBeComputed(ev.Step);
                        break;
                    }
                case Status.Warning:
                    {
                        SetupUInWarning(ev.Step);
                        break;
                    }
                case Status.BlokedWarning:
                    {
                        SetupUInBlockedWarning(ev.Step);
                        break;
                    }
                case Status.Running:
                    {
                        SetupUInRunning(ev.Step);
                        break;
                    }
            }
            // The bar moves on every event, whatever its state.
            UpdateProgressValue(ev.Step);

            // Finish case
            if (ev.Step == Steps.DownloadingConfiguration)
            {
                // Only completion or an error on the last step ends the run. Warnings leave
                // IsWorking and IsDownloading set.
                if (ev.State == Status.Completed)
                {
                    // Forces 100, because the step-based formula may stop below it.
                    UpdateProgressBarToFinish();
                    IsWorking = false;
                    IsDownloading = false;
                }
                else if (ev.State == Status.Error)
                {
                    IsWorking = false;
                    IsDownloading = false;
                }
            }
        }

        public void UnSubscribeEvents()
        {
            // Uses the id returned by Subscribe in the constructor.
            EvtService.UnSubscribe(_subscribeId);
        }

        /// <summary>
        /// Updates runtime info.
        /// </summary>
        private void RuntimeSetupData()
        {
            this.InizializingStructure = new CpySendConfigurationStepObject();
            PopulateStepDictionary(this.InizializingStructure, Constants.ACT_Inizializing_Structure, FENTATIA.Localization.OldKeys.Task.CpySendConfiguration.ACT_Inizializing_Structure.Localize(), 0);

            this.DownloadingConfiguration = new CpySendConfigurationStepObject();
            PopulateStepDictionary(this.DownloadingConfiguration, Constants.ACT_Downloading_Configuration, FENTATIA.Localization.OldKeys.Task.CpySendConfiguration.ACT_Downloading_Configuration.Localize(), 1);

            this.IsWorking = false;
        }

        /// <summary>
        /// Every step starts with the to-be-computed icon; the index gives its display order.
        /// </summary>
        private void PopulateStepDictionary(CpySendConfigurationStepObject cpySendConfiguration, string dicKey, string stepTitle, int index)
        {
            // Also sets the initial tooltip and IsRotating, both derived from this path.
            cpySendConfiguration.CurrentStateImagePath = Constants.STATE_TOBECOMPUTED;
            cpySendConfiguration.Index = index;
            cpySendConfiguration.MainDescription = stepTitle;
            cpySendConfiguration.StepKeyName = dicKey;
        }

        /// <summary>
        /// Inizializes localization properties.
        /// </summary>
        /// <param name="locals">The locals.</param>
        private void InitLocalization(Localization locals)
        {
            locals.WindowTitle = UILabels.CpyManager.Localize();
            locals.CmdCloseLabel = UILabels.Close.Localize();
            locals.CmdSendConfigurationLabel = UILabels.Send.Localize();
            // Goes through the Locals property, which holds the same object passed in by the
            // constructor.
            Locals.Loading = UILabels.Loading.Localize();
        }

        /// <summary>
        /// Gets or sets a value indicating whether isDone.
        /// <value>
        /// <c>true</c> if this instance is done; otherwise, <c>false</c>.
        /// </value>
        /// </summary>
        public bool IsDone
        {
            get
            {
                return _isDone;
            }

            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                    // Also notifies IsDownloadEnabled, so anything bound to that name re-evaluates
                    // when IsDone changes.
                    OnPropertyChanged("IsDownloadEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether isWorking.
        /// <value>
        /// <c>true</c> if this instance is working; otherwise, <c>false</c>.
        /// </value>
        /// </summary>
        public bool IsWorking
        {
            get
            {
                return _isWorking;
            }

            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether isDownloading.
        /// <value>
        /// <c>true</c> if this instance is downloading; otherwise, <c>false</c>.
        /// </value>
        /// </summary>
        public bool IsDownloading
        {
            get
            {
                return _isDownloading;
            }

            set
            {
                if (_isDownloading != value)
                {
                    _isDownloading = value;
                    OnPropertyChanged("IsDownloading");
                }
            }
        }

        /// <summary>
        /// Gets or sets the define the localization object.
        /// </summary>
        /// <value>
        /// The locals object.
        /// </value>
        public Localization Locals
        {
            get
            {
                return _locals;
            }

            private set
            {
                if (Equals(_locals, value))
                {
                    return;
                }

                _locals = value;
                OnPropertyChanged("Locals");
            }
        }

        /// <summary>
        /// Gets or sets the close closeClick command.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public CloseCommand Close
        {
            get
            {
                return _close;
            }

            private set
            {
                if (Equals(_close, value))
                {
                    return;
                }

                _close = value;
                OnPropertyChanged("Close");
            }
        }

        /// <summary>
        /// Gets or sets the send configuration command.
        /// </summary>
        /// <value>
        /// The SendConfiguration command.
        /// </value>
        public SendConfigurationCommand SendConfiguration
        {
            get
            {
                return _sendConfiguration;
            }

            private set
            {
                if (Equals(_sendConfiguration, value))
                {
                    return;
                }

                _sendConfiguration = value;
                OnPropertyChanged("SendConfiguration");
            }
        }

        /// <summary>
        /// Gets or sets the object that represents the 'Inizializing Structure' step
        /// </summary>
        /// <value>
        /// Inizializing structure step
        /// </value>
        public CpySendConfigurationStepObject InizializingStructure
        {
            get
            {
                return _inizializingStructure;
            }

            private set
            {
                if (Equals(_inizializingStructure, value))
                {
                    return;
                }

                _inizializingStructure = value;
                OnPropertyChanged("InizializingStructure");
            }
        }

        /// <summary>
        /// Gets or sets the object that represents 'Downloading Configuration' step
        /// </summary>
        /// <value>
        /// Downloading configuration step
        /// </value>
        public CpySendConfigurationStepObject DownloadingConfiguration
        {
            get
            {
                return _downloadingConfiguration;
            }

            private set
            {
                if (Equals(_downloadingConfiguration, value))
                {
                    return;
                }

                _downloadingConfiguration = value;
                OnPropertyChanged("DownloadingConfiguration");
            }
        }

        /// <summary>
        /// the object that represents a step
        /// </summary>
        /// <param name="indx">Indentify the requested step</param>
        public CpySendConfigurationStepObject GetStepRowEnum(Steps indx)
        {
            // Maps the Steps value to its step object.
            switch (indx)
            {
                case Steps.InizializingStructure:
                    return InizializingStructure;
                case Steps.DownloadingConfiguration:
                    return DownloadingConfiguration;
                // Any other value falls back to the first step.
                default: return InizializingStructure;
            }
        }

        /// <summary>
        /// Gets or sets the progress value.
        /// </summary>
        /// <value>
        /// The progress value.
        /// </value>
        public int ProgressValue
        {
            get
            {
                return _progressValue;
            }

            set
            {
                if (_progressValue != value)
                {
                    _progressValue = value;
                    OnPropertyChanged("ProgressValue");
                    // ProgressString is derived from this value, so it is notified together with
                    // it. For example, 50 gives "50 %".
                    OnPropertyChanged("ProgressString");
                }
            }
        }

        public string ProgressString
        {
            get
            {
                return _progressValue.ToString() + " %";
            }
        }

        /// <summary>
        /// Set the step profile as done
        /// </summary>
        internal void SetStepCompleted()
        {
            // Steps are visited in enum value order. The loop stops at the first step showing the
            // error icon, leaving it and later steps unchanged.
            foreach (var item in Enum.GetValues(typeof(Steps)).Cast<Steps>())
            {
                if (this.GetStepRowEnum(item).CurrentStateImagePath == Constants.STATE_ERROR)
                {
                    break;
                }

                SetupUInDone(item);
            }
        }

        /// <summary>
        /// Set the given step as running
        /// </summary>
        public void SetStepInRunning(Steps stepToUpdate)
        {
            // Steps before the target become done, the target becomes running, and later steps
            // become to-be-computed.
            Steps[] steps = (Steps[])Enum.GetValues(typeof(Steps));
            bool isRunning = false;
            foreach (var item in steps)
            {
                // Stops at a step already in error, so an error is never overwritten by this
                // method.
                if (this.GetStepRowEnum(item).CurrentStateImagePath == Constants.STATE_ERROR)
                {
                    break;
                }

                if (item == stepToUpdate)
                {
                    SetupUInRunning(stepToUpdate);
                    isRunning = true;
                }
                else if (!isRunning)
                {
                    SetupUInDone(item);
                }
                else
                {
                    SetupUToBeComputed(item);
                }
            }
        }

        /// <summary>
        /// Set the given step in error
        /// </summary>
        public void SetStepInError(Steps stepToUpdate)
        {
            // Same layout as SetStepInRunning, but with no stop on an existing error: earlier
            // steps are forced to done even if one was in error.
            Steps[] steps = (Steps[])Enum.GetValues(typeof(Steps));
            bool isRunning = false;
            foreach (var item in steps)
            {
                if (item == stepToUpdate)
                {
                    SetupUInError(stepToUpdate);
                    isRunning = true;
                }
                else if (!isRunning)
                {
                    SetupUInDone(item);
                }
                else
                {
                    SetupUToBeComputed(item);
                }
            }
        }

        /// <summary>
        /// Set the step profile as to be computed
        /// </summary>
        private void SetupUToBeComputed(Steps stepToUpdate)
        {
            // Every icon change goes through the dispatcher, because the step objects raise
            // PropertyChanged to bound controls.
            this.Dispatcher.InvokeIfRequired(() => this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = Constants.STATE_TOBECOMPUTED);
        }

        /// <summary>
        /// Set the step profile as done
        /// </summary>
        public void SetupUInDone(Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() => this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = Constants.STATE_COMPLETED);
        }

        /// <summary>
        /// Set the step profile as running
        /// </summary>
        public void SetupUInRunning(Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() => this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = Constants.STATE_RUNNING);
        }

        /// <summary>
        /// Set the step profile as Error
        /// </summary>
        public void SetupUInError(Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() => this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = Constants.STATE_ERROR);
        }

        /// <summary>
        /// Set the step profile as warning
        /// </summary>
        public void SetupUInWarning(Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() => this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = Constants.STATE_WARNING);
        }

        /// <summary>
        /// Set the step profile as blocked warning
        /// </summary>
        public void SetupUInBlockedWarning(Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() => this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = Constants.STATE_BLOKEDWARNING);
        }

        /// <summary>
        /// Updates the progress value.
        /// </summary>
        /// <param name="steps">The steps.</param>
        internal void UpdateProgressValue(Steps steps)
        {
            // The percentage is computed on the dispatcher thread, so the bound ProgressValue
            // changes there.
            this.Dispatcher.InvokeIfRequired(() =>
            {
                var stepsCount = Enum.GetValues(typeof(Steps)).Cast<Steps>().Count();
                // Integer division. With two steps, 100 / 2 = 50, so a step whose enum value is 1
                // gives 50. With three steps, 100 / 3 = 33, and the bar tops out below 100.
                this.ProgressValue = (100 / stepsCount) * (int)steps;
            });
        }

        /// <summary>
        /// Updates the progress bar to finish.
        /// </summary>
        internal void UpdateProgressBarToFinish()
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                // The only place the bar is set to a fixed full value.
                this.ProgressValue = 100;
            });
        }

        #region Enum "Status" on runtime
        /// <summary>
        /// Inizialize all step as 'to be compute' for a new download.
        /// </summary>
        internal void InizializeUiForDownloading()
        {
            // Resets every step icon to to-be-computed before a new download.
            foreach (var item in Enum.GetValues(typeof(Steps)).Cast<Steps>())
            {
                SetupUToBeComputed(item);
            }
        }
        #endregion

        #region Internal classes

        /// <summary>
        /// Defines the localization properties of the control.
        /// </summary>
        public class Localization
        {
            /// <summary>
            /// Gets or sets the close link label.
            /// </summary>
            /// <value>
            /// The close link label.
            /// </value>
            public string CmdCloseLabel { get; set; }

            /// <summary>
            /// Gets or sets the window title.
            /// </summary>
            /// <value>
            /// The window title.
            /// </value>
            public string WindowTitle { get; set; }

            /// <summary>
            /// Gets or sets the loading.
            /// </summary>
            /// <value>
            /// The loading.
            /// </value>
            public string Loading { get; set; }

            /// <summary>
            /// Gets or sets the send configuration link label.
            /// </summary>
            /// <value>
            /// The send configuration link label.
            /// </value>
            public string CmdSendConfigurationLabel { get; set; }
        }
        #endregion
    }
}
