/*
 * Holds the display state of one function row: identity and name fields, four collections of
 * sub-rows, three edit commands, and a long list of icon Visibility and label properties that
 * start Collapsed or empty. The constructor creates empty collections and resets the icons. Init
 * must then be called with the owning UcFunctionViewModel, which builds the commands against it
 * and initialises the parameter rows present at that moment. Sub-rows come in through the Add
 * methods, which point each row back at this one, and leave through RemoveConsumedSignalByKey or
 * Dismiss. Every setter skips an unchanged value and otherwise calls OnPropertyChanged; two of
 * them also drive CommandFx or the base animation, and rows compare equal by FxId alone.
 */
using System;
using FENTATIA.UI.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Row;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    /// <summary>
    /// Equality, hashing and both operators depend on FxId alone. Two instances with the same id
    /// therefore count as one in a HashSet or as a dictionary key, even when their names,
    /// locations, sub-rows or icons differ.
    /// </summary>
    public class RowFunctionViewModel : RowFunctionBaseViewModel
    {
        #region public params

        /// <summary>
        /// Assigned by Init and passed to each command and parameter row built there. It is null
        /// from construction until the first Init call.
        /// </summary>
        private UcFunctionViewModel _ucFunctionViewModel;
        public UcFunctionViewModel UcFunctionViewModel
        {
            get => _ucFunctionViewModel;
            private set
            {
                // The static object.Equals returns true when both are null or the same reference,
                // and otherwise defers to the stored value's Equals. An equal but different
                // instance is therefore not stored and raises no notification.
                if (Equals(_ucFunctionViewModel, value)) return;
                _ucFunctionViewModel = value;
                // Called only after the field holds the new value, so a handler that reads
                // UcFunctionViewModel sees the new owner.
                OnPropertyChanged(nameof(UcFunctionViewModel));
            }
        }

        /// <summary>
        /// Builds an empty but usable row. The collections exist, so the Add methods, GetAllRows
        /// and Dismiss work before Init. The commands stay null until Init supplies the
        /// UcFunctionViewModel they need.
        /// </summary>
        public RowFunctionViewModel()
        {
            AdditionalStates = new AsyncObservableCollection<SubRowFunctionStateAdditionalViewModel>();
            ConsumedSignals = new AsyncObservableCollection<SubRowFunctionConsumedSignalViewModel>();
            Parameters = new AsyncObservableCollection<SubRowFunctionParameterViewModel>();
            FunctionStates = new AsyncObservableCollection<SubRowFunctionStateViewModel>();
            // These nulls are what make Init build the commands, since Init constructs each one
            // only while it is null. The backing fields are already null, so each setter's guard
            // sees null equal to null and raises nothing here.
            EditFunction = null;
            EditLocation = null;
            EditSmartLightParameters = null;
            // IsVisible is the only flag raised to true during construction. _isVisible starts
            // false, so this assignment passes the guard and calls OnPropertyChanged.
            IsVisible = true;
            // Runs after the collections and flags are set. It switches every listed icon
            // Visibility from the enum default, Visible, to Collapsed and empties the four label
            // texts before the constructor returns.
            InitIconVisibility();
        }

        /// <summary>
        /// Attaches the row to its owning UcFunctionViewModel; until this runs, EditFunction,
        /// EditLocation and EditSmartLightParameters are null. A second call replaces
        /// UcFunctionViewModel and reinitialises the current parameter rows. It keeps the commands
        /// created on the first call, which were built from the first view model. Parameter rows
        /// added later through AddParameters are not initialised by this method until it is called
        /// again.
        /// </summary>
        public void Init(UcFunctionViewModel ucFunctionViewModel)
        {
            UcFunctionViewModel = ucFunctionViewModel;
            // Each command is built from both the owner view model and this row. The null checks
            // keep any command that already exists, whether an earlier Init built it or a caller
            // assigned it through the public setter.
            if (EditFunction == null) EditFunction = new EditFunctionCommand(UcFunctionViewModel, this);
            if (EditLocation == null) EditLocation = new EditLocationCommand(UcFunctionViewModel, this);
            if (EditSmartLightParameters == null) EditSmartLightParameters = new EditSmartLightParametersCommand(UcFunctionViewModel, this);
            // Each parameter row receives the same owner view model that was passed in. An empty
            // Parameters collection makes this loop do nothing.
            foreach (var subRowParameter in Parameters)
                subRowParameter.Init(ucFunctionViewModel);
        }

        /// <summary>
        /// Gathers the sub-rows of all four collections into one new set typed as the shared base
        /// class. Being a HashSet, the result has no defined order, and rows that the elements' own
        /// Equals and GetHashCode treat as equal appear once. For example, two mutually equal
        /// consumed-signal rows plus three distinct parameter rows give four entries. Changing the
        /// returned set leaves the four collections untouched.
        /// </summary>
        public HashSet<RowFunctionBaseViewModel> GetAllRows()
        {
            // The first collection seeds the set. Each of the next three is copied into a
            // temporary HashSet and merged with UnionWith, which adds only elements not already
            // present.
            var returnHashSet = new HashSet<RowFunctionBaseViewModel>(AdditionalStates);
            returnHashSet.UnionWith(new HashSet<RowFunctionBaseViewModel>(ConsumedSignals));
            returnHashSet.UnionWith(new HashSet<RowFunctionBaseViewModel>(Parameters));
            returnHashSet.UnionWith(new HashSet<RowFunctionBaseViewModel>(FunctionStates));
            return returnHashSet;
        }

        /// <summary>
        /// Tears the row down: each parameter row gets its own Dismiss call, then all four
        /// collections are emptied. The other three kinds of sub-row are only removed, not
        /// dismissed. Removed rows keep the OwnerFunctionRowViewModel they were given, and the
        /// commands, CommandFx and UcFunctionViewModel stay in place.
        /// </summary>
        public void Dismiss()
        {
            // Parameter rows are dismissed first, while they can still be enumerated through
            // Parameters. After Clear they could no longer be reached from here.
            foreach (var subParameter in Parameters)
                subParameter.Dismiss();
            // The clears run on the calling thread, unlike the removal in
            // RemoveConsumedSignalByKey, which is handed to the dispatcher.
            Parameters?.Clear();
            AdditionalStates?.Clear();
            ConsumedSignals?.Clear();
            FunctionStates?.Clear();
        }

        #endregion public params

        #region other props

        private EditFunctionCommand _editFunction;

        /// <summary>
        /// A command assigned here before Init survives Init's null check instead of being
        /// replaced. Assigning null after Init leaves the row without this command until the next
        /// Init call builds one.
        /// </summary>
        public EditFunctionCommand EditFunction
        {
            get => _editFunction;
            set
            {
                if (Equals(_editFunction, value)) return;
                _editFunction = value;
                OnPropertyChanged(nameof(EditFunction));
            }
        }

        private EditLocationCommand _editLocation;

        /// <summary>
        /// Follows the same rule as EditFunction: Init creates it only while it is null, so a value
        /// set here first wins.
        /// </summary>
        public EditLocationCommand EditLocation
        {
            get => _editLocation;
            set
            {
                if (Equals(_editLocation, value)) return;
                _editLocation = value;
                OnPropertyChanged(nameof(EditLocation));
            }
        }

        private AsyncObservableCollection<SubRowFunctionStateAdditionalViewModel> _additionalStates;

        /// <summary>
        /// Replacing the collection through this setter skips the owner assignment that
        /// AddAdditionalStates performs, so rows in a collection set this way keep whatever owner
        /// they had. AddAdditionalStates, GetAllRows and Dismiss act on whichever instance is
        /// current when they are called.
        /// </summary>
        public AsyncObservableCollection<SubRowFunctionStateAdditionalViewModel> AdditionalStates
        {
            get => _additionalStates;
            set
            {
                if (Equals(_additionalStates, value)) return;
                _additionalStates = value;
                OnPropertyChanged(nameof(AdditionalStates));
            }
        }

        /// <summary>
        /// Appends rows in the order given; an empty sequence changes nothing and a null one makes
        /// the foreach throw. This loop does not look for rows already present.
        /// </summary>
        public void AddAdditionalStates(IEnumerable<SubRowFunctionStateAdditionalViewModel> rowsToAdd)
        {
            foreach (var descriptionRow in rowsToAdd)
            {
                // The owner is set before the row joins the collection, so anything reacting to
                // the collection change already sees the row pointing at this
                // RowFunctionViewModel.
                descriptionRow.OwnerFunctionRowViewModel = this;
                AdditionalStates.Add(descriptionRow);
            }
        }

        //------------------------------------------------------------------

        private AsyncObservableCollection<SubRowFunctionConsumedSignalViewModel> _consumedSignals;

        /// <summary>
        /// ConsumedSignals is the only collection with a keyed removal method.
        /// RemoveConsumedSignalByKey matches its rows by their DictionaryKey.
        /// </summary>
        public AsyncObservableCollection<SubRowFunctionConsumedSignalViewModel> ConsumedSignals
        {
            get => _consumedSignals;
            set
            {
                if (Equals(_consumedSignals, value)) return;
                _consumedSignals = value;
                OnPropertyChanged(nameof(ConsumedSignals));
            }
        }

        /// <summary>
        /// Follows the same pattern as AddAdditionalStates: owner first, then the row is appended
        /// on the calling thread. Only removal, not adding, is routed through the dispatcher.
        /// </summary>
        public void AddConsumedSignals(IEnumerable<SubRowFunctionConsumedSignalViewModel> rowsToAdd)
        {
            foreach (var descriptionRow in rowsToAdd)
            {
                descriptionRow.OwnerFunctionRowViewModel = this;
                ConsumedSignals.Add(descriptionRow);
            }
        }

        /// <summary>
        /// Removes the consumed-signal row whose DictionaryKey equals the given string. The lookup
        /// runs on the caller's thread; only the removal is handed to InvokeIfRequired on the
        /// application dispatcher at Normal priority. If no key matches, nothing happens.
        /// </summary>
        public void RemoveConsumedSignalByKey(string dictionaryKey)
        {
            // SingleOrDefault treats the key as unique: no match gives null, one match gives that
            // row, and two or more throw InvalidOperationException here. That exception is outside
            // the try block, so it reaches the caller. The string == comparison is ordinal and
            // case-sensitive, and a null key matches rows whose key is null.
            var toBeRemove = ConsumedSignals.SingleOrDefault(c => c.DictionaryKey == dictionaryKey);
            // Without a match, the dispatcher is not called at all.
            if (toBeRemove != null)
                Application.Current.Dispatcher.InvokeIfRequired(() =>
                {
                    // An exception from Remove is caught and written to the console rather than
                    // passed on. The caller gets no sign that the row is still in the collection.
                    try
                    {
                        ConsumedSignals.Remove(toBeRemove);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }, DispatcherPriority.Normal);
        }

        //------------------------------------------------------------------

        private AsyncObservableCollection<SubRowFunctionParameterViewModel> _parameters;

        /// <summary>
        /// Parameter rows are the only sub-rows that Init initialises and Dismiss dismisses one by
        /// one. A collection assigned here becomes the one those methods iterate, and no owners are
        /// set on its rows.
        /// </summary>
        public AsyncObservableCollection<SubRowFunctionParameterViewModel> Parameters
        {
            get => _parameters;
            set
            {
                if (Equals(_parameters, value)) return;
                _parameters = value;
                OnPropertyChanged(nameof(Parameters));
            }
        }

        /// <summary>
        /// Appends parameter rows with this row as owner but does not call Init on them. Rows added
        /// after Init has run have not been through Init until the next Init call.
        /// </summary>
        public void AddParameters(IEnumerable<SubRowFunctionParameterViewModel> rowsToAdd)
        {
            foreach (var parameterRow in rowsToAdd)
            {
                parameterRow.OwnerFunctionRowViewModel = this;
                Parameters.Add(parameterRow);
            }
        }

        //------------------------------------------------------------------

        private AsyncObservableCollection<SubRowFunctionStateViewModel> _functionStates;

        /// <summary>
        /// Like AdditionalStates, this collection is filled through its Add method, merged by
        /// GetAllRows and emptied by Dismiss with no per-row teardown.
        /// </summary>
        public AsyncObservableCollection<SubRowFunctionStateViewModel> FunctionStates
        {
            get => _functionStates;
            set
            {
                if (Equals(_functionStates, value)) return;
                _functionStates = value;
                OnPropertyChanged(nameof(FunctionStates));
            }
        }

        /// <summary>
        /// For each row in input order, the owner is set first and the row is then appended.
        /// </summary>
        public void AddFunctionStates(IEnumerable<SubRowFunctionStateViewModel> rowsToAdd)
        {
            foreach (var functionRow in rowsToAdd)
            {
                functionRow.OwnerFunctionRowViewModel = this;
                FunctionStates.Add(functionRow);
            }
        }

        private EditSmartLightParametersCommand _editSmartLightParameters;

        /// <summary>
        /// This is the third command Init creates under the same null check, so a value assigned
        /// here before Init is kept.
        /// </summary>
        public EditSmartLightParametersCommand EditSmartLightParameters
        {
            get => _editSmartLightParameters;
            set
            {
                if (Equals(_editSmartLightParameters, value)) return;
                _editSmartLightParameters = value;
                OnPropertyChanged(nameof(EditSmartLightParameters));
            }
        }

        //------------------------------------------------------------------

        private int _fxId;

        /// <summary>
        /// FunctionId
        /// </summary>
        public int FxId
        {
            get => _fxId;
            // FxId is the row's identity for Equals, GetHashCode and ==. Changing it on a row
            // already stored in a HashSet or used as a dictionary key leaves the row filed under
            // its old hash, where lookups no longer find it.
            set
            {
                if (_fxId == value) return;
                _fxId = value;
                OnPropertyChanged(nameof(FxId));
            }
        }

        private string _fxName;

        public string FxName
        {
            get => _fxName;
            set
            {
                // The ordinal comparison treats a case-only change, such as "lamp" to "Lamp", as a
                // change and notifies it, while null replaced by null is not notified. The other
                // string properties of this class use the same check.
                if (string.Equals(_fxName, value, StringComparison.Ordinal)) return;
                _fxName = value;
                OnPropertyChanged(nameof(FxName));
            }
        }

        /// <summary>
        /// FxLocationName and LocationName are separate strings; setting one does not update the
        /// other.
        /// </summary>
        private string _fxLocationName;

        public string FxLocationName
        {
            get => _fxLocationName;
            set
            {
                if (string.Equals(_fxLocationName, value, StringComparison.Ordinal)) return;
                _fxLocationName = value;
                OnPropertyChanged(nameof(FxLocationName));
            }
        }

        private bool _fxIsInContext;

        public bool FxIsInContext
        {
            get => _fxIsInContext;
            set
            {
                if (_fxIsInContext == value) return;
                _fxIsInContext = value;
                OnPropertyChanged(nameof(FxIsInContext));
            }
        }

        private string _fxPartNumber;

        public string FxPartNumber
        {
            get => _fxPartNumber;
            set
            {
                if (string.Equals(_fxPartNumber, value, StringComparison.Ordinal)) return;
                _fxPartNumber = value;
                OnPropertyChanged(nameof(FxPartNumber));
            }
        }

        /// <summary>
        /// The path is stored and notified exactly as given; this class neither checks nor loads
        /// it.
        /// </summary>
        private string _fxImagePath;

        public string FxImagePath
        {
            get => _fxImagePath;
            set
            {
                if (string.Equals(_fxImagePath, value, StringComparison.Ordinal)) return;
                _fxImagePath = value;
                OnPropertyChanged(nameof(FxImagePath));
            }
        }

        private string _fxImageTooltip;

        public string FxImageTooltip
        {
            get => _fxImageTooltip;
            set
            {
                if (string.Equals(_fxImageTooltip, value, StringComparison.Ordinal)) return;
                _fxImageTooltip = value;
                OnPropertyChanged(nameof(FxImageTooltip));
            }
        }

        private int _locationId;

        /// <summary>
        /// LocationId is separate from FxId and plays no part in equality, so two rows with the
        /// same FxId but different LocationId values still compare equal.
        /// </summary>
        public int LocationId
        {
            get => _locationId;
            set
            {
                if (_locationId == value) return;
                _locationId = value;
                OnPropertyChanged(nameof(LocationId));
            }
        }

        private string _locationImagePath;

        public string LocationImagePath
        {
            get => _locationImagePath;
            set
            {
                if (string.Equals(_locationImagePath, value, StringComparison.Ordinal)) return;
                _locationImagePath = value;
                OnPropertyChanged(nameof(LocationImagePath));
            }
        }

        private string _locationName;

        public string LocationName
        {
            get => _locationName;
            set
            {
                if (string.Equals(_locationName, value, StringComparison.Ordinal)) return;
                _locationName = value;
                OnPropertyChanged(nameof(LocationName));
            }
        }

        private bool _isRowSelected;

        /// <summary>
        /// Neither InitIconVisibility nor Dismiss resets this flag, so it keeps its value across
        /// both calls.
        /// </summary>
        public bool IsRowSelected
        {
            get => _isRowSelected;
            set
            {
                if (_isRowSelected == value) return;
                _isRowSelected = value;
                OnPropertyChanged(nameof(IsRowSelected));
            }
        }

        /// <summary>
        /// Starts false, the same value InitIconVisibility assigns. The constructor's call to that
        /// method therefore stops at the setter's equality check and never touches CommandFx.
        /// </summary>
        private bool _isCommandPanelVisible;

        /// <summary>
        /// Shows or hides this row's command panel and keeps CommandFx's own flag in step with it.
        /// </summary>
        public bool IsCommandPanelVisible
        {
            get => _isCommandPanelVisible;
            set
            {
                if (_isCommandPanelVisible != value)
                {
                    _isCommandPanelVisible = value;
                    OnPropertyChanged(nameof(IsCommandPanelVisible));
                    // When CommandFx is null, only this row's flag changes. Assigning CommandFx
                    // later does not copy the flag across, so the two can disagree until this flag
                    // next changes.
                    if (CommandFx != null)
                    {
                        // The flag is copied to CommandFx after this row has called
                        // OnPropertyChanged, both when showing and when hiding.
                        CommandFx.IsCommandPanelVisible = _isCommandPanelVisible;
                        // Only a change to true asks CommandFx to refresh its panel; a change to
                        // false just copies the flag.
                        if (value)
                        {
                            // Any exception from UpdateCommandPannelVisibility is discarded. The
                            // flag then stays true on both this row and CommandFx even though the
                            // refresh did not finish.
                            try
                            {
                                CommandFx.UpdateCommandPannelVisibility();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }

        private CommandViewModel _commandFx;

        /// <summary>
        /// Replacing CommandFx neither pushes IsCommandPanelVisible to the new instance nor calls
        /// UpdateCommandPannelVisibility. Only a later change of IsCommandPanelVisible does that.
        /// </summary>
        public CommandViewModel CommandFx
        {
            get => _commandFx;
            set
            {
                if (Equals(_commandFx, value)) return;
                _commandFx = value;
                OnPropertyChanged(nameof(CommandFx));
            }
        }

        private Visibility _isButtonEditParameterVisible;

        /// <summary>
        /// This Visibility is not in InitIconVisibility's chain, so it keeps the enum default,
        /// Visible, until something assigns it.
        /// </summary>
        public Visibility IsButtonEditParameterVisible
        {
            get => _isButtonEditParameterVisible;
            set
            {
                if (_isButtonEditParameterVisible == value) return;
                _isButtonEditParameterVisible = value;
                OnPropertyChanged(nameof(IsButtonEditParameterVisible));
            }
        }

        private bool _fxHasCommand;

        /// <summary>
        /// This flag is independent of CommandFx: setting CommandFx does not change it, and the
        /// IsCommandPanelVisible setter tests CommandFx for null rather than reading this flag.
        /// </summary>
        public bool FxHasCommand
        {
            get => _fxHasCommand;
            set
            {
                if (_fxHasCommand == value) return;
                _fxHasCommand = value;
                OnPropertyChanged(nameof(FxHasCommand));
            }
        }

        private string _principalFunctionState;

        /// <summary>
        /// Besides calling OnPropertyChanged, a changed value starts the base class animation
        /// through BaseStartAnimation. An unchanged value does neither.
        /// </summary>
        public string PrincipalFunctionState
        {
            get => _principalFunctionState;
            set
            {
                // String != compares contents ordinally. Assigning an equal string built elsewhere
                // does not restart the animation, while a case-only difference does.
                if (_principalFunctionState != value)
                {
                    _principalFunctionState = value;
                    OnPropertyChanged(nameof(PrincipalFunctionState));
                    // Runs after OnPropertyChanged, on every change, including a change to or from
                    // null.
                    BaseStartAnimation();
                }
            }
        }

        private double _principalFunctionStateAsDouble;

        /// <summary>
        /// Because double == treats NaN as unequal to itself, setting NaN when the value is already
        /// NaN passes the guard and notifies again each time. 0.0 and -0.0 compare equal, so
        /// switching between them raises nothing. This value is not tied to PrincipalFunctionState;
        /// setting one leaves the other as it was.
        /// </summary>
        public double PrincipalFunctionStateAsDouble
        {
            get => _principalFunctionStateAsDouble;
            set
            {
                if (_principalFunctionStateAsDouble == value) return;
                _principalFunctionStateAsDouble = value;
                OnPropertyChanged(nameof(PrincipalFunctionStateAsDouble));
            }
        }

        private bool _isExpandedAdditionalState;

        /// <summary>
        /// The four IsExpanded flags start false and are not touched by InitIconVisibility or
        /// Dismiss. Clearing a collection leaves its flag as it was.
        /// </summary>
        public bool IsExpandedAdditionalState
        {
            get => _isExpandedAdditionalState;
            set
            {
                if (_isExpandedAdditionalState == value) return;
                _isExpandedAdditionalState = value;
                OnPropertyChanged(nameof(IsExpandedAdditionalState));
            }
        }

        private bool _isExpandedConsumedSignals;

        public bool IsExpandedConsumedSignals
        {
            get => _isExpandedConsumedSignals;
            set
            {
                if (_isExpandedConsumedSignals == value) return;
                _isExpandedConsumedSignals = value;
                OnPropertyChanged(nameof(IsExpandedConsumedSignals));
            }
        }

        private bool _isExpandedParameters;

        public bool IsExpandedParameters
        {
            get => _isExpandedParameters;
            set
            {
                if (_isExpandedParameters == value) return;
                _isExpandedParameters = value;
                OnPropertyChanged(nameof(IsExpandedParameters));
            }
        }

        private bool _isExpandedFunctionStates;

        public bool IsExpandedFunctionStates
        {
            get => _isExpandedFunctionStates;
            set
            {
                if (_isExpandedFunctionStates == value) return;
                _isExpandedFunctionStates = value;
                OnPropertyChanged(nameof(IsExpandedFunctionStates));
            }
        }

        private bool _isVisible;

        /// <summary>
        /// Only the constructor assigns this, setting it to true. InitIconVisibility does not reset
        /// it.
        /// </summary>
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value) return;
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        #endregion other props

        #region visibility/lable content control

        /// <summary>
        /// Puts the status icons into their hidden starting state. Every Visibility named in the
        /// chain becomes Collapsed, the four label texts become empty, and the command panel flag
        /// becomes false. Being internal, it can also be called again from the same assembly to
        /// reset a row; each setter still notifies only values that actually change.
        /// </summary>
        internal void InitIconVisibility()
        {
            // A chained assignment takes the value of its right-hand side, so Visibility.Collapsed
            // is handed to each setter without any getter being read back. Collapsed hides the
            // icon and also gives up its layout space, unlike Hidden. Icons already Collapsed
            // raise no notification. A new icon property stays Visible unless it is added to this
            // chain.
            DisableOffVisibility = DisableOnVisibility = 
                EnergySaveOffVisibility = EnergySave000Visibility = EnergySave020Visibility = EnergySave040Visibility = EnergySave060Visibility = EnergySave080Visibility = EnergySave100Visibility =
                LoadDisconnectedOnVisibility = LoadDisconnectedOffVisibility =
                OverrideOffActiveVisibility = OverrideOffNotActiveVisibility = OverrideOnActiveVisibility = OverrideOnNotActiveVisibility =
                PirOnVisibility = PirOffVisibility =
                LuxmeterDayVisibility = LuxmeterNightVisibility = LuxmeterCloudVisibility =
                WindNormalVisibility = WindStrongVisibility = WindWeakVisibility =
                TempHighVisibility = TempLowVisibility =
                TempHeatTOffVisibility = TempHeatT1Visibility = TempHeatT2Visibility = TempHeatT3Visibility = TempHeatTManVisibility =
                TempHeatOverrideOnActiveVisibility = TempHeatOverrideOnNotActiveVisibility = TempHeatOverrideOffActiveVisibility = TempHeatOverrideOffNotActiveVisibility =
                TempCoolTOffVisibility = TempCoolT1Visibility = TempCoolT2Visibility = TempCoolT3Visibility = TempCoolTManVisibility =
                TempCoolOverrideOnActiveVisibility = TempCoolOverrideOnNotActiveVisibility = TempCoolOverrideOffActiveVisibility = TempCoolOverrideOffNotActiveVisibility =
                PlayMasterVisibility = PlayZone1Visibility = PlayZone2Visibility =
                WorkingModeStateLuxActiveVisibility = WorkingModeStateAutoColourVisibility = WorkingModeStateForceActiveVisibility = WorkingModeStateDisableAutomationActiveVisibility = WorkingModeStateVirtualOffActiveVisibility = WorkingModeStateLuxSafeActiveVisibility = WorkingModeStateDimmerSafeActiveVisibility =
                AutomationStateRoomPresenceStatusVisibility = AutomationStateNightTimeStatusVisibility = AutomationStateDayTimeStatusVisibility = AutomationStateRtcStatusVisibility = AutomationStateNearPresenceStatusVisibility =
                RtcStatusOnVisibility = RtcStatusOffVisibility =
                IsModeOffOrOnVisibility = IsModeDimmerOrConstantVisibility = IsModeTcAutoOrManualVisibility =
                IsStressLightActiveVisibility = IsStressLightOFForONVisibility = IsVirtualOffActiveVisibility =
                IsConstantSafeModeActiveVisibility = IsDimmerSafeModeActiveVisibility = IsSequenceARunnigVisibility = IsSequenceBRunnigVisibility =
                IsCalibrationActiveVisibility = IsPlayBackActiveVisibility =
                AdditionalLabel1Visibility = AdditionalLabel2Visibility = AdditionalLabel3Visibility = AdditionalLabel4Visibility =
                AstronomicalClockIconStatusErrorVisibility =
                SmartLighWorkLightOFFVisibility = SmartLighWorkLightONVisibility =
                SmartLighWorkRtcOFFVisibility = SmartLighWorkRtcONVisibility = SmartLighWorkNightTimeOFFVisibility =
                SmartLighWorkNightTimeONVisibility = SmartLighWorkDayTimeOFFVisibility =
                SmartLighWorkDayTimeONVisibility = SmartLighWorkPresenceOFFVisibility =
                SmartLighWorkPresenceONVisibility = SmartLighWorkDisableOFFVisibility =
                SmartLighWorkDisableONVisibility = SmartLighWorkdeviceErrorVisibility =
                SmartLighWorkSafeConstantVisibility = SmartLighWorkStressFlashVisibility =
                SmartLighWorkStressOnVisibility = SmartLighWorkForceOffVisibility =
                SmartLighWorkForceOnVisibility = SmartLighWorkPlayBackBVisibility =
                SmartLighWorkNearPresenceVisibility = SmartLighWorkVirtualOFFVisibility =
                SmartLighWorkSequenceBVisibility = SmartLighWorkSequenceAVisibility =
                SmartLighWorkCalibrationVisibility = SmartLighWorkTcManualVisibility =
                SmartLighWorkTcAutoVisibility = SmartLighWorkConstantVisibility =
                SmartLighWorkDimmerVisibility = Visibility.Collapsed;


            // Labels are reset to empty strings, not null. A later assignment of null therefore
            // differs under the ordinal check and is notified.
            AdditionalLabel1Content = AdditionalLabel2Content = AdditionalLabel3Content = AdditionalLabel4Content = string.Empty;

            // Set after the icons. Since the field is false unless the panel was open, this
            // reaches CommandFx only in that case; CommandFx then receives false and no refresh is
            // requested.
            IsCommandPanelVisible = false;
        }


        #region energysave cat

        private Visibility _disableOffVisibility;

        /// <summary>
        /// The Off and On icons of this pair are separate properties that the class does not keep
        /// mutually exclusive. A caller that wants only one to show collapses the other itself, and
        /// the same holds for the other On/Off pairs below.
        /// </summary>
        public Visibility DisableOffVisibility
        {
            get => _disableOffVisibility;
            set
            {
                if (_disableOffVisibility == value) return;
                _disableOffVisibility = value;
                OnPropertyChanged(nameof(DisableOffVisibility));
            }
        }

        private Visibility _disableOnVisibility;

        public Visibility DisableOnVisibility
        {
            get => _disableOnVisibility;
            set
            {
                if (_disableOnVisibility == value) return;
                _disableOnVisibility = value;
                OnPropertyChanged(nameof(DisableOnVisibility));
            }
        }

        private Visibility _energySaveOffVisibility;

        /// <summary>
        /// EnergySaveOff and the numbered icons are independent properties. Nothing here maps a
        /// level to one of them, so whoever sets them decides which are Visible.
        /// </summary>
        public Visibility EnergySaveOffVisibility
        {
            get => _energySaveOffVisibility;
            set
            {
                if (_energySaveOffVisibility == value) return;
                _energySaveOffVisibility = value;
                OnPropertyChanged(nameof(EnergySaveOffVisibility));
            }
        }

        private Visibility _energySave000Visibility;

        public Visibility EnergySave000Visibility
        {
            get => _energySave000Visibility;
            set
            {
                if (_energySave000Visibility == value) return;
                _energySave000Visibility = value;
                OnPropertyChanged(nameof(EnergySave000Visibility));
            }
        }

        private Visibility _energySave020Visibility;

        public Visibility EnergySave020Visibility
        {
            get => _energySave020Visibility;
            set
            {
                if (_energySave020Visibility == value) return;
                _energySave020Visibility = value;
                OnPropertyChanged(nameof(EnergySave020Visibility));
            }
        }

        private Visibility _energySave040Visibility;

        public Visibility EnergySave040Visibility
        {
            get => _energySave040Visibility;
            set
            {
                if (_energySave040Visibility == value) return;
                _energySave040Visibility = value;
                OnPropertyChanged(nameof(EnergySave040Visibility));
            }
        }

        private Visibility _energySave060Visibility;

        public Visibility EnergySave060Visibility
        {
            get => _energySave060Visibility;
            set
            {
                if (_energySave060Visibility == value) return;
                _energySave060Visibility = value;
                OnPropertyChanged(nameof(EnergySave060Visibility));
            }
        }

        private Visibility _energySave080Visibility;

        public Visibility EnergySave080Visibility
        {
            get => _energySave080Visibility;
            set
            {
                if (_energySave080Visibility == value) return;
                _energySave080Visibility = value;
                OnPropertyChanged(nameof(EnergySave080Visibility));
            }
        }

        private Visibility _energySave100Visibility;

        public Visibility EnergySave100Visibility
        {
            get => _energySave100Visibility;
            set
            {
                if (_energySave100Visibility == value) return;
                _energySave100Visibility = value;
                OnPropertyChanged(nameof(EnergySave100Visibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _loadDisconnectedOnVisibility;

        /// <summary>
        /// The guard compares the full Visibility value, so a switch between Hidden and Collapsed
        /// is notified even though the icon is invisible in both states.
        /// </summary>
        public Visibility LoadDisconnectedOnVisibility
        {
            get => _loadDisconnectedOnVisibility;
            set
            {
                if (_loadDisconnectedOnVisibility == value) return;
                _loadDisconnectedOnVisibility = value;
                OnPropertyChanged(nameof(LoadDisconnectedOnVisibility));
            }
        }

        private Visibility _loadDisconnectedOffVisibility;

        public Visibility LoadDisconnectedOffVisibility
        {
            get => _loadDisconnectedOffVisibility;
            set
            {
                if (_loadDisconnectedOffVisibility == value) return;
                _loadDisconnectedOffVisibility = value;
                OnPropertyChanged(nameof(LoadDisconnectedOffVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _overrideOffActiveVisibility;

        /// <summary>
        /// Four separate properties cover On or Off combined with Active or NotActive, and the
        /// setters allow any mix of them to be Visible.
        /// </summary>
        public Visibility OverrideOffActiveVisibility
        {
            get => _overrideOffActiveVisibility;
            set
            {
                if (_overrideOffActiveVisibility == value) return;
                _overrideOffActiveVisibility = value;
                OnPropertyChanged(nameof(OverrideOffActiveVisibility));
            }
        }

        private Visibility _overrideOffNotActiveVisibility;

        public Visibility OverrideOffNotActiveVisibility
        {
            get => _overrideOffNotActiveVisibility;
            set
            {
                if (_overrideOffNotActiveVisibility == value) return;
                _overrideOffNotActiveVisibility = value;
                OnPropertyChanged(nameof(OverrideOffNotActiveVisibility));
            }
        }

        private Visibility _overrideOnActiveVisibility;

        public Visibility OverrideOnActiveVisibility
        {
            get => _overrideOnActiveVisibility;
            set
            {
                if (_overrideOnActiveVisibility == value) return;
                _overrideOnActiveVisibility = value;
                OnPropertyChanged(nameof(OverrideOnActiveVisibility));
            }
        }

        private Visibility _overrideOnNotActiveVisibility;

        public Visibility OverrideOnNotActiveVisibility
        {
            get => _overrideOnNotActiveVisibility;
            set
            {
                if (_overrideOnNotActiveVisibility == value) return;
                _overrideOnNotActiveVisibility = value;
                OnPropertyChanged(nameof(OverrideOnNotActiveVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _pirOnVisibility;

        /// <summary>
        /// Assigning the same Visibility again returns before OnPropertyChanged. A caller can
        /// therefore assign both icons of this pair on every update without repeated notifications
        /// for unchanged ones.
        /// </summary>
        public Visibility PirOnVisibility
        {
            get => _pirOnVisibility;
            set
            {
                if (_pirOnVisibility == value) return;
                _pirOnVisibility = value;
                OnPropertyChanged(nameof(PirOnVisibility));
            }
        }

        private Visibility _pirOffVisibility;

        public Visibility PirOffVisibility
        {
            get => _pirOffVisibility;
            set
            {
                if (_pirOffVisibility == value) return;
                _pirOffVisibility = value;
                OnPropertyChanged(nameof(PirOffVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _luxmeterDayVisibility;

        /// <summary>
        /// InitIconVisibility collapses all three icons of this group, so a new row shows none of
        /// them until a caller picks one.
        /// </summary>
        public Visibility LuxmeterDayVisibility
        {
            get => _luxmeterDayVisibility;
            set
            {
                if (_luxmeterDayVisibility == value) return;
                _luxmeterDayVisibility = value;
                OnPropertyChanged(nameof(LuxmeterDayVisibility));
            }
        }

        private Visibility _luxmeterNightVisibility;

        public Visibility LuxmeterNightVisibility
        {
            get => _luxmeterNightVisibility;
            set
            {
                if (_luxmeterNightVisibility == value) return;
                _luxmeterNightVisibility = value;
                OnPropertyChanged(nameof(LuxmeterNightVisibility));
            }
        }

        private Visibility _luxmeterCloudVisibility;

        public Visibility LuxmeterCloudVisibility
        {
            get => _luxmeterCloudVisibility;
            set
            {
                if (_luxmeterCloudVisibility == value) return;
                _luxmeterCloudVisibility = value;
                OnPropertyChanged(nameof(LuxmeterCloudVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _windNormalVisibility;

        public Visibility WindNormalVisibility
        {
            get => _windNormalVisibility;
            set
            {
                if (_windNormalVisibility == value) return;
                _windNormalVisibility = value;
                OnPropertyChanged(nameof(WindNormalVisibility));
            }
        }

        private Visibility _windStrongVisibility;

        public Visibility WindStrongVisibility
        {
            get => _windStrongVisibility;
            set
            {
                if (_windStrongVisibility == value) return;
                _windStrongVisibility = value;
                OnPropertyChanged(nameof(WindStrongVisibility));
            }
        }

        private Visibility _windWeakVisibility;

        public Visibility WindWeakVisibility
        {
            get => _windWeakVisibility;
            set
            {
                if (_windWeakVisibility == value) return;
                _windWeakVisibility = value;
                OnPropertyChanged(nameof(WindWeakVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _tempHighVisibility;

        /// <summary>
        /// TempHigh and TempLow form their own pair, separate from the heating and cooling groups
        /// that follow; setting one group leaves the others unchanged.
        /// </summary>
        public Visibility TempHighVisibility
        {
            get => _tempHighVisibility;
            set
            {
                if (_tempHighVisibility == value) return;
                _tempHighVisibility = value;
                OnPropertyChanged(nameof(TempHighVisibility));
            }
        }

        private Visibility _tempLowVisibility;

        public Visibility TempLowVisibility
        {
            get => _tempLowVisibility;
            set
            {
                if (_tempLowVisibility == value) return;
                _tempLowVisibility = value;
                OnPropertyChanged(nameof(TempLowVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _tempHeatTOffVisibility;

        /// <summary>
        /// The heating group has five level icons and four override icons, matched name for name by
        /// the cooling group below. No code here links a heating icon to its cooling counterpart.
        /// </summary>
        public Visibility TempHeatTOffVisibility
        {
            get => _tempHeatTOffVisibility;
            set
            {
                if (_tempHeatTOffVisibility == value) return;
                _tempHeatTOffVisibility = value;
                OnPropertyChanged(nameof(TempHeatTOffVisibility));
            }
        }

        private Visibility _tempHeatT1Visibility;

        public Visibility TempHeatT1Visibility
        {
            get => _tempHeatT1Visibility;
            set
            {
                if (_tempHeatT1Visibility == value) return;
                _tempHeatT1Visibility = value;
                OnPropertyChanged(nameof(TempHeatT1Visibility));
            }
        }

        private Visibility _tempHeatT2Visibility;

        public Visibility TempHeatT2Visibility
        {
            get => _tempHeatT2Visibility;
            set
            {
                if (_tempHeatT2Visibility == value) return;
                _tempHeatT2Visibility = value;
                OnPropertyChanged(nameof(TempHeatT2Visibility));
            }
        }

        private Visibility _tempHeatT3Visibility;

        public Visibility TempHeatT3Visibility
        {
            get => _tempHeatT3Visibility;
            set
            {
                if (_tempHeatT3Visibility == value) return;
                _tempHeatT3Visibility = value;
                OnPropertyChanged(nameof(TempHeatT3Visibility));
            }
        }

        private Visibility _tempHeatTManVisibility;

        public Visibility TempHeatTManVisibility
        {
            get => _tempHeatTManVisibility;
            set
            {
                if (_tempHeatTManVisibility == value) return;
                _tempHeatTManVisibility = value;
                OnPropertyChanged(nameof(TempHeatTManVisibility));
            }
        }

        private Visibility _tempHeatOverrideOnActiveVisibility;

        public Visibility TempHeatOverrideOnActiveVisibility
        {
            get => _tempHeatOverrideOnActiveVisibility;
            set
            {
                if (_tempHeatOverrideOnActiveVisibility == value) return;
                _tempHeatOverrideOnActiveVisibility = value;
                OnPropertyChanged(nameof(TempHeatOverrideOnActiveVisibility));
            }
        }

        private Visibility _tempHeatOverrideOnNotActiveVisibility;

        public Visibility TempHeatOverrideOnNotActiveVisibility
        {
            get => _tempHeatOverrideOnNotActiveVisibility;
            set
            {
                if (_tempHeatOverrideOnNotActiveVisibility == value) return;
                _tempHeatOverrideOnNotActiveVisibility = value;
                OnPropertyChanged(nameof(TempHeatOverrideOnNotActiveVisibility));
            }
        }

        private Visibility _tempHeatOverrideOffActiveVisibility;

        public Visibility TempHeatOverrideOffActiveVisibility
        {
            get => _tempHeatOverrideOffActiveVisibility;
            set
            {
                if (_tempHeatOverrideOffActiveVisibility == value) return;
                _tempHeatOverrideOffActiveVisibility = value;
                OnPropertyChanged(nameof(TempHeatOverrideOffActiveVisibility));
            }
        }

        private Visibility _tempHeatOverrideOffNotActiveVisibility;

        public Visibility TempHeatOverrideOffNotActiveVisibility
        {
            get => _tempHeatOverrideOffNotActiveVisibility;
            set
            {
                if (_tempHeatOverrideOffNotActiveVisibility == value) return;
                _tempHeatOverrideOffNotActiveVisibility = value;
                OnPropertyChanged(nameof(TempHeatOverrideOffNotActiveVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _tempCoolTOffVisibility;

        public Visibility TempCoolTOffVisibility
        {
            get => _tempCoolTOffVisibility;
            set
            {
                if (_tempCoolTOffVisibility == value) return;
                _tempCoolTOffVisibility = value;
                OnPropertyChanged(nameof(TempCoolTOffVisibility));
            }
        }

        private Visibility _tempCoolT1Visibility;

        public Visibility TempCoolT1Visibility
        {
            get => _tempCoolT1Visibility;
            set
            {
                if (_tempCoolT1Visibility == value) return;
                _tempCoolT1Visibility = value;
                OnPropertyChanged(nameof(TempCoolT1Visibility));
            }
        }

        private Visibility _tempCoolT2Visibility;

        public Visibility TempCoolT2Visibility
        {
            get => _tempCoolT2Visibility;
            set
            {
                if (_tempCoolT2Visibility == value) return;
                _tempCoolT2Visibility = value;
                OnPropertyChanged(nameof(TempCoolT2Visibility));
            }
        }

        private Visibility _tempCoolT3Visibility;

        public Visibility TempCoolT3Visibility
        {
            get => _tempCoolT3Visibility;
            set
            {
                if (_tempCoolT3Visibility == value) return;
                _tempCoolT3Visibility = value;
                OnPropertyChanged(nameof(TempCoolT3Visibility));
            }
        }

        private Visibility _tempCoolTManVisibility;

        public Visibility TempCoolTManVisibility
        {
            get => _tempCoolTManVisibility;
            set
            {
                if (_tempCoolTManVisibility == value) return;
                _tempCoolTManVisibility = value;
                OnPropertyChanged(nameof(TempCoolTManVisibility));
            }
        }

        private Visibility _tempCoolOverrideOnActiveVisibility;

        public Visibility TempCoolOverrideOnActiveVisibility
        {
            get => _tempCoolOverrideOnActiveVisibility;
            set
            {
                if (_tempCoolOverrideOnActiveVisibility == value) return;
                _tempCoolOverrideOnActiveVisibility = value;
                OnPropertyChanged(nameof(TempCoolOverrideOnActiveVisibility));
            }
        }

        private Visibility _tempCoolOverrideOnNotActiveVisibility;

        public Visibility TempCoolOverrideOnNotActiveVisibility
        {
            get => _tempCoolOverrideOnNotActiveVisibility;
            set
            {
                if (_tempCoolOverrideOnNotActiveVisibility == value) return;
                _tempCoolOverrideOnNotActiveVisibility = value;
                OnPropertyChanged(nameof(TempCoolOverrideOnNotActiveVisibility));
            }
        }

        private Visibility _tempCoolOverrideOffActiveVisibility;

        public Visibility TempCoolOverrideOffActiveVisibility
        {
            get => _tempCoolOverrideOffActiveVisibility;
            set
            {
                if (_tempCoolOverrideOffActiveVisibility == value) return;
                _tempCoolOverrideOffActiveVisibility = value;
                OnPropertyChanged(nameof(TempCoolOverrideOffActiveVisibility));
            }
        }

        private Visibility _tempCoolOverrideOffNotActiveVisibility;

        public Visibility TempCoolOverrideOffNotActiveVisibility
        {
            get => _tempCoolOverrideOffNotActiveVisibility;
            set
            {
                if (_tempCoolOverrideOffNotActiveVisibility == value) return;
                _tempCoolOverrideOffNotActiveVisibility = value;
                OnPropertyChanged(nameof(TempCoolOverrideOffNotActiveVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _playMasterVisibility;

        /// <summary>
        /// PlayMaster and the two zone icons are set independently. Nothing here ties them to
        /// IsPlayBackActiveVisibility or SmartLighWorkPlayBackBVisibility.
        /// </summary>
        public Visibility PlayMasterVisibility
        {
            get => _playMasterVisibility;
            set
            {
                if (_playMasterVisibility == value) return;
                _playMasterVisibility = value;
                OnPropertyChanged(nameof(PlayMasterVisibility));
            }
        }

        private Visibility _playZone1Visibility;

        public Visibility PlayZone1Visibility
        {
            get => _playZone1Visibility;
            set
            {
                if (_playZone1Visibility == value) return;
                _playZone1Visibility = value;
                OnPropertyChanged(nameof(PlayZone1Visibility));
            }
        }

        private Visibility _playZone2Visibility;

        public Visibility PlayZone2Visibility
        {
            get => _playZone2Visibility;
            set
            {
                if (_playZone2Visibility == value) return;
                _playZone2Visibility = value;
                OnPropertyChanged(nameof(PlayZone2Visibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _workingModeStateLuxActiveVisibility;

        /// <summary>
        /// Each of the seven working-mode icons is its own property. Several can be Visible at
        /// once, because no setter clears the others.
        /// </summary>
        public Visibility WorkingModeStateLuxActiveVisibility
        {
            get => _workingModeStateLuxActiveVisibility;
            set
            {
                if (_workingModeStateLuxActiveVisibility == value) return;
                _workingModeStateLuxActiveVisibility = value;
                OnPropertyChanged(nameof(WorkingModeStateLuxActiveVisibility));
            }
        }

        private Visibility _workingModeStateAutoColourVisibility;

        public Visibility WorkingModeStateAutoColourVisibility
        {
            get => _workingModeStateAutoColourVisibility;
            set
            {
                if (_workingModeStateAutoColourVisibility == value) return;
                _workingModeStateAutoColourVisibility = value;
                OnPropertyChanged(nameof(WorkingModeStateAutoColourVisibility));
            }
        }

        private Visibility _workingModeStateForceActiveVisibility;

        public Visibility WorkingModeStateForceActiveVisibility
        {
            get => _workingModeStateForceActiveVisibility;
            set
            {
                if (_workingModeStateForceActiveVisibility == value) return;
                _workingModeStateForceActiveVisibility = value;
                OnPropertyChanged(nameof(WorkingModeStateForceActiveVisibility));
            }
        }

        private Visibility _workingModeStateDisableAutomationActiveVisibility;

        public Visibility WorkingModeStateDisableAutomationActiveVisibility
        {
            get => _workingModeStateDisableAutomationActiveVisibility;
            set
            {
                if (_workingModeStateDisableAutomationActiveVisibility == value) return;
                _workingModeStateDisableAutomationActiveVisibility = value;
                OnPropertyChanged(nameof(WorkingModeStateDisableAutomationActiveVisibility));
            }
        }

        private Visibility _workingModeStateVirtualOffActiveVisibility;

        public Visibility WorkingModeStateVirtualOffActiveVisibility
        {
            get => _workingModeStateVirtualOffActiveVisibility;
            set
            {
                if (_workingModeStateVirtualOffActiveVisibility == value) return;
                _workingModeStateVirtualOffActiveVisibility = value;
                OnPropertyChanged(nameof(WorkingModeStateVirtualOffActiveVisibility));
            }
        }

        private Visibility _workingModeStateLuxSafeActiveVisibility;

        public Visibility WorkingModeStateLuxSafeActiveVisibility
        {
            get => _workingModeStateLuxSafeActiveVisibility;
            set
            {
                if (_workingModeStateLuxSafeActiveVisibility == value) return;
                _workingModeStateLuxSafeActiveVisibility = value;
                OnPropertyChanged(nameof(WorkingModeStateLuxSafeActiveVisibility));
            }
        }

        private Visibility _workingModeStateDimmerSafeActiveVisibility;

        public Visibility WorkingModeStateDimmerSafeActiveVisibility
        {
            get => _workingModeStateDimmerSafeActiveVisibility;
            set
            {
                if (_workingModeStateDimmerSafeActiveVisibility == value) return;
                _workingModeStateDimmerSafeActiveVisibility = value;
                OnPropertyChanged(nameof(WorkingModeStateDimmerSafeActiveVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _automationStateRoomPresenceStatusVisibility;

        /// <summary>
        /// The five automation-state icons are collapsed at construction along with the rest. None
        /// of them is derived from the RtcStatus pair or from the SmartLighWork icons with similar
        /// names.
        /// </summary>
        public Visibility AutomationStateRoomPresenceStatusVisibility
        {
            get => _automationStateRoomPresenceStatusVisibility;
            set
            {
                if (_automationStateRoomPresenceStatusVisibility == value) return;
                _automationStateRoomPresenceStatusVisibility = value;
                OnPropertyChanged(nameof(AutomationStateRoomPresenceStatusVisibility));
            }
        }

        private Visibility _automationStateNightTimeStatusVisibility;

        public Visibility AutomationStateNightTimeStatusVisibility
        {
            get => _automationStateNightTimeStatusVisibility;
            set
            {
                if (_automationStateNightTimeStatusVisibility == value) return;
                _automationStateNightTimeStatusVisibility = value;
                OnPropertyChanged(nameof(AutomationStateNightTimeStatusVisibility));
            }
        }

        private Visibility _automationStateDayTimeStatusVisibility;

        public Visibility AutomationStateDayTimeStatusVisibility
        {
            get => _automationStateDayTimeStatusVisibility;
            set
            {
                if (_automationStateDayTimeStatusVisibility == value) return;
                _automationStateDayTimeStatusVisibility = value;
                OnPropertyChanged(nameof(AutomationStateDayTimeStatusVisibility));
            }
        }

        private Visibility _automationStateRtcStatusVisibility;

        public Visibility AutomationStateRtcStatusVisibility
        {
            get => _automationStateRtcStatusVisibility;
            set
            {
                if (_automationStateRtcStatusVisibility == value) return;
                _automationStateRtcStatusVisibility = value;
                OnPropertyChanged(nameof(AutomationStateRtcStatusVisibility));
            }
        }

        private Visibility _automationStateNearPresenceStatusVisibility;

        public Visibility AutomationStateNearPresenceStatusVisibility
        {
            get => _automationStateNearPresenceStatusVisibility;
            set
            {
                if (_automationStateNearPresenceStatusVisibility == value) return;
                _automationStateNearPresenceStatusVisibility = value;
                OnPropertyChanged(nameof(AutomationStateNearPresenceStatusVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _rtcStatusOnVisibility;

        public Visibility RtcStatusOnVisibility
        {
            get => _rtcStatusOnVisibility;
            set
            {
                if (_rtcStatusOnVisibility == value) return;
                _rtcStatusOnVisibility = value;
                OnPropertyChanged(nameof(RtcStatusOnVisibility));
            }
        }

        private Visibility _rtcStatusOffVisibility;

        public Visibility RtcStatusOffVisibility
        {
            get => _rtcStatusOffVisibility;
            set
            {
                if (_rtcStatusOffVisibility == value) return;
                _rtcStatusOffVisibility = value;
                OnPropertyChanged(nameof(RtcStatusOffVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _isModeOffOrOnVisibility;

        /// <summary>
        /// Despite the Is prefix, these properties hold Visibility values, not booleans, so
        /// assigning them takes Visible, Hidden or Collapsed.
        /// </summary>
        public Visibility IsModeOffOrOnVisibility
        {
            get => _isModeOffOrOnVisibility;
            set
            {
                if (_isModeOffOrOnVisibility == value) return;
                _isModeOffOrOnVisibility = value;
                OnPropertyChanged(nameof(IsModeOffOrOnVisibility));
            }
        }

        private Visibility _isModeDimmerOrConstantVisibility;

        public Visibility IsModeDimmerOrConstantVisibility
        {
            get => _isModeDimmerOrConstantVisibility;
            set
            {
                if (_isModeDimmerOrConstantVisibility == value) return;
                _isModeDimmerOrConstantVisibility = value;
                OnPropertyChanged(nameof(IsModeDimmerOrConstantVisibility));
            }
        }

        private Visibility _isModeTcAutoOrManualVisibility;

        public Visibility IsModeTcAutoOrManualVisibility
        {
            get => _isModeTcAutoOrManualVisibility;
            set
            {
                if (_isModeTcAutoOrManualVisibility == value) return;
                _isModeTcAutoOrManualVisibility = value;
                OnPropertyChanged(nameof(IsModeTcAutoOrManualVisibility));
            }
        }

        private Visibility _isStressLightActiveVisibility;

        /// <summary>
        /// IsStressLightActiveVisibility and IsStressLightOFForONVisibility are independent, so
        /// showing one neither shows nor hides the other.
        /// </summary>
        public Visibility IsStressLightActiveVisibility
        {
            get => _isStressLightActiveVisibility;
            set
            {
                if (_isStressLightActiveVisibility == value) return;
                _isStressLightActiveVisibility = value;
                OnPropertyChanged(nameof(IsStressLightActiveVisibility));
            }
        }

        private Visibility _isStressLightOFForONVisibility;

        public Visibility IsStressLightOFForONVisibility
        {
            get => _isStressLightOFForONVisibility;
            set
            {
                if (_isStressLightOFForONVisibility == value) return;
                _isStressLightOFForONVisibility = value;
                OnPropertyChanged(nameof(IsStressLightOFForONVisibility));
            }
        }

        private Visibility _isVirtualOffActiveVisibility;

        public Visibility IsVirtualOffActiveVisibility
        {
            get => _isVirtualOffActiveVisibility;
            set
            {
                if (_isVirtualOffActiveVisibility == value) return;
                _isVirtualOffActiveVisibility = value;
                OnPropertyChanged(nameof(IsVirtualOffActiveVisibility));
            }
        }

        private Visibility _isConstantSafeModeActiveVisibility;

        public Visibility IsConstantSafeModeActiveVisibility
        {
            get => _isConstantSafeModeActiveVisibility;
            set
            {
                if (_isConstantSafeModeActiveVisibility == value) return;
                _isConstantSafeModeActiveVisibility = value;
                OnPropertyChanged(nameof(IsConstantSafeModeActiveVisibility));
            }
        }

        private Visibility _isDimmerSafeModeActiveVisibility;

        public Visibility IsDimmerSafeModeActiveVisibility
        {
            get => _isDimmerSafeModeActiveVisibility;
            set
            {
                if (_isDimmerSafeModeActiveVisibility == value) return;
                _isDimmerSafeModeActiveVisibility = value;
                OnPropertyChanged(nameof(IsDimmerSafeModeActiveVisibility));
            }
        }

        private Visibility _isSequenceARunnigVisibility;

        /// <summary>
        /// OnPropertyChanged receives nameof of each property, so a binding path must match the
        /// declared spelling exactly for its notification to arrive.
        /// </summary>
        public Visibility IsSequenceARunnigVisibility
        {
            get => _isSequenceARunnigVisibility;
            set
            {
                if (_isSequenceARunnigVisibility == value) return;
                _isSequenceARunnigVisibility = value;
                OnPropertyChanged(nameof(IsSequenceARunnigVisibility));
            }
        }

        private Visibility _isSequenceBRunnigVisibility;

        public Visibility IsSequenceBRunnigVisibility
        {
            get => _isSequenceBRunnigVisibility;
            set
            {
                if (_isSequenceBRunnigVisibility == value) return;
                _isSequenceBRunnigVisibility = value;
                OnPropertyChanged(nameof(IsSequenceBRunnigVisibility));
            }
        }

        private Visibility _isCalibrationActiveVisibility;

        public Visibility IsCalibrationActiveVisibility
        {
            get => _isCalibrationActiveVisibility;
            set
            {
                if (_isCalibrationActiveVisibility == value) return;
                _isCalibrationActiveVisibility = value;
                OnPropertyChanged(nameof(IsCalibrationActiveVisibility));
            }
        }

        private Visibility _isPlayBackActiveVisibility;

        public Visibility IsPlayBackActiveVisibility
        {
            get => _isPlayBackActiveVisibility;
            set
            {
                if (_isPlayBackActiveVisibility == value) return;
                _isPlayBackActiveVisibility = value;
                OnPropertyChanged(nameof(IsPlayBackActiveVisibility));
            }
        }

        //-----------------------------------------------------------------------

        private Visibility _additionalLabel1Visibility;

        /// <summary>
        /// Each of the four labels has a Visibility here and a text below, set independently.
        /// Emptying a text does not collapse its label, and a Visible label may have empty text.
        /// </summary>
        public Visibility AdditionalLabel1Visibility
        {
            get => _additionalLabel1Visibility;
            set
            {
                if (_additionalLabel1Visibility == value) return;
                _additionalLabel1Visibility = value;
                OnPropertyChanged(nameof(AdditionalLabel1Visibility));
            }
        }

        private Visibility _additionalLabel2Visibility;

        public Visibility AdditionalLabel2Visibility
        {
            get => _additionalLabel2Visibility;
            set
            {
                if (_additionalLabel2Visibility == value) return;
                _additionalLabel2Visibility = value;
                OnPropertyChanged(nameof(AdditionalLabel2Visibility));
            }
        }

        private Visibility _additionalLabel3Visibility;

        public Visibility AdditionalLabel3Visibility
        {
            get => _additionalLabel3Visibility;
            set
            {
                if (_additionalLabel3Visibility == value) return;
                _additionalLabel3Visibility = value;
                OnPropertyChanged(nameof(AdditionalLabel3Visibility));
            }
        }

        private Visibility _additionalLabel4Visibility;

        public Visibility AdditionalLabel4Visibility
        {
            get => _additionalLabel4Visibility;
            set
            {
                if (_additionalLabel4Visibility == value) return;
                _additionalLabel4Visibility = value;
                OnPropertyChanged(nameof(AdditionalLabel4Visibility));
            }
        }

        //-----------------------------------------------------------------------

        private string _additionalLabel1Content;

        /// <summary>
        /// Reset to string.Empty by InitIconVisibility. The ordinal comparison means a change in
        /// case or whitespace is notified.
        /// </summary>
        public string AdditionalLabel1Content
        {
            get => _additionalLabel1Content;
            set
            {
                if (string.Equals(_additionalLabel1Content, value, StringComparison.Ordinal)) return;
                _additionalLabel1Content = value;
                OnPropertyChanged(nameof(AdditionalLabel1Content));
            }
        }

        private string _additionalLabel2Content;

        public string AdditionalLabel2Content
        {
            get => _additionalLabel2Content;
            set
            {
                if (string.Equals(_additionalLabel2Content, value, StringComparison.Ordinal)) return;
                _additionalLabel2Content = value;
                OnPropertyChanged(nameof(AdditionalLabel2Content));
            }
        }

        private string _additionalLabel3Content;

        public string AdditionalLabel3Content
        {
            get => _additionalLabel3Content;
            set
            {
                if (string.Equals(_additionalLabel3Content, value, StringComparison.Ordinal)) return;
                _additionalLabel3Content = value;
                OnPropertyChanged(nameof(AdditionalLabel3Content));
            }
        }

        private string _additionalLabel4Content;

        public string AdditionalLabel4Content
        {
            get => _additionalLabel4Content;
            set
            {
                if (string.Equals(_additionalLabel4Content, value, StringComparison.Ordinal)) return;
                _additionalLabel4Content = value;
                OnPropertyChanged(nameof(AdditionalLabel4Content));
            }
        }

        //------------------------------------------smartLight--------
        private Visibility _smartLighWorkDimmerVisibility;

        /// <summary>
        /// All of the SmartLighWork icons appear in the InitIconVisibility chain, so a new row
        /// starts with every one of them collapsed. Each is then set on its own, with no
        /// exclusivity between the ON and OFF variants.
        /// </summary>
        public Visibility SmartLighWorkDimmerVisibility
        {
            get => _smartLighWorkDimmerVisibility;
            set
            {
                if (_smartLighWorkDimmerVisibility == value) return;
                _smartLighWorkDimmerVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkDimmerVisibility));
            }
        }

        private Visibility _smartLighWorkConstantVisibility;

        public Visibility SmartLighWorkConstantVisibility
        {
            get => _smartLighWorkConstantVisibility;
            set
            {
                if (_smartLighWorkConstantVisibility == value) return;
                _smartLighWorkConstantVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkConstantVisibility));
            }
        }

        private Visibility _smartLighWorkTcAutoVisibility;

        public Visibility SmartLighWorkTcAutoVisibility
        {
            get => _smartLighWorkTcAutoVisibility;
            set
            {
                if (_smartLighWorkTcAutoVisibility == value) return;
                _smartLighWorkTcAutoVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkTcAutoVisibility));
            }
        }

        private Visibility _smartLighWorkTcManualVisibility;

        public Visibility SmartLighWorkTcManualVisibility
        {
            get => _smartLighWorkTcManualVisibility;
            set
            {
                if (_smartLighWorkTcManualVisibility == value) return;
                _smartLighWorkTcManualVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkTcManualVisibility));
            }
        }

        private Visibility _smartLighWorkCalibrationVisibility;

        public Visibility SmartLighWorkCalibrationVisibility
        {
            get => _smartLighWorkCalibrationVisibility;
            set
            {
                if (_smartLighWorkCalibrationVisibility == value) return;
                _smartLighWorkCalibrationVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkCalibrationVisibility));
            }
        }

        private Visibility _smartLighWorkSequenceAVisibility;

        public Visibility SmartLighWorkSequenceAVisibility
        {
            get => _smartLighWorkSequenceAVisibility;
            set
            {
                if (_smartLighWorkSequenceAVisibility == value) return;
                _smartLighWorkSequenceAVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkSequenceAVisibility));
            }
        }

        private Visibility _smartLighWorkSequenceBVisibility;

        public Visibility SmartLighWorkSequenceBVisibility
        {
            get => _smartLighWorkSequenceBVisibility;
            set
            {
                if (_smartLighWorkSequenceBVisibility == value) return;
                _smartLighWorkSequenceBVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkSequenceBVisibility));
            }
        }

        private Visibility _smartLighWorkVirtualOFFVisibility;

        public Visibility SmartLighWorkVirtualOFFVisibility
        {
            get => _smartLighWorkVirtualOFFVisibility;
            set
            {
                if (_smartLighWorkVirtualOFFVisibility == value) return;
                _smartLighWorkVirtualOFFVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkVirtualOFFVisibility));
            }
        }

        private Visibility _smartLighWorkNearPresenceVisibility;

        public Visibility SmartLighWorkNearPresenceVisibility
        {
            get => _smartLighWorkNearPresenceVisibility;
            set
            {
                if (_smartLighWorkNearPresenceVisibility == value) return;
                _smartLighWorkNearPresenceVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkNearPresenceVisibility));
            }
        }

        private Visibility _smartLighWorkPlayBackBVisibility;

        public Visibility SmartLighWorkPlayBackBVisibility
        {
            get => _smartLighWorkPlayBackBVisibility;
            set
            {
                if (_smartLighWorkPlayBackBVisibility == value) return;
                _smartLighWorkPlayBackBVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkPlayBackBVisibility));
            }
        }

        private Visibility _smartLighWorkForceOnVisibility;

        public Visibility SmartLighWorkForceOnVisibility
        {
            get => _smartLighWorkForceOnVisibility;
            set
            {
                if (_smartLighWorkForceOnVisibility == value) return;
                _smartLighWorkForceOnVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkForceOnVisibility));
            }
        }

        private Visibility _smartLighWorkForceOffVisibility;

        public Visibility SmartLighWorkForceOffVisibility
        {
            get => _smartLighWorkForceOffVisibility;
            set
            {
                if (_smartLighWorkForceOffVisibility == value) return;
                _smartLighWorkForceOffVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkForceOffVisibility));
            }
        }

        private Visibility _smartLighWorkStressOnVisibility;

        public Visibility SmartLighWorkStressOnVisibility
        {
            get => _smartLighWorkStressOnVisibility;
            set
            {
                if (_smartLighWorkStressOnVisibility == value) return;
                _smartLighWorkStressOnVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkStressOnVisibility));
            }
        }

        private Visibility _smartLighWorkStressFlashVisibility;

        public Visibility SmartLighWorkStressFlashVisibility
        {
            get => _smartLighWorkStressFlashVisibility;
            set
            {
                if (_smartLighWorkStressFlashVisibility == value) return;
                _smartLighWorkStressFlashVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkStressFlashVisibility));
            }
        }

        private Visibility _smartLighWorkSafeConstantVisibility;

        public Visibility SmartLighWorkSafeConstantVisibility
        {
            get => _smartLighWorkSafeConstantVisibility;
            set
            {
                if (_smartLighWorkSafeConstantVisibility == value) return;
                _smartLighWorkSafeConstantVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkSafeConstantVisibility));
            }
        }

        private Visibility _smartLighWorkdeviceErrorVisibility;

        /// <summary>
        /// The property name keeps its lower-case d, and bindings must use it as declared.
        /// </summary>
        public Visibility SmartLighWorkdeviceErrorVisibility
        {
            get => _smartLighWorkdeviceErrorVisibility;
            set
            {
                if (_smartLighWorkdeviceErrorVisibility == value) return;
                _smartLighWorkdeviceErrorVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkdeviceErrorVisibility));
            }
        }

        private Visibility _smartLighWorkDisableONVisibility;

        public Visibility SmartLighWorkDisableONVisibility
        {
            get => _smartLighWorkDisableONVisibility;
            set
            {
                if (_smartLighWorkDisableONVisibility == value) return;
                _smartLighWorkDisableONVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkDisableONVisibility));
            }
        }

        private Visibility _smartLighWorkDisableOFFVisibility;

        public Visibility SmartLighWorkDisableOFFVisibility
        {
            get => _smartLighWorkDisableOFFVisibility;
            set
            {
                if (_smartLighWorkDisableOFFVisibility == value) return;
                _smartLighWorkDisableOFFVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkDisableOFFVisibility));
            }
        }

        private Visibility _smartLighWorkPresenceONVisibility;

        public Visibility SmartLighWorkPresenceONVisibility
        {
            get => _smartLighWorkPresenceONVisibility;
            set
            {
                if (_smartLighWorkPresenceONVisibility == value) return;
                _smartLighWorkPresenceONVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkPresenceONVisibility));
            }
        }

        private Visibility _smartLighWorkPresenceOFFVisibility;

        public Visibility SmartLighWorkPresenceOFFVisibility
        {
            get => _smartLighWorkPresenceOFFVisibility;
            set
            {
                if (_smartLighWorkPresenceOFFVisibility == value) return;
                _smartLighWorkPresenceOFFVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkPresenceOFFVisibility));
            }
        }

        private Visibility _smartLighWorkDayTimeONVisibility;

        public Visibility SmartLighWorkDayTimeONVisibility
        {
            get => _smartLighWorkDayTimeONVisibility;
            set
            {
                if (_smartLighWorkDayTimeONVisibility == value) return;
                _smartLighWorkDayTimeONVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkDayTimeONVisibility));
            }
        }

        private Visibility _smartLighWorkDayTimeOFFVisibility;

        public Visibility SmartLighWorkDayTimeOFFVisibility
        {
            get => _smartLighWorkDayTimeOFFVisibility;
            set
            {
                if (_smartLighWorkDayTimeOFFVisibility == value) return;
                _smartLighWorkDayTimeOFFVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkDayTimeOFFVisibility));
            }
        }

        private Visibility _smartLighWorkNightTimeONVisibility;

        public Visibility SmartLighWorkNightTimeONVisibility
        {
            get => _smartLighWorkNightTimeONVisibility;
            set
            {
                if (_smartLighWorkNightTimeONVisibility == value) return;
                _smartLighWorkNightTimeONVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkNightTimeONVisibility));
            }
        }

        private Visibility _smartLighWorkNightTimeOFFVisibility;

        public Visibility SmartLighWorkNightTimeOFFVisibility
        {
            get => _smartLighWorkNightTimeOFFVisibility;
            set
            {
                if (_smartLighWorkNightTimeOFFVisibility == value) return;
                _smartLighWorkNightTimeOFFVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkNightTimeOFFVisibility));
            }
        }

        private Visibility _smartLighWorkRtcONVisibility;

        public Visibility SmartLighWorkRtcONVisibility
        {
            get => _smartLighWorkRtcONVisibility;
            set
            {
                if (_smartLighWorkRtcONVisibility == value) return;
                _smartLighWorkRtcONVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkRtcONVisibility));
            }
        }

        private Visibility _smartLighWorkRtcOFFVisibility;

        public Visibility SmartLighWorkRtcOFFVisibility
        {
            get => _smartLighWorkRtcOFFVisibility;
            set
            {
                if (_smartLighWorkRtcOFFVisibility == value) return;
                _smartLighWorkRtcOFFVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkRtcOFFVisibility));
            }
        }

        private Visibility _smartLighWorkLightONVisibility;

        public Visibility SmartLighWorkLightONVisibility
        {
            get => _smartLighWorkLightONVisibility;
            set
            {
                if (_smartLighWorkLightONVisibility == value) return;
                _smartLighWorkLightONVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkLightONVisibility));
            }
        }

        private Visibility _smartLighWorkLightOFFVisibility;

        public Visibility SmartLighWorkLightOFFVisibility
        {
            get => _smartLighWorkLightOFFVisibility;
            set
            {
                if (_smartLighWorkLightOFFVisibility == value) return;
                _smartLighWorkLightOFFVisibility = value;
                OnPropertyChanged(nameof(SmartLighWorkLightOFFVisibility));
            }
        }


        //astro
        private Visibility _astronomicalClockIconStatusErrorVisibility;

        /// <summary>
        /// A single icon with no paired counterpart, collapsed at construction like the others.
        /// </summary>
        public Visibility AstronomicalClockIconStatusErrorVisibility
        {
            get => _astronomicalClockIconStatusErrorVisibility;
            set
            {
                if (_astronomicalClockIconStatusErrorVisibility == value) return;
                _astronomicalClockIconStatusErrorVisibility = value;
                OnPropertyChanged(nameof(AstronomicalClockIconStatusErrorVisibility));
            }
        }

        #endregion

        #endregion visibility/lable content control

        #region Equals

        /// <summary>
        /// Two rows are equal when both are RowFunctionViewModel instances, subclasses included,
        /// with the same FxId. Names, locations, sub-rows and icon state are ignored, so rows with
        /// FxId 7 and different FxName values are equal. An object of any other type is never equal
        /// to a row.
        /// </summary>
        public override bool Equals(object obj)
        {
            // obj is typed object, so this == is a plain reference check against null, not the
            // overloaded operator below.
            if (obj == null) return false;
            // The as cast gives null for any other type instead of throwing, and the next check
            // turns that into false.
            RowFunctionViewModel descObj = obj as RowFunctionViewModel;

            // descObj is a RowFunctionViewModel, so this == uses the overloaded operator. That
            // operator returns true for a null descObj through its ReferenceEquals check and false
            // otherwise, and it never calls Equals.
            if (descObj == null) return false;
            // Only FxId is compared, so a subclass that adds fields still compares by id alone.
            return FxId == descObj.FxId;
        }

        /// <summary>
        /// Hashes on FxId alone, matching Equals, so equal rows always produce equal hashes. An
        /// int's hash is the int itself: FxId 3 gives 123 and FxId -2 gives -82. In the default
        /// unchecked context a large id wraps around on multiplication instead of throwing, unless
        /// the build enables overflow checking.
        /// </summary>
        public override int GetHashCode()
        {
            return FxId.GetHashCode() * 41;
        }

        /// <summary>
        /// Compares by FxId with null handled: two nulls or the same instance are equal, exactly
        /// one null is unequal, and otherwise the ids decide. So a null row and a row with FxId 0
        /// are unequal, while two separate rows with FxId 0 are equal.
        /// </summary>
        public static bool operator ==(RowFunctionViewModel a, RowFunctionViewModel b)
        {
            // ReferenceEquals comes first, so two null references return true before either is
            // dereferenced.
            if (ReferenceEquals(a, b)) return true;

            // The object casts make these reference checks. Writing == on the typed parameters
            // would call this operator again and recurse.
            if ((object) a == null || (object) b == null)
                return false;

            return a.FxId == b.FxId;
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always give opposite answers for the
        /// same pair.
        /// </summary>
        public static bool operator !=(RowFunctionViewModel obj1, RowFunctionViewModel obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion Equals
    }
}
