/*
 * Drives the sequence step editor window. BindFunction builds a StepEditorViewModel for the
 * function, titles the window with the function's path and name, subscribes to controller data
 * events and reads whether the installation is live. That live flag decides what SaveCommand does
 * after the editor saves its steps: when live it also sends the steps' parameter to the
 * controller, and the button caption says which action applies. BeforeExit releases the editor and
 * drops the subscription when the window closes.
 */
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.UI.Controls;
using IECSequenceModel = FENTATIA.ObjectModel.OptionModels.Functions.FnSequence.SequenceSteps;
using StandardSequenceSteps = FENTATIA.Model.Core.Functions.v2.FnSequence;
using FENTATIA.UI.FunctionManagers.FxSequence.StepEditor;

namespace FENTATIA.UI.Windows.SequenceStepEditor
{
    /// <summary>
    /// View model for sequence step editor.
    /// </summary>
    public class SequenceStepEditorWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SequenceStepEditorWindowViewModel()
        {
            // Both commands receive this view model so they can call back into it.
            ExitCmd = new ExitCommand(this);
            PanelCmd = new PanelCommand(this);

            Title = "Sequence editor";
            // Placeholder caption until BindFunction calls UpdateLiveStatus and replaces it.
            CommandDescription = "Save";
        }

        private StepEditorViewModel _stepEditor;
        public StepEditorViewModel StepEditor
        {
            get => _stepEditor;
            set
            {
                // Each setter raises PropertyChanged only when the value really changes.
                if (Equals(_stepEditor, value)) return;
                _stepEditor = value;

                OnPropertyChanged(nameof(StepEditor));
            }
        }

        public void BindFunction(IECSequenceModel steps, FunctionOptionInt defDelay, Model.Core.Functions.FnBase fun)
        {
            // Without steps or a function nothing is bound, so StepEditor stays null and
            // SaveCommand does nothing.
            if (steps == null || fun == null)
                return;

            // If the function is not the v2 sequence type, the editor view model receives null.
            StepEditor = new StepEditorViewModel(fun as StandardSequenceSteps);
            Title = $"{fun.RawFunction.Path} {fun.RawFunction.Name}";

            // The -1 sentinel means no subscription yet, so repeated BindFunction calls do not
            // register a second handler.
            if (_eventServiceId1 < 0)
                _eventServiceId1 = EvtService.Subscribe(OnInstallationStatusEvent, CtrlDataEvent.Name);

            UpdateLiveStatus();
        }

        public void BeforeExit()
        {
            // The editor is released before the subscription goes, so no status event reaches this
            // view model after teardown starts.
            StepEditor?.Release();
            UnscribeEvents();
        }

        #region Commands Bindings

        private ExitCommand _exitCmd;
        public ExitCommand ExitCmd
        {
            get => _exitCmd;
            set
            {
                if (Equals(_exitCmd, value)) return;
                _exitCmd = value;

                OnPropertyChanged(nameof(ExitCmd));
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

                OnPropertyChanged(nameof(PanelCmd));
            }
        }
        #endregion

        private bool _isDone;
        public bool IsDone
        {
            get => _isDone;
            set
            {
                if (_isDone == value) return;
                _isDone = value;

                OnPropertyChanged(nameof(IsDone));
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

                OnPropertyChanged(nameof(Title));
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

                OnPropertyChanged(nameof(CommandDescription));
            }
        }

        public void SaveCommand()
        {
            // Steps are saved locally first; the controller is sent the parameter only afterwards
            // and only when live.
            StepEditor?.SaveSteps();

            if (_IsLiveDataEnabled && StepEditor != null)
                OptManager.SendParameterDataToController(StepEditor.Function.Steps.ParameterId.Value);
        }

        #region Privates

        /// <summary>
        /// Expression-bodied, so each read asks the factory or singleton again instead of holding a
        /// reference.
        /// </summary>
        private static FENTATIA.Events.IEventService EvtService => Events.FactoryEventService.GetEventService();
        private static OptionManager OptManager => OptionManager.Instance;
        private static Project Project => FENTATIA.Model.Project.Project.GetInstance();
        private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;


        private void UpdateLiveStatus()
        {
            _IsLiveDataEnabled = CtrlManager.GetInstallationStateTaskLive();
            // The caption tells the user whether saving goes to the controller or only to the
            // configuration.
            CommandDescription = _IsLiveDataEnabled ? "Send to controller" : "Save to configuration";
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Id returned by Subscribe and passed back to UnSubscribe; -1 until the first
        /// subscription.
        /// </summary>
        private int _eventServiceId1 = -1;
        private bool _IsLiveDataEnabled;

        private void OnInstallationStatusEvent(IEventArgs ea)
        {
            UpdateLiveStatus();
        }

        public void UnscribeEvents()
        {
            EvtService.UnSubscribe(_eventServiceId1);
        }
        #endregion
    }
}
