/*
 * Holds the editable state of a program-function wizard: the wrapped FnProgram model, a list of
 * custom steps, a list of Rtc activities, four flags for optional wizard steps, icon choices and
 * timing values. Each settable property compares the incoming value with the stored one and raises
 * PropertyChanged only on a real change, so bound views are not refreshed for nothing. The
 * constructor creates the collections first and only then builds the add and remove commands,
 * passing this instance to each. Callers toggle and query optional steps by name through
 * IsInvolvedStepSet and IsInvolvedStepGet using the StepsName constants. Turning the
 * local-calendar step off empties the activity list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA;
using FENTATIA.Model;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.Functions.Pages;
using FENTATIA.UI.Wizards.Functions.Program.Pages.Commands;
using FENTATIA.UI.Wizards.Functions.Program.ProgramSteps;

namespace FENTATIA.UI.Wizards.Functions.Program
{
    /// <summary>
    /// Wraps one FnProgram for the wizard pages; FxModel has a private setter and is assigned only
    /// in the constructor here.
    /// </summary>
    public class FnViewModel : FnViewModelBase
    {
        #region Rtc Activities Management
        /// <summary>
        /// Backing list for the Rtc activities; it is created empty in the constructor and cleared
        /// whenever StepCurrentLocalCalendarIsInvolved changes to false.
        /// </summary>
        private AsyncObservableCollection<RtcActivityViewModel> _rtcActivities;
        /// <summary>
        /// Current selection in the activity list; it stays null until something assigns it.
        /// </summary>
        private RtcActivityViewModel _selectedRtcActivity;

        private StepRtcRemoveActivityCommand _stepRtcRemoveActivity;
        private StepRtcAddActivityCommand _stepRtcAddActivity;

        public AsyncObservableCollection<RtcActivityViewModel> RtcActivities
        {
            get { return _rtcActivities; }
            set
            {
                // Equals falls back to reference comparison unless the collection type overrides
                // it, so reassigning the same instance raises nothing, while assigning a different
                // collection, even an empty one, notifies.
                if (Equals(_rtcActivities, value)) return;
                _rtcActivities = value;
                OnPropertyChanged(nameof(RtcActivities));
            }
        }

        public RtcActivityViewModel SelectedRtcActivity
        {
            get { return _selectedRtcActivity; }
            set
            {
                if (Equals(_selectedRtcActivity, value)) return;
                _selectedRtcActivity = value;
                OnPropertyChanged(nameof(SelectedRtcActivity));
            }
        }

        public StepRtcRemoveActivityCommand StepRtcRemoveActivity
        {
            get { return _stepRtcRemoveActivity; }
            set
            {
                if (Equals(_stepRtcRemoveActivity, value)) return;
                _stepRtcRemoveActivity = value;
                OnPropertyChanged(nameof(StepRtcRemoveActivity));
            }
        }

        public StepRtcAddActivityCommand StepRtcAddActivity
        {
            get { return _stepRtcAddActivity; }
            set
            {
                if (Equals(_stepRtcAddActivity, value)) return;
                _stepRtcAddActivity = value;
                OnPropertyChanged(nameof(StepRtcAddActivity));
            }
        }
        #endregion //Rtc Activities Management

        #region Steps Management
        /// <summary>
        /// Custom program steps; each carries an Ordinal that ReorderSteps renumbers.
        /// </summary>
        private AsyncObservableCollection<StepViewModel> _steps;
        public AsyncObservableCollection<StepViewModel> Steps
        {
            get { return _steps; }
            set
            {
                if (Equals(_steps, value)) return;
                _steps = value;
                OnPropertyChanged(nameof(Steps));
            }
        }

        private StepViewModel _selectedStep;
        public StepViewModel SelectedStep
        {
            get { return _selectedStep; }
            set
            {
                if (Equals(_selectedStep, value)) return;
                _selectedStep = value;
                OnPropertyChanged(nameof(SelectedStep));
            }
        }

        /// <summary>
        /// Holds the remove command built in the constructor with this view model as its argument.
        /// </summary>
        private ProgramStep.RemoveStepCommand _removeStep;
        public ProgramStep.RemoveStepCommand RemoveStep
        {
            get { return _removeStep; }
            set
            {
                if (Equals(_removeStep, value)) return;
                _removeStep = value;
                OnPropertyChanged(nameof(RemoveStep));
            }
        }

        /// <summary>
        /// Holds the add command built in the constructor with this view model as its argument.
        /// </summary>
        private ProgramStep.AddStepCommand _addStep;
        public ProgramStep.AddStepCommand AddStep
        {
            get { return _addStep; }
            set
            {
                if (Equals(_addStep, value)) return;
                _addStep = value;
                OnPropertyChanged(nameof(AddStep));
            }
        }
        #endregion

        #region Steps Name
        /// <summary>
        /// Step identifiers; only StepSignalStatus, StepCurrentLocation, StepLocalCalendar and
        /// StepFunctionState are matched by IsInvolvedStepSet and IsInvolvedStepGet, and the rest
        /// fall to their default branches.
        /// </summary>
        public static class StepsName
        {
            public const string StepFnOptionsView = "StepFnOptionsView";
            public const string StepFeedbackSignals = "StepFeedbackSignals";
            public const string StepInputSignals = "StepInputSignals";
            public const string StepForceOn = "StepForceOn";
            public const string StepForceOff = "StepForceOff";
            public const string StepSignalStatus = "StepSignalStatus";
            public const string StepCurrentLocation = "StepCurrentLocation";
            public const string StepLocalCalendar = "StepLocalCalendar";
            public const string StepFunctionState = "StepFunctionState";
            public const string StepProgramStep = "StepProgramStep";
        }
        #endregion

        #region private properties
 
        string _functionName;
        FnProgram _fxModel;
        /// <summary>
        /// These four flags are written by IsInvolvedStepSet and read back by IsInvolvedStepGet,
        /// each mapped to one StepsName constant.
        /// </summary>
        bool _stepSignalStatusIsInvolved;
        bool _stepCurrentLocationIsInvolved;
        bool _stepCurrentLocalCalendarIsInvolved;
        bool _stepFunctionStateIsInvolved;
        string _customIconFullPath;
        WizardController _wizardController;
        /// <summary>
        /// Timing values are plain ints stored as given; this class applies no range check to them.
        /// </summary>
        int _stepTimeOn;
        int _stepDelayOff;
        DateTime _stepDelayOffMaxValue;

        Dictionary<string, string> _availableCustomIcons;
        string _selectedCustomIcon;
        ObservableCollection<FunctionStateViewModel> _stepDiagnosticSignals;
        #endregion //private properties

        /// <summary>
        /// Order matters here: the model is stored first, then each collection is created before
        /// the commands that receive this instance, so Steps and RtcActivities are already non-null
        /// when those commands are constructed.
        /// </summary>
        public FnViewModel(FnProgram model)
        {
            FxModel = model;

            // The property is typed as ObservableCollection, so the AsyncObservableCollection
            // instance is assignable to it.
            StepDiagnosticSignals = new AsyncObservableCollection<FunctionStateViewModel>();

            //Available custom icon for this function
            AvailableCustomIcons = new Dictionary<string, string>();
            // Keys are the icon names offered for selection and values are image URIs from the
            // image cache at size 32; Dictionary.Add throws on a repeated key, so each name may
            // appear only once.
            AvailableCustomIcons.Add("program", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/program", 32));
            AvailableCustomIcons.Add("IO", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/IO", 32));
            AvailableCustomIcons.Add("socket", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/socket", 32));
            AvailableCustomIcons.Add("riscaldamentoPavimento", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/riscaldamentoPavimento", 32));
            AvailableCustomIcons.Add("pompaDiCalore", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/pompaDiCalore", 32));
            AvailableCustomIcons.Add("climatizzatore", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/climatizzatore", 32));
            AvailableCustomIcons.Add("asciugatrice", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/asciugatrice", 32));
            AvailableCustomIcons.Add("lavatrice", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/lavatrice", 32));
            AvailableCustomIcons.Add("lavastoviglie", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/lavastoviglie", 32));
            AvailableCustomIcons.Add("forno", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/forno", 32));
            AvailableCustomIcons.Add("TV", ResourceLoader.Images.ImageCache.ToImageUri("CustomIcons/TV", 32));
            // Default selection; "program" matches the first key added above.
            SelectedCustomIcon = "program";

            // Custom steps!
            //-----------------------------------
            Steps = new AsyncObservableCollection<StepViewModel>();

            // Step commands are created after Steps exists so they act on a live collection.
            RemoveStep = new ProgramStep.RemoveStepCommand(this);
            AddStep = new ProgramStep.AddStepCommand(this);

            //-----------------------------------
            RtcActivities = new AsyncObservableCollection<RtcActivityViewModel>();

            // Rtc activity commands are created after RtcActivities exists for the same reason.
            StepRtcRemoveActivity = new StepRtcRemoveActivityCommand(this);
            StepRtcAddActivity = new StepRtcAddActivityCommand(this);
        }

        #region public properties
        public static int MAXSTEPS = 100;

        public string FunctionName
        {
            get
            {
                return _functionName;
            }
            set
            {
                // Assigning an equal string is ignored, so no notification is raised.
                if (_functionName != value)
                {
                    
                    _functionName = value;
                    if (string.IsNullOrEmpty(_functionName))
                    {
                        FxModel.RawFunction.Name = _functionName;
                        _functionName = FxModel.RawFunction.Name;
                    }
                    OnPropertyChanged(nameof(FunctionName));
                }
            }
        }

        /// <summary>
        /// The null-conditional yields null instead of throwing while no model is set.
        /// </summary>
        public override IFunction RawFunction => FxModel?.RawFunction;

        public FnProgram FxModel
        {
            get
            {
                return _fxModel;
            }
            private set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        public bool StepSignalStatusIsInvolved
        {
            get
            {
                return _stepSignalStatusIsInvolved;
            }

            set
            {
                if (_stepSignalStatusIsInvolved == value) return;
                
                _stepSignalStatusIsInvolved = value;
                OnPropertyChanged(nameof(StepSignalStatusIsInvolved));
            }
        }

        public bool StepCurrentLocationIsInvolved
        {
            get
            {
                return _stepCurrentLocationIsInvolved;
            }
            set
            {
                if (_stepCurrentLocationIsInvolved == value) return;
                
                _stepCurrentLocationIsInvolved = value;
                OnPropertyChanged(nameof(StepCurrentLocationIsInvolved));
            }
        }

        public bool StepCurrentLocalCalendarIsInvolved
        {
            get
            {
                return _stepCurrentLocalCalendarIsInvolved;
            }
            set
            {
                if (_stepCurrentLocalCalendarIsInvolved != value)
                {
                    // The list is cleared before the flag is stored and before notifying, so a
                    // listener reacting to the flag already sees an empty list; switching the flag
                    // on leaves existing activities untouched.
                    if (value == false)
                    {
                        RtcActivities.Clear();
                    }
                    _stepCurrentLocalCalendarIsInvolved = value;
                    OnPropertyChanged(nameof(StepCurrentLocalCalendarIsInvolved));
                }
            }
        }

        public bool StepFunctionStateIsInvolved
        {
            get
            {
                return _stepFunctionStateIsInvolved;
            }
            set
            {
                if (_stepFunctionStateIsInvolved == value) return;
                _stepFunctionStateIsInvolved = value;
                OnPropertyChanged(nameof(StepFunctionStateIsInvolved));
            }
        }

        public string CustomIconFullPath
        {
            get
            {
                return _customIconFullPath;
            }
            set
            {
                // Ordinal comparison is case-sensitive, so changing "Icon.png" to "icon.png"
                // counts as a change and notifies.
                if (!string.Equals(_customIconFullPath, value, StringComparison.Ordinal))
                {
                    _customIconFullPath = value;
                    OnPropertyChanged(nameof(CustomIconFullPath));
                }
            }
        }

        public WizardController WizardController
        {
            get
            {
                return _wizardController;
            }
            set
            {
                if (Equals(_wizardController, value))
                    return;
                _wizardController = value;
                OnPropertyChanged(nameof(WizardController));
            }
        }
        #endregion // public properties

        #region public functions

        /// <summary>
        /// Names without a case below, such as StepsName.StepProgramStep or any unknown string,
        /// change no flag.
        /// </summary>
        public override void IsInvolvedStepSet(string stepName, bool involved)
        {
            switch (stepName)
            {
                case StepsName.StepSignalStatus:
                    StepSignalStatusIsInvolved = involved;
                    break;
                case StepsName.StepCurrentLocation:
                    StepCurrentLocationIsInvolved = involved;
                    break;
                case StepsName.StepLocalCalendar:
                    StepCurrentLocalCalendarIsInvolved = involved;
                    break;
                case StepsName.StepFunctionState:
                    StepFunctionStateIsInvolved = involved;
                    break;
                default:
                    break;
            }
        }

        public override bool IsInvolvedStepGet(string stepName)
        {
            // Starts as true, so any name not matched below reports as involved; for example
            // IsInvolvedStepGet(StepsName.StepForceOn) returns true whatever the flags hold.
            bool result = true;
            switch (stepName)
            {
                case StepsName.StepSignalStatus:
                    result = StepSignalStatusIsInvolved;
                    break;
                case StepsName.StepCurrentLocation:
                    result =  StepCurrentLocationIsInvolved;
                    break;
                case StepsName.StepLocalCalendar:
                    result =  StepCurrentLocalCalendarIsInvolved;
                    break;
                case StepsName.StepFunctionState:
                    result = StepFunctionStateIsInvolved;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Renumbers the steps 1..n in current Ordinal order, closing gaps: ordinals 3, 7 and 10
        /// become 1, 2 and 3. OrderBy is stable, so steps sharing an ordinal keep their collection
        /// order and then receive consecutive numbers. ToList materializes the sorted sequence
        /// before any Ordinal is rewritten, and the Steps collection keeps its own order; only the
        /// Ordinal values change.
        /// </summary>
        internal void ReorderSteps()
        {
            int lOrd = 1;
            foreach (var s in Steps.OrderBy(i => i.Ordinal).ToList())
            {
                s.Ordinal = lOrd++;
            }
        }

        public int StepTimeOn
        {
            get { return _stepTimeOn; }
            set
            {
                if (_stepTimeOn == value)
                    return;
                _stepTimeOn = value;
                OnPropertyChanged(nameof(StepTimeOn));
            }
        }

        public int StepDelayOff
        {
            get { return _stepDelayOff; }
            set
            {
                if (_stepDelayOff == value)
                    return;
                _stepDelayOff = value;
                OnPropertyChanged(nameof(StepDelayOff));
            }
        }

        public DateTime StepDelayOffMaxValue
        {
            get { return _stepDelayOffMaxValue; }
            set
            {
                // DateTime.Equals compares ticks only, so two values that differ just in Kind
                // count as equal and raise no notification.
                if (DateTime.Equals(_stepDelayOffMaxValue, value))
                    return;
                _stepDelayOffMaxValue = value;
                OnPropertyChanged(nameof(StepDelayOffMaxValue));
            }
        }

        public Dictionary<string, string> AvailableCustomIcons
        {
            get { return _availableCustomIcons; }
            set
            {
                // Only replacing the dictionary notifies; Dictionary has no change events, so
                // entries added to the existing instance, as the constructor does, raise nothing.
                if (Equals(_availableCustomIcons, value))
                    return;
                _availableCustomIcons = value;
                OnPropertyChanged(nameof(AvailableCustomIcons));
            }
        }

        public string SelectedCustomIcon
        {
            get { return _selectedCustomIcon; }
            set
            {
                // Ordinal, case-sensitive comparison; the value is expected to match a key of
                // AvailableCustomIcons such as "program".
                if (string.Equals(_selectedCustomIcon, value, StringComparison.Ordinal))
                    return;
                _selectedCustomIcon = value;
                OnPropertyChanged(nameof(SelectedCustomIcon));
            }
        }

        public ObservableCollection<FunctionStateViewModel> StepDiagnosticSignals
        {
            get { return _stepDiagnosticSignals; }
            set
            {
                // Reference equality unless overridden: the same collection instance is ignored, a
                // new one notifies.
                if (Equals(_stepDiagnosticSignals, value))
                    return;
                _stepDiagnosticSignals = value;
                OnPropertyChanged(nameof(StepDiagnosticSignals));
            }
        }
        #endregion //public functions

    }
}
