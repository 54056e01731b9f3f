/*
 * Holds the editing state of a wizard for a switch function: it wraps an FnSwitch model and keeps
 * bindable flags, numbers and collections for the wizard's steps. Nearly every property setter
 * compares the new value with the stored one and raises OnPropertyChanged only when they differ.
 * IsInvolvedStepSet and IsInvolvedStepGet, which override base members, route step-name strings
 * from StepsName onto five boolean flags. Turning off the local calendar step or the command
 * display step also clears that step's collection. FunctionStateViewModel wraps one IElement as a
 * list row, mapping a bool onto the element's Visibility, and DisplayItem pairs a text with an
 * integer key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ResourceLoader.Images;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards.Functions.Pages;
using FENTATIA.UI.Wizards.Functions.Switch.Pages.Commands;

namespace FENTATIA.UI.Wizards.Functions.Switch
{
    public class FnViewModel : FnViewModelBase
    {
        #region private fields

        /// <summary>
        /// Backing field for FunctionName; it can hold a value that was never written to the model
        /// (see the setter).
        /// </summary>
        private string _functionName;
        private FnSwitch _fxModel;
        private bool _stepSignalStatusIsInvolved;
        private bool _stepCurrentLocationIsInvolved;
        private bool _stepLocalCalendarIsInvolved;
        private bool _stepCommandDisplayIsInvolved;
        private bool _stepFunctionStateIsInvolved;
        private string _customIconFullPath;
        /// <summary>
        /// The controller is assigned from outside through WizardController; this class itself
        /// never calls it.
        /// </summary>
        private UI.Core.Wizards.WizardController _wizardController;
        private AsyncObservableCollection<DisplayItem> _displaysDynamicCollection;
        /// <summary>
        /// Untyped list bound as an edit value; it starts empty in the constructor and is only
        /// replaced, never read, here.
        /// </summary>
        private List<object> _displayEditValue;
        private int _command;
        private int _stepTimerOff;
        /// <summary>
        /// Maps an icon key to an image URI; the constructor fills it, and SelectedCustomIcon is
        /// meant to hold one of its keys.
        /// </summary>
        private Dictionary<string, string> _availableCustomIcons;
        private string _selectedCustomIcon;
        private int _stepDisableTimeoutMinValue;
        private int _stepDisableTimeoutMaxValue;
        private int _stepDisableTimeoutCurrentValue;
        /// <summary>
        /// Declared as ObservableCollection, yet the constructor stores an
        /// AsyncObservableCollection, so that type must derive from ObservableCollection for the
        /// assignment to compile.
        /// </summary>
        private ObservableCollection<FunctionStateViewModel> _stepDiagnoticSignals;
        private AsyncObservableCollection<RtcActivityViewModel> _rtcActivities;
        private RtcActivityViewModel _selectedRtcActivity;
        private StepRtcRemoveActivityCommand _stepRtcRemoveActivityCommand;
        private StepRtcAddActivityCommand _stepRtcAddActivityCommand;

        #endregion private fields

        #region constructors

        /// <summary>
        /// The model is assigned first so that RawFunction and FunctionName can reach it. Every
        /// collection is created here rather than left null, because the involvement setters call
        /// Clear on RtcActivities and Displays and would otherwise throw.
        /// </summary>
        public FnViewModel(FnSwitch model)
        {
            FxModel = model;
            StepDiagnosticSignals = new AsyncObservableCollection<FunctionStateViewModel>();
            // Every entry uses the same pattern: the key is the image name under CustomIcons,
            // turned into a URI at size 32 by ImageCache.ToImageUri. Adding an icon means adding
            // one more line with the same key in both places; a repeated key would make this
            // initializer throw ArgumentException.
            AvailableCustomIcons = new Dictionary<string, string>
            {
                {"IO", ImageCache.ToImageUri("CustomIcons/IO", 32)},
                {"socket", ImageCache.ToImageUri("CustomIcons/socket", 32)},
                {"riscaldamentoPavimento", ImageCache.ToImageUri("CustomIcons/riscaldamentoPavimento", 32)},
                {"pompaDiCalore", ImageCache.ToImageUri("CustomIcons/pompaDiCalore", 32)},
                {"climatizzatore", ImageCache.ToImageUri("CustomIcons/climatizzatore", 32)},
                {"asciugatrice", ImageCache.ToImageUri("CustomIcons/asciugatrice", 32)},
                {"lavatrice", ImageCache.ToImageUri("CustomIcons/lavatrice", 32)},
                {"lavastoviglie", ImageCache.ToImageUri("CustomIcons/lavastoviglie", 32)},
                {"forno", ImageCache.ToImageUri("CustomIcons/forno", 32)},
                {"TV", ImageCache.ToImageUri("CustomIcons/TV", 32)},
                {"fan", ImageCache.ToImageUri("CustomIcons/fan", 32)},
                {"irrigation1", ImageCache.ToImageUri("CustomIcons/irrigation1", 32)},
                {"irrigation2", ImageCache.ToImageUri("CustomIcons/irrigation2", 32)},
                {"irrigation3", ImageCache.ToImageUri("CustomIcons/irrigation3", 32)},
                {"irrigation4", ImageCache.ToImageUri("CustomIcons/irrigation4", 32)},
                {"irrigation5", ImageCache.ToImageUri("CustomIcons/irrigation5", 32)},
                {"irrigation6", ImageCache.ToImageUri("CustomIcons/irrigation6", 32)},
                {"valve1", ImageCache.ToImageUri("CustomIcons/valve1", 32)},
                {"valve2", ImageCache.ToImageUri("CustomIcons/valve2", 32)},
                {"valve3", ImageCache.ToImageUri("CustomIcons/valve3", 32)},
                {"away", ImageCache.ToImageUri("CustomIcons/away", 32)},
                {"camera", ImageCache.ToImageUri("CustomIcons/camera", 32)},
                {"coffeePot", ImageCache.ToImageUri("CustomIcons/coffeePot", 32)},
                {"fireDumper1", ImageCache.ToImageUri("CustomIcons/fireDumper1", 32)},
                {"fireDumper2", ImageCache.ToImageUri("CustomIcons/fireDumper2", 32)},
                {"fridge", ImageCache.ToImageUri("CustomIcons/fridge", 32)},
                {"headphones", ImageCache.ToImageUri("CustomIcons/headphones", 32)},
                {"home", ImageCache.ToImageUri("CustomIcons/home", 32)},
                {"iron", ImageCache.ToImageUri("CustomIcons/iron", 32)},
                {"pc", ImageCache.ToImageUri("CustomIcons/pc", 32)},
                {"relayClosed", ImageCache.ToImageUri("CustomIcons/relayClosed", 32)},
                {"relayOpen", ImageCache.ToImageUri("CustomIcons/relayOpen", 32)},
                {"robot", ImageCache.ToImageUri("CustomIcons/robot", 32)},
                {"stereo", ImageCache.ToImageUri("CustomIcons/stereo", 32)},
                {"telephone", ImageCache.ToImageUri("CustomIcons/telephone", 32)},
                {"tv2", ImageCache.ToImageUri("CustomIcons/tv2", 32)},
                {"vacuumCleaner", ImageCache.ToImageUri("CustomIcons/vacuumCleaner", 32)},
                {"scheduler",  ImageCache.ToImageUri("CustomIcons/scheduler", 32)},
            };
            // The default selection must be one of the keys just added above, and "IO" is.
            SelectedCustomIcon = "IO";
            RtcActivities = new AsyncObservableCollection<RtcActivityViewModel>();
            Displays = new AsyncObservableCollection<DisplayItem>();
            DisplayEditValue = new List<object>();
            // Both commands receive this view model, so they act on its state, such as
            // RtcActivities and SelectedRtcActivity.
            StepRtcRemoveActivity = new StepRtcRemoveActivityCommand(this);
            StepRtcAddActivity = new StepRtcAddActivityCommand(this);
        }

        #endregion constructors

        #region public types

        /// <summary>
        /// Step identifiers shared with the wizard. Because of nameof, each constant's value is its
        /// own name, so StepLocalCalendar equals the string "StepLocalCalendar", and renaming a
        /// constant also changes the string that callers compare against.
        /// </summary>
        public static class StepsName
        {
            public const string StepFnOptionsView = nameof(StepFnOptionsView);
            public const string StepFeedbackSignals = nameof(StepFeedbackSignals);
            public const string StepInputSignals = nameof(StepInputSignals);
            public const string StepOutputSignals = nameof(StepOutputSignals);
            public const string StepDisableAutomation = nameof(StepDisableAutomation);
            public const string StepDisableAutomationForceOutputFullyOn = nameof(StepDisableAutomationForceOutputFullyOn);
            public const string StepDisableAutomationForceOutputFullyOff = nameof(StepDisableAutomationForceOutputFullyOff);
            public const string StepSignalStatus = nameof(StepSignalStatus);
            public const string StepCurrentLocation = nameof(StepCurrentLocation);
            public const string StepLocalCalendar = nameof(StepLocalCalendar);
            public const string StepFunctionState = nameof(StepFunctionState);
            public const string StepCommandDisplay = nameof(StepCommandDisplay);
        }

        #endregion public types

        #region public properties

        /// <summary>
        /// When the value changes to a non-empty name, it is kept only in the backing field and the
        /// model is not touched. When it changes to null or empty, that value is written to the
        /// model's RawFunction.Name, and then whatever the model reports is read back into the
        /// field. The change is raised in both cases.
        /// </summary>
        public string FunctionName
        {
            get => _functionName;
            set
            {
                if (_functionName != value)
                {
                    _functionName = value;
                    if (string.IsNullOrEmpty(_functionName))
                    {
                        // This path requires FxModel and its RawFunction to be non-null.
                        FxModel.RawFunction.Name = _functionName;
                        _functionName = FxModel.RawFunction.Name;
                    }
                    OnPropertyChanged(nameof(FunctionName));
                }
            }
        }

        /// <summary>
        /// The null-conditional makes this return null instead of throwing while no model is set.
        /// </summary>
        public override IFunction RawFunction => FxModel?.RawFunction;

        public FnSwitch FxModel
        {
            get => _fxModel;
            private set
            {
                // The static Equals handles a null on either side before it calls the instance
                // Equals.
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }
        public bool StepSignalStatusIsInvolved
        {
            get => _stepSignalStatusIsInvolved;
            set
            {
                if (_stepSignalStatusIsInvolved == value) return;
                _stepSignalStatusIsInvolved = value;
                OnPropertyChanged(nameof(StepSignalStatusIsInvolved));
            }
        }

        public bool StepCurrentLocationIsInvolved
        {
            get => _stepCurrentLocationIsInvolved;
            set
            {
                if (_stepCurrentLocationIsInvolved == value) return;
                _stepCurrentLocationIsInvolved = value;
                OnPropertyChanged(nameof(StepCurrentLocationIsInvolved));
            }
        }

        /// <summary>
        /// Switching the local calendar step off first empties RtcActivities. The flag is set and
        /// announced afterwards, so a listener that reacts to the flag already sees the empty list.
        /// Switching it on adds nothing.
        /// </summary>
        public bool StepLocalCalendarIsInvolved
        {
            get => _stepLocalCalendarIsInvolved;
            set
            {
                if (_stepLocalCalendarIsInvolved != value)
                {
                    if (!value)
                    {
                        RtcActivities.Clear();
                    }
                    _stepLocalCalendarIsInvolved = value;
                    OnPropertyChanged(nameof(StepLocalCalendarIsInvolved));
                }
            }
        }

        /// <summary>
        /// Follows the same order as StepLocalCalendarIsInvolved: Displays is cleared before the
        /// flag drops to false, and turning the flag on leaves the collection as it is.
        /// </summary>
        public bool StepCommandDisplayIsInvolved
        {
            get => _stepCommandDisplayIsInvolved;
            set
            {
                if (_stepCommandDisplayIsInvolved != value)
                {
                    if (!value)
                    {
                        Displays.Clear();
                    }
                    _stepCommandDisplayIsInvolved = value;
                    OnPropertyChanged(nameof(StepCommandDisplayIsInvolved));
                }
            }
        }

        public bool StepFunctionStateIsInvolved
        {
            get => _stepFunctionStateIsInvolved;
            set
            {
                if (_stepFunctionStateIsInvolved == value) return;
                _stepFunctionStateIsInvolved = value;
                OnPropertyChanged(nameof(StepFunctionStateIsInvolved));
            }
        }

        public string CustomIconFullPath
        {
            get => _customIconFullPath;
            set
            {
                // An ordinal comparison means that a change in case alone, such as "a.png" to
                // "A.png", counts as a new value and raises a notification.
                if (string.Equals(_customIconFullPath, value, StringComparison.Ordinal)) return;
                _customIconFullPath = value;
                OnPropertyChanged(nameof(CustomIconFullPath));
            }
        }

        public UI.Core.Wizards.WizardController WizardController
        {
            get => _wizardController;
            set
            {
                if (Equals(_wizardController, value)) return;
                _wizardController = value;
                OnPropertyChanged(nameof(WizardController));
            }
        }

        /// <summary>
        /// Only five step names are handled. Any other name, including StepInputSignals or a null
        /// string, matches no case and is silently ignored. Each case goes through the property
        /// setter, so the side effects run here too; for example, ("StepCommandDisplay", false)
        /// clears Displays when the flag was true.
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
                    StepLocalCalendarIsInvolved = involved;
                    break;
                case StepsName.StepFunctionState:
                    StepFunctionStateIsInvolved = involved;
                    break;
                case StepsName.StepCommandDisplay:
                    StepCommandDisplayIsInvolved = involved;
                    break;
            }
        }

        /// <summary>
        /// Defaults to true, so every step not listed below counts as involved. For example,
        /// "StepOutputSignals" returns true and "StepLocalCalendar" returns the current flag. The
        /// step names that set and get act on are the same five.
        /// </summary>
        public override bool IsInvolvedStepGet(string stepName)
        {
            var v = true;
            switch (stepName)
            {
                case StepsName.StepSignalStatus:
                    v = StepSignalStatusIsInvolved;
                    break;
                case StepsName.StepCurrentLocation:
                    v = StepCurrentLocationIsInvolved;
                    break;
                case StepsName.StepLocalCalendar:
                    v = StepLocalCalendarIsInvolved;
                    break;
                case StepsName.StepFunctionState:
                    v = StepFunctionStateIsInvolved;
                    break;
                case StepsName.StepCommandDisplay:
                    v = StepCommandDisplayIsInvolved;
                    break;

            }
            return v;
        }

        /// <summary>
        /// Equals here compares collection references, so a new instance with the same items still
        /// raises the notification, while changes to the items are reported by the collection
        /// itself.
        /// </summary>
        public AsyncObservableCollection<DisplayItem> Displays
        {
            get => _displaysDynamicCollection;
            set
            {
                if (Equals(_displaysDynamicCollection, value))
                {
                    return;
                }
                _displaysDynamicCollection = value;
                OnPropertyChanged(nameof(Displays));
            }
        }

        /// <summary>
        /// List&lt;object&gt; does not override Equals, so only a different list instance counts as
        /// a change; editing this list in place raises no notification.
        /// </summary>
        public List<object> DisplayEditValue
        {
            get => _displayEditValue;
            set
            {
                if (Equals(_displayEditValue, value))
                {
                    return;
                }
                _displayEditValue = value;
                OnPropertyChanged(nameof(DisplayEditValue));
            }
        }

        /// <summary>
        /// These integer properties have no range check here; any int is stored as given.
        /// </summary>
        public int Command
        {
            get => _command;
            set
            {
                if (_command == value) return;
                _command = value;
                OnPropertyChanged(nameof(Command));
            }
        }

        public int StepTimerOff
        {
            get => _stepTimerOff;
            set
            {
                if (_stepTimerOff == value) return;
                _stepTimerOff = value;
                OnPropertyChanged(nameof(StepTimerOff));
            }
        }

        public Dictionary<string, string> AvailableCustomIcons
        {
            get => _availableCustomIcons;
            set
            {
                if (Equals(_availableCustomIcons, value)) return;
                _availableCustomIcons = value;
                OnPropertyChanged(nameof(AvailableCustomIcons));
            }
        }

        /// <summary>
        /// Any string is accepted, including one that is not a key of AvailableCustomIcons; nothing
        /// here checks it against the dictionary.
        /// </summary>
        public string SelectedCustomIcon
        {
            get => _selectedCustomIcon;
            set
            {
                if (string.Equals(_selectedCustomIcon, value, StringComparison.Ordinal)) return;
                _selectedCustomIcon = value;
                OnPropertyChanged(nameof(SelectedCustomIcon));
            }
        }

        /// <summary>
        /// The minimum, maximum and current timeout values are stored independently; nothing here
        /// keeps the current value between the other two or the minimum below the maximum.
        /// </summary>
        public int StepDisableTimeoutMinValue
        {
            get => _stepDisableTimeoutMinValue;
            set
            {
                if (_stepDisableTimeoutMinValue == value) return;
                _stepDisableTimeoutMinValue = value;
                OnPropertyChanged(nameof(StepDisableTimeoutMinValue));
            }
        }

        public int StepDisableTimeoutMaxValue
        {
            get => _stepDisableTimeoutMaxValue;
            set
            {
                if (_stepDisableTimeoutMaxValue == value) return;
                _stepDisableTimeoutMaxValue = value;
                OnPropertyChanged(nameof(StepDisableTimeoutMaxValue));
            }
        }

        public int StepDisableTimeoutCurrentValue
        {
            get => _stepDisableTimeoutCurrentValue;
            set
            {
                if (_stepDisableTimeoutCurrentValue == value) return;
                _stepDisableTimeoutCurrentValue = value;
                OnPropertyChanged(nameof(StepDisableTimeoutCurrentValue));
            }
        }

        public ObservableCollection<FunctionStateViewModel> StepDiagnosticSignals
        {
            get => _stepDiagnoticSignals;
            set
            {
                if (Equals(_stepDiagnoticSignals, value)) return;
                _stepDiagnoticSignals = value;
                OnPropertyChanged(nameof(StepDiagnosticSignals));
            }
        }

        public AsyncObservableCollection<RtcActivityViewModel> RtcActivities
        {
            get => _rtcActivities;
            set
            {
                if (Equals(_rtcActivities, value)) return;
                _rtcActivities = value;
                OnPropertyChanged(nameof(RtcActivities));
            }
        }

        /// <summary>
        /// Bound selection in RtcActivities; nothing here checks that the selected item belongs to
        /// that collection.
        /// </summary>
        public RtcActivityViewModel SelectedRtcActivity
        {
            get => _selectedRtcActivity;
            set
            {
                if (Equals(_selectedRtcActivity, value)) return;
                _selectedRtcActivity = value;
                OnPropertyChanged(nameof(SelectedRtcActivity));
            }
        }

        public StepRtcRemoveActivityCommand StepRtcRemoveActivity
        {
            get => _stepRtcRemoveActivityCommand;
            set
            {
                if (Equals(_stepRtcRemoveActivityCommand, value)) return;
                _stepRtcRemoveActivityCommand = value;
                OnPropertyChanged(nameof(StepRtcRemoveActivity));
            }
        }

        public StepRtcAddActivityCommand StepRtcAddActivity
        {
            get => _stepRtcAddActivityCommand;
            set
            {
                if (Equals(_stepRtcAddActivityCommand, value)) return;
                _stepRtcAddActivityCommand = value;
                OnPropertyChanged(nameof(StepRtcAddActivity));
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Plain text/key pair kept in Displays; it raises no change notifications, so editing Text or
    /// Key after binding is not reported.
    /// </summary>
    public class DisplayItem
    {
        public string Text { get; set; }
        public int Key { get; set; }
    }


    /// <summary>
    /// Presents one IElement as a list row with a fixed index, a grouping index, a bold flag and a
    /// radio-button flag, all fixed at construction. Only the element's visibility can be changed
    /// later.
    /// </summary>
    public class FunctionStateViewModel : BaseViewModel, IDisposable
    {
        #region private fields

        private IElement _iElement;
        private readonly int _indexForGrouing;
        private readonly int _indice;
        private readonly bool _isInBold;
        private readonly bool _isRadiobuttonEnable;

        #endregion private fields

        #region constructors

        /// <summary>
        /// functionsInvolved must not be null, because its Count is read. The radio button is
        /// disabled only when at least one function is involved and the element is an ISignal. For
        /// example, a signal with two involved functions gives false, while the same signal with an
        /// empty list, or a non-signal with any list, gives true.
        /// </summary>
        public FunctionStateViewModel(IElement functionState, IList<IFunction> functionsInvolved, int index, int indexForGrouing, bool IsInBold)
        {
            _isInBold = IsInBold;
            _iElement = functionState;
            _indice = index;
            _indexForGrouing = indexForGrouing;
            if (functionsInvolved.Count > 0 && functionState is ISignal)
            {
                _isRadiobuttonEnable = false;
            }
            else
            {
                _isRadiobuttonEnable = true;
            }
        }

        #endregion constructors

        #region public properties

        public IElement IElementObject => _iElement;

        public bool IsRadiobuttonEnable => _isRadiobuttonEnable;

        public bool IsInBold => _isInBold;

        public int IndexGrouping => _indexForGrouing;

        public int Index => _indice;

        /// <summary>
        /// A null element, including one after Dispose, gives an empty name instead of throwing.
        /// </summary>
        public string FunctionStateName => _iElement is null ? string.Empty : _iElement.Name;

        public bool FunctionStateVisibility
        {
            // Any Visibilities value other than Hidden reads as true, so the getter reports only
            // whether the element is hidden or not.
            get => _iElement is null ? false : _iElement.Visibility != Visibilities.Hidden;
            set
            {
                // The comparison goes through the getter, so setting true on an element whose
                // Visibility is some non-Hidden value other than Visible returns early and keeps
                // that value. Only a real hidden or shown change writes Visible or Hidden.
                if (FunctionStateVisibility == value)
                {
                    return;
                }

                // With no element there is nothing to change, so the setter returns without
                // raising a notification and the getter keeps reporting false.
                if (_iElement is null)
                {

                    return;
                }
                else
                {
                    _iElement.Visibility = value ? Visibilities.Visible : Visibilities.Hidden;
                    OnPropertyChanged(nameof(FunctionStateVisibility));
                }
            }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Dispose only drops the element reference; afterwards FunctionStateName is empty,
        /// FunctionStateVisibility reads false, and its setter does nothing. IElementObject also
        /// returns null after this.
        /// </summary>
        public void Dispose()
        {
            _iElement = null;
        }

        #endregion public methods
    }
}
