/*
 * Mirrors one FnSmartLight model as change-notifying properties for a multi-page wizard, and
 * decides which pages the wizard controller offers for each work mode. A change to the work mode
 * or to either user colour bound saves a snapshot through FnSmartLightOptionHelper, keyed by the
 * function's UId. A work-mode change then re-runs page availability and clamps the eight colour
 * table values into the user range. The model is fixed in the constructor, and WizardController
 * must be set before any work-mode change. Debug print choices are kept as a list of boxed enum
 * values, which Step01Printf folds into a bit mask and rebuilds from one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Wizards.Functions.Pages;
using FENTATIA.UI.Wizards.Functions.SmartLight.Pages.Commands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.Functions.SmartLight.Pages;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Common.CustomPoints;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.Functions.SmartLight
{
    /// <summary>
    /// Represents the view model for the <see cref="UWP.UI.Wizards.Functions.SmartLight"/> function.
    /// </summary>
    public class FnViewModel : FnViewModelBase
    {
        /// <summary>
        /// Builds every lookup collection and both commands first and assigns the model last, so
        /// nothing above the final assignment may read FxModel, which is still null there. The
        /// model argument is not checked. A null model leaves FxModel null, RawFunction then
        /// returns null, and every method that dereferences FxModel throws.
        /// </summary>
        public FnViewModel(FnSmartLight model)
        {
            // PrintfCollection is the full catalogue of selectable print categories, and
            // PrintfList holds the current selection as boxed PrintfEnum values. Both start empty
            // and non-null, so the Step01Printf getter first yields None and its setter can call
            // Clear without a null check.
            PrintfCollection = new ObservableCollection<PrintfItem>();
            PrintfList = new List<object>();

            // Each item pairs one single-bit PrintfEnum key with a localized label read from the
            // Keys tree and cast to string. Items are added in ascending bit order, from P01 (bit
            // 0, value 1) to P25 (bit 24, value 16777216), and a bound list shows them in that
            // insertion order.
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P01_Config, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P01_Config });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P02_OnInputEvent, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P02_OnInputEvent });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P03_OnStateUpdate, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P03_OnStateUpdate });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P04_ModuleBus, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P04_ModuleBus });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P05_TimerEnergySave, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P05_TimerEnergySave });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P06_TimerDisable, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P06_TimerDisable });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P07_TimerReturnToDimmer, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P07_TimerReturnToDimmer });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P08_TimerReturnToAutoTc, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P08_TimerReturnToAutoTc });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P09_TimerRefresh, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P09_TimerRefresh });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P10_SequenceA, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P10_SequenceA });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P11_SequenceB, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P11_SequenceB });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P12_AutoTc, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P12_AutoTc });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P13_ComparatorDayTime, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P13_ComparatorDayTime });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P14_ComparatorNightTime, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P14_ComparatorNightTime });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P15_ComparatorVirtualOff, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P15_ComparatorVirtualOff });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P16_SignalRoomLux, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P16_SignalRoomLux });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P17_SignalRoomPresence, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P17_SignalRoomPresence });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P18_SignalLux, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P18_SignalLux });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P19_SignalCorridorLight, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P19_SignalCorridorLight });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P20_Rtc, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P20_Rtc });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P21_Algorithm, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P21_Algorithm });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P22_AutomationLogic, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P22_AutomationLogic });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P23_Override, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P23_Override });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P24_Modbus_cmd, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P24_Modbus_cmd });
            // This is the twenty-fifth and last item. After it the collection holds exactly one
            // entry for each PrintfEnum member except None.
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P25_Remote_cmd, Text = (string)Keys.Function.Light.SmartLight.Parameter.Printf.P25_Remote_cmd });

            // Created empty. Nothing in this class adds points, so the collection only fills when
            // other code writes to it. Step07CustomPointsVisibility shows it only while the
            // selected dimming curve is Custom.
            Step07ObsCustomPoints = new ObservableCollection<CustomPoints>();
            // Both dictionaries map an enum value to the text a picker shows. Dictionary.Add
            // throws ArgumentException on a repeated key, so each enum value may be listed only
            // once below. Labels are localized here, once, so they follow the culture that is
            // active when the view model is built.
            Step07DicDimmerCurveType = new Dictionary<DimmingCurve, string>();
            Step07DicAngleType = new Dictionary<AngleType, string>();

            // Three angle-type entries. The chosen value itself is kept in
            // Step07SelectedAngleTypeCurrentValue, not in the dictionary.
            Step07DicAngleType.Add(AngleType.Auto, ModelLabels.AngleTypeAuto.Localize());
            Step07DicAngleType.Add(AngleType.Trailing, ModelLabels.AngleTypeTrailingEdge.Localize());
            Step07DicAngleType.Add(AngleType.Leading, ModelLabels.AngleTypeLeadingEdge.Localize());

            // Sixteen dimming-curve entries, the last of them Custom. The chosen curve is held in
            // Step07SelectedDimmingCurveCurrentValue, whose setter also refreshes
            // Step07CustomPointsVisibility.
            Step07DicDimmerCurveType.Add(DimmingCurve.Min30_max150, ModelLabels.DimmingCurveMin30_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min20_max150, ModelLabels.DimmingCurveMin20_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min25_max150, ModelLabels.DimmingCurveMin25_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min35_max150, ModelLabels.DimmingCurveMin35_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min40_max150, ModelLabels.DimmingCurveMin40_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min45_max150, ModelLabels.DimmingCurveMin45_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min50_max150, ModelLabels.DimmingCurveMin50_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min55_max150, ModelLabels.DimmingCurveMin55_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Min60_max150, ModelLabels.DimmingCurveMin60_max150.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.RlcTrailingWired, ModelLabels.DimmingCurveRlcTrailingWired.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Led1WiredHalersTrailing, ModelLabels.DimmingCurveLed1WiredHalersTrailing.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Led2RlcLeadingWiredPhilips, ModelLabels.DimmingCurveLed2RlcLeadingWiredPhilips.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.Led3WiredOsramLeading, ModelLabels.DimmingCurveLed3WiredOsramLeading.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.LedBeWiredLeading, ModelLabels.DimmingCurveLedBeWiredLeading.Localize());
            Step07DicDimmerCurveType.Add(DimmingCurve.LedUkWiredTraling, ModelLabels.DimmingCurveLedUkWiredTraling.Localize());
            // Custom is the only curve for which Step07CustomPointsVisibility returns Visible, so
            // this is the one entry that reveals the custom point editor.
            Step07DicDimmerCurveType.Add(DimmingCurve.Custom, ModelLabels.DimmingCurveCustom.Localize());

            // Starts empty. The diagnostic signals are filled elsewhere, and the property setter
            // below can only swap the whole collection.
            Step99ObsDiagnosticSignals = new ObservableCollection<FunctionStateViewModel>();

            // RtcActivities must be non-null before Step23RtcIsInvolved is ever set to false,
            // because that setter calls Clear on it. The two commands below receive this view
            // model itself, so they act on its live state rather than on a copy.
            RtcActivities = new AsyncObservableCollection<RtcActivityViewModel>();
            Step23RtcRemoveActivity = new Step23RtcRemoveActivityCommand(this);
            Step23RtcAddActivity = new Step23RtcAddActivityCommand(this);

            // Only the constructor calls the private FxModel setter, so the model stays the same
            // for the life of this view model.
            FxModel = model;
        }

        #region FunctionName

        /// <summary>
        /// Backing field for FunctionName. It starts null, and the constructor does not load it
        /// from the model.
        /// </summary>
        private string _functionName;

        /// <summary>
        /// Keeps the edited name locally. Only a null or empty name is pushed into the model, and
        /// the field is then re-read from the model.
        /// </summary>
        public string FunctionName
        {
            get
            {
                return _functionName;
            }

            set
            {
                // String != compares content ordinally, so re-entering the same text raises no
                // notification and touches nothing.
                if (_functionName != value)
                {
                    _functionName = value;

                    // For null or empty input the value is written to RawFunction.Name and read
                    // straight back, so the field ends up holding whatever Name returns after the
                    // write. A non-empty name, for example a typed label, stays only in this field
                    // and is not written to the model here.
                    if (string.IsNullOrEmpty(_functionName))
                    {
                        FxModel.RawFunction.Name = _functionName;
                        // The read-back replaces the null or empty value just assigned, so the
                        // notification below reports the model's name rather than the raw input.
                        _functionName = FxModel.RawFunction.Name;
                    }

                    // Raised once, after any read-back, so a binding sees the final value and not
                    // the intermediate empty input.
                    OnPropertyChanged(nameof(FunctionName));
                }
            }
        }

        #endregion


        #region FxModel

        /// <summary>
        /// Backing field for the model, set once by the constructor.
        /// </summary>
        private FnSmartLight _fxModel;

        /// <summary>
        /// The null-conditional lets the base class ask for the raw function before a model exists.
        /// In that case it returns null instead of throwing.
        /// </summary>
        public override IFunction RawFunction => FxModel?.RawFunction;

        public FnSmartLight FxModel
        {
            get
            {
                return _fxModel;
            }

            // Private, so only this class can replace the model. object.Equals treats two nulls as
            // equal and otherwise uses the model's Equals, so assigning the same instance again
            // raises nothing.
            private set
            {
                if (object.Equals(_fxModel, value))
                {
                    return;
                }

                _fxModel = value;
                this.OnPropertyChanged(nameof(FxModel));
            }
        }

        #endregion


        #region GlobalSelectedWorkMode

        /// <summary>
        /// Starts at the enum's zero value. Because the setter returns early on an unchanged value,
        /// assigning that same zero value as the first mode stores no data and does not compute
        /// page visibility.
        /// </summary>
        private SmartLightWorkModes _globalSelectedWorkMode;

        /// <summary>
        /// The central switch of the wizard. A change saves the dynamic snapshot, reworks page
        /// availability and refreshes the localized work-mode title, in that order.
        /// </summary>
        public SmartLightWorkModes GlobalSelectedWorkMode
        {
            get
            {
                return _globalSelectedWorkMode;
            }

            set
            {
                // Same-value assignments return without side effects, so bindings that echo the
                // current mode do not save data again or re-run visibility.
                if (_globalSelectedWorkMode != value)
                {
                    // The field must be written before StoreDynamicData, which reads
                    // GlobalSelectedWorkMode back. Swapping the two lines would save the previous
                    // mode.
                    _globalSelectedWorkMode = value;

                    // Store the dynamic data anytime the work mode changes.
                    this.StoreDynamicData();

                    // Passes the new mode explicitly. The call dereferences WizardController and
                    // FxModel, so both must be set before the first work-mode change. Otherwise a
                    // NullReferenceException escapes from this setter after the field has changed
                    // and the snapshot has been saved.
                    this.UpdateStepVisibility(value);

                    OnPropertyChanged(nameof(GlobalSelectedWorkMode));
                    // The derived title has no setter of its own, so it is refreshed here by its
                    // name given as a string literal. Renaming that property needs this string
                    // changed too, because nameof is not used here.
                    OnPropertyChanged("Step01GroupBoxWorkModeSelectionDisplayName");
                }
            }

        }

        #endregion


        #region Methods

        /// <summary>
        /// Runs four independent mode checks, each marking named pages available or unavailable in
        /// the controller. It then decides the group adjustment page from the mode and the zones'
        /// consumed signals, and finally clamps the colour table. Example: Dimmer_Widup loses every
        /// optional page handled here. Dimmer_Dali loses only the colour table and relay supply
        /// pages, and keeps group adjustment only while a zone consumes a signal.
        /// </summary>
        public void UpdateStepVisibility(SmartLightWorkModes workMode)
        {
            // The colour table is offered only for the two DALI type 8 colour modes.
            if (workMode == SmartLightWorkModes.DimmerWithColour_Dali8 || workMode == SmartLightWorkModes.ConstantWithColour_Dali8)
            {
                // Availability is stored by the controller, not by this view model. The IsInvolved
                // flags further down are separate state, and these calls do not change them.
                this.WizardController.PageIsSystemAvailable("Step10ColorTable"); 
            }
            else
            {
                this.WizardController.PageIsNotSystemAvailable("Step10ColorTable");
            }

            // The relay power supply page is offered only for the two 1-10 V modes.
            if (workMode == SmartLightWorkModes.Dimmer_10V || workMode == SmartLightWorkModes.Constant_10V)
            {
                // Page names here are string literals equal to the StepsName constants, so
                // renaming a page means keeping both places in step.
                this.WizardController.PageIsSystemAvailable("Step09RelePowerSupply");
            }
            else
            {
                this.WizardController.PageIsNotSystemAvailable("Step09RelePowerSupply");
            }

            // The Smart Dupline and Widup modes hide the slave zone outputs, the master glass
            // switch interface and the recovery signal. All other modes show them.
            if (workMode == SmartLightWorkModes.Dimmer_SmartDupline || workMode == SmartLightWorkModes.Constant_SmartDupline || workMode == SmartLightWorkModes.Dimmer_Widup || workMode == SmartLightWorkModes.Constant_Widup)
            {
                // Each branch sets all four pages, so the outcome depends only on the mode passed
                // in and not on what an earlier mode left behind.
                this.WizardController.PageIsNotSystemAvailable("Step04ControllerOutputSlaveZone1");
                this.WizardController.PageIsNotSystemAvailable("Step05ControllerOutputSlaveZone2");
                this.WizardController.PageIsNotSystemAvailable("Step20MasterGlassSwitchInterface");
                this.WizardController.PageIsNotSystemAvailable("Step22RecoverySignal");
            }
            else
            {
                this.WizardController.PageIsSystemAvailable("Step04ControllerOutputSlaveZone1");
                this.WizardController.PageIsSystemAvailable("Step05ControllerOutputSlaveZone2");
                this.WizardController.PageIsSystemAvailable("Step20MasterGlassSwitchInterface");
                this.WizardController.PageIsSystemAvailable("Step22RecoverySignal");
            }
            // Widup additionally hides the corridor light page and both start/stop sequence pages.
            if (workMode == SmartLightWorkModes.Dimmer_Widup || workMode == SmartLightWorkModes.Constant_Widup)
            {
                // Widup modes therefore lose seven pages in this method: the four above plus these
                // three. Smart Dupline modes keep these three.
                this.WizardController.PageIsNotSystemAvailable("Step15CorridorLight");
                this.WizardController.PageIsNotSystemAvailable("Step16SequenceAStartStop");
                this.WizardController.PageIsNotSystemAvailable("Step19SequenceBStartStop");
            }
            else
            {
                this.WizardController.PageIsSystemAvailable("Step15CorridorLight");
                this.WizardController.PageIsSystemAvailable("Step16SequenceAStartStop");
                this.WizardController.PageIsSystemAvailable("Step19SequenceBStartStop");
            }
            // Group adjustment needs both a DALI-family mode and at least one consumed signal on
            // either output zone. Example: Constant_Dali with 0 consumed signals on zone 1 and 2
            // on zone 2 makes the page available. Dimmer_Dali with both zones at 0, or any 10 V
            // mode whatever the counts, makes it unavailable.
            if ((workMode == SmartLightWorkModes.Dimmer_Dali || workMode == SmartLightWorkModes.ConstantWithColour_Dali8 || workMode == SmartLightWorkModes.DimmerWithColour_Dali8 || workMode == SmartLightWorkModes.Constant_Dali))
            {
                // The counts are read from FxModel's two output zones on every call and are not
                // cached, so this branch needs the model and both zones to be non-null.
                if (this.FxModel.OutputZone1.ConsumedSignalsCount() > 0 || this.FxModel.OutputZone2.ConsumedSignalsCount() > 0)
                {
                    WizardController.PageIsSystemAvailable("Step26GroupAdjustment");
                }
                else
                {
                    WizardController.PageIsNotSystemAvailable("Step26GroupAdjustment");
                }
            }
            else
            {
                // Unlike UpdateStepVisibilityForGroupAdjustment, this path changes only the page
                // and leaves UiPreferences.IsInvolvedGroupAdjustment untouched.
                WizardController.PageIsNotSystemAvailable("Step26GroupAdjustment");
            }

            // Clamps the eight current table values into GlobalColourUserMin..GlobalColourUserMax
            // on every call. This includes modes for which the colour table page was just made
            // unavailable.
            GetTableTcValueWithinRange();
        }


        /// <summary>
        /// Makes the same group-adjustment decision as the end of UpdateStepVisibility and also
        /// records it in the model's UiPreferences.IsInvolvedGroupAdjustment, so the stored flag
        /// and the page state agree. It touches no other page and does not clamp the table.
        /// </summary>
        public void UpdateStepVisibilityForGroupAdjustment(SmartLightWorkModes workMode)
        {
            if ((workMode == SmartLightWorkModes.Dimmer_Dali || workMode == SmartLightWorkModes.ConstantWithColour_Dali8 || workMode == SmartLightWorkModes.DimmerWithColour_Dali8 || workMode == SmartLightWorkModes.Constant_Dali))
            {
                if (this.FxModel.OutputZone1.ConsumedSignalsCount() > 0 || this.FxModel.OutputZone2.ConsumedSignalsCount() > 0)
                {
                    // True only when both the mode and the consumed-signal conditions hold. Every
                    // other path in this method writes false.
                    FxModel.UiPreferences.IsInvolvedGroupAdjustment.Value = true;
                    WizardController.PageIsSystemAvailable("Step26GroupAdjustment");
                }
                else
                {
                    FxModel.UiPreferences.IsInvolvedGroupAdjustment.Value = false;
                    WizardController.PageIsNotSystemAvailable("Step26GroupAdjustment");
                }
            }
            else
            {
                // Non-DALI modes always clear the flag, whatever the zones consume.
                FxModel.UiPreferences.IsInvolvedGroupAdjustment.Value = false;
                WizardController.PageIsNotSystemAvailable("Step26GroupAdjustment");
            }
        }

        #endregion

        #region SliderTuner

        /// <summary>
        /// GlobalLevelMin and GlobalLevelMax are plain notifying values. Nothing here keeps the
        /// minimum below the maximum or clamps other level properties against them.
        /// </summary>
        private int _globalLevelMin;
        public int GlobalLevelMin
        {
            get { return _globalLevelMin; }
            set
            {
                if (_globalLevelMin == value)
                    return;

                _globalLevelMin = value;

                OnPropertyChanged(nameof(GlobalLevelMin));
            }
        }

        /// <summary>
        /// Upper level bound. Changing it neither saves the dynamic snapshot nor touches any level
        /// already stored in the sequence, scene or action properties.
        /// </summary>
        private int _globalLevelMax;
        public int GlobalLevelMax
        {
            get { return _globalLevelMax; }
            set
            {
                if (_globalLevelMax == value)
                    return;

                _globalLevelMax = value;

                OnPropertyChanged(nameof(GlobalLevelMax));
            }
        }

        /// <summary>
        /// GlobalColourMin and GlobalColourMax are notify-only bounds. Unlike the user bounds
        /// below, they do not trigger StoreDynamicData and are not used by the table clamping.
        /// </summary>
        private int _globalColourMin;
        public int GlobalColourMin
        {
            get { return _globalColourMin; }
            set
            {
                if (_globalColourMin == value)
                    return;

                _globalColourMin = value;

                OnPropertyChanged(nameof(GlobalColourMin));
            }
        }

        /// <summary>
        /// Upper colour bound of the same notify-only kind. Nothing ties it to GlobalColourUserMax.
        /// </summary>
        private int _globalColourMax;
        public int GlobalColourMax
        {
            get { return _globalColourMax; }
            set
            {
                if (_globalColourMax == value)
                    return;

                _globalColourMax = value;

                OnPropertyChanged(nameof(GlobalColourMax));
            }
        }

        /// <summary>
        /// Lower user colour bound. It is saved with the dynamic snapshot on every change, and
        /// GetFromTableTc and GetTableTcValueWithinRange use it as their floor. Changing it does
        /// not re-clamp the table by itself; that only happens when one of those methods runs.
        /// </summary>
        private int _globalColourUserMin;
        public int GlobalColourUserMin
        {
            get { return _globalColourUserMin; }
            set
            {
                if (_globalColourUserMin != value)
                {
                    // Assigned before StoreDynamicData because the snapshot reads this property
                    // back as LowestTcUser.
                    _globalColourUserMin = value;

                    // Store the dynamic data anytime
                    this.StoreDynamicData();

                    OnPropertyChanged(nameof(GlobalColourUserMin));
                }
            }
        }

        private int _globalColourUserMax;
        /// <summary>
        /// Upper user colour bound, saved as HighestTcUser. Nothing keeps it at or above
        /// GlobalColourUserMin; GetFromTableTc shows how an inverted pair clamps.
        /// </summary>
        public int GlobalColourUserMax
        {
            get { return _globalColourUserMax; }
            set
            {
                if (_globalColourUserMax != value)
                {
                    // Written first so the snapshot taken next carries the new maximum rather than
                    // the old one.
                    _globalColourUserMax = value;

                    // Store the dynamic data anytime
                    this.StoreDynamicData();

                    OnPropertyChanged(nameof(GlobalColourUserMax));
                }
            }
        }

        #endregion


        #region Navigation

        /// <summary>
        /// Notify-only flag. No code in this class assigns it, so it keeps whatever a caller last
        /// set, starting from false.
        /// </summary>
        private bool _globalShowApplyCommand;
        public bool GlobalShowApplyCommand
        {
            get
            {
                return _globalShowApplyCommand;
            }
            set
            {
                if (_globalShowApplyCommand == value)
                    return;

                _globalShowApplyCommand = value;
                OnPropertyChanged(nameof(GlobalShowApplyCommand));
            }
        }

        /// <summary>
        /// Involvement flag for the signal status page, reached by name through IsInvolvedStepSet
        /// and IsInvolvedStepGet as Step90SignalStatus.
        /// </summary>
        private bool _step90IsInvolved;
        public bool Step90IsInvolved
        {
            get
            {
                return _step90IsInvolved;
            }
            set
            {
                if (_step90IsInvolved == value)
                    return;

                _step90IsInvolved = value;
                OnPropertyChanged(nameof(Step90IsInvolved));
            }
        }

        /// <summary>
        /// Involvement flag for the current-location page, routed by the name
        /// Step91CurrentLocation.
        /// </summary>
        private bool _step91IsInvolved;
        public bool Step91IsInvolved
        {
            get
            {
                return _step91IsInvolved;
            }
            set
            {
                if (_step91IsInvolved == value)
                    return;

                _step91IsInvolved = value;
                OnPropertyChanged(nameof(Step91IsInvolved));
            }
        }

        /// <summary>
        /// The controller that stores page availability. The constructor does not set it, so it
        /// must be assigned before UpdateStepVisibility, UpdateStepVisibilityForGroupAdjustment or
        /// any work-mode change.
        /// </summary>
        private FENTATIA.UI.Core.Wizards.WizardController _wizardController;

        /// <summary>
        /// The equality check uses object.Equals, so assigning the same controller again raises
        /// nothing. Null can be assigned, but the visibility methods then throw.
        /// </summary>
        public FENTATIA.UI.Core.Wizards.WizardController WizardController
        {
            get
            {
                return _wizardController;
            }
            set
            {
                if (object.Equals(_wizardController, value))
                {
                    return;
                }

                _wizardController = value;
                this.OnPropertyChanged(nameof(WizardController));
            }
        }

        /// <summary>
        /// Builds a fresh snapshot of the work mode and the two user colour bounds and hands it to
        /// FnSmartLightOptionHelper under the raw function's UId. Three setters call it, each after
        /// writing its own field, so the snapshot always holds the newest value of the property
        /// that changed and the current values of the other two.
        /// </summary>
        private void StoreDynamicData()
        {
            var dynamicData = new SmartLightActionDynamicData()
            {
                WorkMode = this.GlobalSelectedWorkMode,
                HighestTcUser = this.GlobalColourUserMax,
                LowestTcUser = this.GlobalColourUserMin,
            };

            // Needs FxModel and its RawFunction to be non-null; without them this line throws.
            FnSmartLightOptionHelper.StoreDynamicData(FxModel.RawFunction.UId, dynamicData);
        }
        #endregion

        #region Step15

        /// <summary>
        /// Involvement flag for the corridor light page, routed as Step15CorridorLight.
        /// UpdateStepVisibility can make that page unavailable in Widup modes without changing this
        /// flag.
        /// </summary>
        private bool _step15CorridorLightIsInvolved;
        public bool Step15CorridorLightIsInvolved
        {
            get
            {
                return _step15CorridorLightIsInvolved;
            }
            set
            {
                if (_step15CorridorLightIsInvolved == value)
                    return;

                _step15CorridorLightIsInvolved = value;
                OnPropertyChanged(nameof(Step15CorridorLightIsInvolved));
            }
        }

        #endregion

        #region Step20

        /// <summary>
        /// Involvement flag for the master glass switch interface page. The Smart Dupline and Widup
        /// modes make that page unavailable but leave this value as it was.
        /// </summary>
        private bool _step20MasterGlassSwitchInterfaceIsInvolved;
        public bool Step20MasterGlassSwitchInterfaceIsInvolved
        {
            get
            {
                return _step20MasterGlassSwitchInterfaceIsInvolved;
            }
            set
            {
                if (_step20MasterGlassSwitchInterfaceIsInvolved == value)
                    return;

                _step20MasterGlassSwitchInterfaceIsInvolved = value;
                OnPropertyChanged(nameof(Step20MasterGlassSwitchInterfaceIsInvolved));
            }
        }
        #endregion

        #region Step21

        /// <summary>
        /// Involvement flag for the Step21Functions page. No work-mode rule in UpdateStepVisibility
        /// names that page.
        /// </summary>
        private bool _step21FunctionsIsInvolved;
        public bool Step21FunctionsIsInvolved
        {
            get
            {
                return _step21FunctionsIsInvolved;
            }
            set
            {
                if (_step21FunctionsIsInvolved == value)
                    return;

                _step21FunctionsIsInvolved = value;
                OnPropertyChanged(nameof(Step21FunctionsIsInvolved));
            }
        }
        #endregion

        #region Step22

        /// <summary>
        /// Involvement flag for the recovery signal page, routed as Step22RecoverySignal. Its
        /// availability still follows the Smart Dupline and Widup rule.
        /// </summary>
        private bool _step22RecoverySignalIsInvolved;
        public bool Step22RecoverySignalIsInvolved
        {
            get
            {
                return _step22RecoverySignalIsInvolved;
            }
            set
            {
                if (_step22RecoverySignalIsInvolved == value)
                    return;

                _step22RecoverySignalIsInvolved = value;
                OnPropertyChanged(nameof(Step22RecoverySignalIsInvolved));
            }
        }
        #endregion

        #region Step 23x

        /// <summary>
        /// Backing field for Step2DisableAutomationIsInvolved. The router maps the page name
        /// Step23DisableAutomation onto it.
        /// </summary>
        private bool _step2DisableAutomation;

        public bool Step2DisableAutomationIsInvolved
        {
            get
            {
                return _step2DisableAutomation;
            }
            set
            {
                if (_step2DisableAutomation == value)
                    return;

                _step2DisableAutomation = value;
                OnPropertyChanged(nameof(Step2DisableAutomationIsInvolved));
            }
        }

        /// <summary>
        /// Backing field for the group adjustment involvement flag. Neither IsInvolvedStepSet nor
        /// IsInvolvedStepGet names this page, so only direct assignment to the property changes it.
        /// </summary>
        private bool _step26GroupAdjustment;

        public bool Step26GroupAdjustmentIsInvolved
        {
            get
            {
                return this._step26GroupAdjustment;
            }

            set
            {
                if (this._step26GroupAdjustment == value)
                    return;

                this._step26GroupAdjustment = value;

                OnPropertyChanged(nameof(Step26GroupAdjustmentIsInvolved));
            }

        }


        #endregion Step23x



        #region IIsInvolvedNavigator

        /// <summary>
        /// Routes a wizard's involvement update to the matching flag property by exact,
        /// case-sensitive page name. A name without a case, such as Step12RoomPresence or
        /// Step26GroupAdjustment, falls through, changes nothing and raises no error.
        /// </summary>
        public override void IsInvolvedStepSet(string stepName, bool involved)
        {
            switch (stepName)
            {
                #region Steps


                // Each case writes through the property, not the field, so the equality guard and
                // PropertyChanged apply and re-setting the same value does nothing.
                case "Step10ColorTable":
                    Step10IsInvolved = involved;
                    break;
                case "Step11EnergySaveTimer":
                    Step11IsInvolved = involved;
                    break;
                case "Step13LuxSensor":
                    Step13IsInvolved = involved;
                    break;
                case "Step15CorridorLight":
                    Step15CorridorLightIsInvolved = involved;
                    break;
                case "Step16SequenceAStartStop":
                    Step16IsInvolved = involved;
                    break;
                case "Step19SequenceBStartStop":
                    Step19IsInvolved = involved;
                    break;
                case "Step20MasterGlassSwitchInterface":
                    Step20MasterGlassSwitchInterfaceIsInvolved = involved;
                    break;
                case "Step21Functions":
                    Step21FunctionsIsInvolved = involved;
                    break;
                case "Step22RecoverySignal":
                    Step22RecoverySignalIsInvolved = involved;
                    break;

                // The page name and the property name differ here: Step23DisableAutomation feeds
                // Step2DisableAutomationIsInvolved.
                case "Step23DisableAutomation":
                    Step2DisableAutomationIsInvolved = involved;
                    break;

                // Setting false through this case also empties RtcActivities, because that
                // property's setter clears the list before storing the flag.
                case "Step23Rtc":
                    Step23RtcIsInvolved = involved;
                    break;

                case "Step90SignalStatus":
                    Step90IsInvolved = involved;
                    break;

                case "Step91CurrentLocation":
                    Step91IsInvolved = involved;
                    break;

                    #endregion
            }
        }

        /// <summary>
        /// Reads back the flag for a page name. The result defaults to true, so any page not listed
        /// below, or a misspelt name, is reported as involved.
        /// </summary>
        public override bool IsInvolvedStepGet(string stepName)
        {
            var isInvolved = true;

            switch (stepName)
            {
                #region Steps


                // The cases match those of IsInvolvedStepSet one for one, so a set followed by a
                // get on the same name returns the value that was set.
                case "Step10ColorTable":
                    isInvolved = Step10IsInvolved;
                    break;

                case "Step11EnergySaveTimer":
                    isInvolved = Step11IsInvolved;
                    break;

                case "Step13LuxSensor":
                    isInvolved = Step13IsInvolved;
                    break;

                case "Step15CorridorLight":
                    isInvolved = Step15CorridorLightIsInvolved;
                    break;

                case "Step16SequenceAStartStop":
                    isInvolved = Step16IsInvolved;
                    break;

                case "Step19SequenceBStartStop":
                    isInvolved = Step19IsInvolved;
                    break;

                case "Step20MasterGlassSwitchInterface":
                    isInvolved = Step20MasterGlassSwitchInterfaceIsInvolved;
                    break;

                case "Step21Functions":
                    isInvolved = Step21FunctionsIsInvolved;
                    break;

                case "Step22RecoverySignal":
                    isInvolved = Step22RecoverySignalIsInvolved;
                    break;

                case "Step23DisableAutomation":
                    isInvolved = Step2DisableAutomationIsInvolved;
                    break;

                case "Step23Rtc":
                    isInvolved = Step23RtcIsInvolved;
                    break;

                case "Step90SignalStatus":
                    isInvolved = Step90IsInvolved;
                    break;

                case "Step91CurrentLocation":
                    isInvolved = Step91IsInvolved;
                    break;


                    #endregion
            }

            // Either the mapped flag or the default of true.
            return isInvolved;
        }

        #endregion

        #region Step10 table helpers

        /// <summary>
        /// Copies the eight Tc assets of the model's colour table into the view model, clamping
        /// each against the current user colour bounds. The bounds must be loaded first. With both
        /// still at 0, every entry becomes 0, because anything above 0 clamps to the maximum and
        /// anything below it to the minimum.
        /// </summary>
        public void GetSmartLightTableTc()
        {
            // Each slot reads its own model table, SmartLightTableTc1 to SmartLightTableTc8. A
            // null table throws before the later slots are filled and leaves the earlier ones
            // already updated.
            Step10TableTc1 = GetFromTableTc(FxModel.SmartLightTableTc1.Tc);
            Step10TableTc2 = GetFromTableTc(FxModel.SmartLightTableTc2.Tc);
            Step10TableTc3 = GetFromTableTc(FxModel.SmartLightTableTc3.Tc);
            Step10TableTc4 = GetFromTableTc(FxModel.SmartLightTableTc4.Tc);
            Step10TableTc5 = GetFromTableTc(FxModel.SmartLightTableTc5.Tc);
            Step10TableTc6 = GetFromTableTc(FxModel.SmartLightTableTc6.Tc);
            Step10TableTc7 = GetFromTableTc(FxModel.SmartLightTableTc7.Tc);
            Step10TableTc8 = GetFromTableTc(FxModel.SmartLightTableTc8.Tc);
        }

        /// <summary>
        /// Clamps a model value into GlobalColourUserMin..GlobalColourUserMax, testing the lower
        /// bound first. Example with bounds 2700 and 6500: 2000 becomes 2700, 7000 becomes 6500 and
        /// 4000 stays 4000. With inverted bounds, say 5000 and 3000, 4000 becomes 5000 because the
        /// lower test wins.
        /// </summary>
        private int GetFromTableTc(AssetInt tc)
        {
            // Value is read directly, so a null AssetInt throws NullReferenceException.
            var result = tc.Value;

            if (tc.Value < GlobalColourUserMin)
            {
                result = GlobalColourUserMin;
            }
            else if (tc.Value > GlobalColourUserMax)
            {
                result = GlobalColourUserMax;
            }

            return result;
        }

        /// <summary>
        /// Re-clamps the eight values the view model already holds instead of re-reading the model,
        /// so edits made on the page survive unless they fall outside the user bounds. Each write
        /// goes through its property, so only values that actually change raise PropertyChanged.
        /// </summary>
        public void GetTableTcValueWithinRange()
        {
            Step10TableTc1 = GetTableTcValueWithinRange(Step10TableTc1);
            Step10TableTc2 = GetTableTcValueWithinRange(Step10TableTc2);
            Step10TableTc3 = GetTableTcValueWithinRange(Step10TableTc3);
            Step10TableTc4 = GetTableTcValueWithinRange(Step10TableTc4);
            Step10TableTc5 = GetTableTcValueWithinRange(Step10TableTc5);
            Step10TableTc6 = GetTableTcValueWithinRange(Step10TableTc6);
            Step10TableTc7 = GetTableTcValueWithinRange(Step10TableTc7);
            Step10TableTc8 = GetTableTcValueWithinRange(Step10TableTc8);
        }

        /// <summary>
        /// The same rule as GetFromTableTc, applied to a plain int. The lower-bound test runs
        /// first, so with inverted bounds a value under the minimum returns the minimum even when
        /// it also exceeds the maximum.
        /// </summary>
        private int GetTableTcValueWithinRange(int valToCheck)
        {
            if (valToCheck < GlobalColourUserMin)
                return GlobalColourUserMin;

            if (valToCheck > GlobalColourUserMax)
                return GlobalColourUserMax;

            return valToCheck;
        }

        #endregion

        #region Step19

        #region Step19Sequence1

        /// <summary>
        /// Sequence 1 of the Step19 page: an on/off switch, a delay given as minimum, maximum and
        /// current value, and the level, colour, option and automation-enable to apply. Each setter
        /// only stores and notifies, and none reads another property.
        /// </summary>
        private bool _step19Sequence1StepEnable;
        public bool Step19Sequence1StepEnable
        {
            get { return _step19Sequence1StepEnable; }
            set
            {
                if (_step19Sequence1StepEnable == value)
                    return;

                _step19Sequence1StepEnable = value;
                OnPropertyChanged(nameof(Step19Sequence1StepEnable));
            }
        }

        /// <summary>
        /// Lower end of the delay range. Nothing here keeps it at or below the maximum, and
        /// changing it does not move the current delay.
        /// </summary>
        private int _step19Sequence1DelayMinValue;
        public int Step19Sequence1DelayMinValue
        {
            get { return _step19Sequence1DelayMinValue; }
            set
            {
                if (_step19Sequence1DelayMinValue == value)
                    return;

                _step19Sequence1DelayMinValue = value;
                OnPropertyChanged(nameof(Step19Sequence1DelayMinValue));
            }
        }

        /// <summary>
        /// Upper end of the delay range. Changing it leaves Step19Sequence1DelayCurrentValue
        /// unchanged, even if that value now lies above it.
        /// </summary>
        private int _step19Sequence1DelayMaxValue;
        public int Step19Sequence1DelayMaxValue
        {
            get { return _step19Sequence1DelayMaxValue; }
            set
            {
                if (_step19Sequence1DelayMaxValue == value)
                    return;

                _step19Sequence1DelayMaxValue = value;
                OnPropertyChanged(nameof(Step19Sequence1DelayMaxValue));
            }
        }

        /// <summary>
        /// The chosen delay. This setter does not clamp it between the minimum and maximum.
        /// </summary>
        private int _step19Sequence1DelayCurrentValue;
        public int Step19Sequence1DelayCurrentValue
        {
            get { return _step19Sequence1DelayCurrentValue; }
            set
            {
                if (_step19Sequence1DelayCurrentValue == value)
                    return;

                _step19Sequence1DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step19Sequence1DelayCurrentValue));
            }
        }

        /// <summary>
        /// Output level for this sequence step, stored without any range check against
        /// GlobalLevelMin or GlobalLevelMax.
        /// </summary>
        private int _step19Sequence1Level;
        public int Step19Sequence1Level
        {
            get { return _step19Sequence1Level; }
            set
            {
                if (_step19Sequence1Level == value)
                    return;

                _step19Sequence1Level = value;
                OnPropertyChanged(nameof(Step19Sequence1Level));
            }
        }

        /// <summary>
        /// Colour value for the step. Unlike the colour table entries, it is not clamped against
        /// the user colour bounds.
        /// </summary>
        private int _step19Sequence1Colour;
        public int Step19Sequence1Colour
        {
            get { return _step19Sequence1Colour; }
            set
            {
                if (_step19Sequence1Colour == value)
                    return;

                _step19Sequence1Colour = value;
                OnPropertyChanged(nameof(Step19Sequence1Colour));
            }
        }

        /// <summary>
        /// SmartLightOptionSet is compared with ==, so assigning an equal value returns early
        /// without notifying.
        /// </summary>
        private SmartLightOptionSet _step19Sequence1Option;
        public SmartLightOptionSet Step19Sequence1Option
        {
            get { return _step19Sequence1Option; }
            set
            {
                if (_step19Sequence1Option == value)
                    return;

                _step19Sequence1Option = value;
                OnPropertyChanged(nameof(Step19Sequence1Option));
            }
        }

        /// <summary>
        /// Automation-enable setting for sequence 1, with the same early return on an unchanged
        /// value.
        /// </summary>
        private SmartLightEnableAutomationSet _step19Sequence1Enable;
        public SmartLightEnableAutomationSet Step19Sequence1Enable
        {
            get { return _step19Sequence1Enable; }
            set
            {
                if (_step19Sequence1Enable == value)
                    return;

                _step19Sequence1Enable = value;
                OnPropertyChanged(nameof(Step19Sequence1Enable));
            }
        }

        #endregion

        #region Step19Sequence2

        /// <summary>
        /// Sequence 2 of the Step19 page has the same shape as sequence 1 with its own fields. The
        /// two sequences share no state.
        /// </summary>
        private bool _step19Sequence2StepEnable;
        public bool Step19Sequence2StepEnable
        {
            get { return _step19Sequence2StepEnable; }
            set
            {
                if (_step19Sequence2StepEnable == value)
                    return;

                _step19Sequence2StepEnable = value;
                OnPropertyChanged(nameof(Step19Sequence2StepEnable));
            }
        }

        /// <summary>
        /// Lower delay bound of sequence 2, independent of the bounds of sequence 1.
        /// </summary>
        private int _step19Sequence2DelayMinValue;
        public int Step19Sequence2DelayMinValue
        {
            get { return _step19Sequence2DelayMinValue; }
            set
            {
                if (_step19Sequence2DelayMinValue == value)
                    return;

                _step19Sequence2DelayMinValue = value;
                OnPropertyChanged(nameof(Step19Sequence2DelayMinValue));
            }
        }

        /// <summary>
        /// Upper delay bound of sequence 2. It is not checked against the lower bound.
        /// </summary>
        private int _step19Sequence2DelayMaxValue;
        public int Step19Sequence2DelayMaxValue
        {
            get { return _step19Sequence2DelayMaxValue; }
            set
            {
                if (_step19Sequence2DelayMaxValue == value)
                    return;

                _step19Sequence2DelayMaxValue = value;
                OnPropertyChanged(nameof(Step19Sequence2DelayMaxValue));
            }
        }

        /// <summary>
        /// Current delay of sequence 2, stored exactly as given.
        /// </summary>
        private int _step19Sequence2DelayCurrentValue;
        public int Step19Sequence2DelayCurrentValue
        {
            get { return _step19Sequence2DelayCurrentValue; }
            set
            {
                if (_step19Sequence2DelayCurrentValue == value)
                    return;

                _step19Sequence2DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step19Sequence2DelayCurrentValue));
            }
        }

        /// <summary>
        /// Level of sequence 2. No global level bound is applied.
        /// </summary>
        private int _step19Sequence2Level;
        public int Step19Sequence2Level
        {
            get { return _step19Sequence2Level; }
            set
            {
                if (_step19Sequence2Level == value)
                    return;

                _step19Sequence2Level = value;
                OnPropertyChanged(nameof(Step19Sequence2Level));
            }
        }

        /// <summary>
        /// Colour of sequence 2. It is unaffected by GetTableTcValueWithinRange, which only clamps
        /// the Step10 table.
        /// </summary>
        private int _step19Sequence2Colour;
        public int Step19Sequence2Colour
        {
            get { return _step19Sequence2Colour; }
            set
            {
                if (_step19Sequence2Colour == value)
                    return;

                _step19Sequence2Colour = value;
                OnPropertyChanged(nameof(Step19Sequence2Colour));
            }
        }

        /// <summary>
        /// Option of sequence 2. An equal value is ignored.
        /// </summary>
        private SmartLightOptionSet _step19Sequence2Option;
        public SmartLightOptionSet Step19Sequence2Option
        {
            get { return _step19Sequence2Option; }
            set
            {
                if (_step19Sequence2Option == value)
                    return;

                _step19Sequence2Option = value;
                OnPropertyChanged(nameof(Step19Sequence2Option));
            }
        }

        /// <summary>
        /// Automation-enable of sequence 2. The wizard's involvement flag for the page does not
        /// reset it.
        /// </summary>
        private SmartLightEnableAutomationSet _step19Sequence2Enable;
        public SmartLightEnableAutomationSet Step19Sequence2Enable
        {
            get { return _step19Sequence2Enable; }
            set
            {
                if (_step19Sequence2Enable == value)
                    return;

                _step19Sequence2Enable = value;
                OnPropertyChanged(nameof(Step19Sequence2Enable));
            }
        }

        #endregion

        #region Step19Sequence3

        /// <summary>
        /// Sequence 3 of the Step19 page, same shape again, starting with its on/off switch.
        /// Turning the switch off does not clear the delay or action values that follow.
        /// </summary>
        private bool _step19Sequence3StepEnable;
        public bool Step19Sequence3StepEnable
        {
            get { return _step19Sequence3StepEnable; }
            set
            {
                if (_step19Sequence3StepEnable == value)
                    return;

                _step19Sequence3StepEnable = value;
                OnPropertyChanged(nameof(Step19Sequence3StepEnable));
            }
        }

        /// <summary>
        /// Lower delay bound of sequence 3.
        /// </summary>
        private int _step19Sequence3DelayMinValue;
        public int Step19Sequence3DelayMinValue
        {
            get { return _step19Sequence3DelayMinValue; }
            set
            {
                if (_step19Sequence3DelayMinValue == value)
                    return;

                _step19Sequence3DelayMinValue = value;
                OnPropertyChanged(nameof(Step19Sequence3DelayMinValue));
            }
        }

        /// <summary>
        /// Upper delay bound of sequence 3. Min and max can be set in either order, since neither
        /// setter checks the other.
        /// </summary>
        private int _step19Sequence3DelayMaxValue;
        public int Step19Sequence3DelayMaxValue
        {
            get { return _step19Sequence3DelayMaxValue; }
            set
            {
                if (_step19Sequence3DelayMaxValue == value)
                    return;

                _step19Sequence3DelayMaxValue = value;
                OnPropertyChanged(nameof(Step19Sequence3DelayMaxValue));
            }
        }

        /// <summary>
        /// Current delay of sequence 3, not clamped.
        /// </summary>
        private int _step19Sequence3DelayCurrentValue;
        public int Step19Sequence3DelayCurrentValue
        {
            get { return _step19Sequence3DelayCurrentValue; }
            set
            {
                if (_step19Sequence3DelayCurrentValue == value)
                    return;

                _step19Sequence3DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step19Sequence3DelayCurrentValue));
            }
        }

        /// <summary>
        /// Level of sequence 3.
        /// </summary>
        private int _step19Sequence3Level;
        public int Step19Sequence3Level
        {
            get { return _step19Sequence3Level; }
            set
            {
                if (_step19Sequence3Level == value)
                    return;

                _step19Sequence3Level = value;
                OnPropertyChanged(nameof(Step19Sequence3Level));
            }
        }

        /// <summary>
        /// Colour of sequence 3, stored as given.
        /// </summary>
        private int _step19Sequence3Colour;
        public int Step19Sequence3Colour
        {
            get { return _step19Sequence3Colour; }
            set
            {
                if (_step19Sequence3Colour == value)
                    return;

                _step19Sequence3Colour = value;
                OnPropertyChanged(nameof(Step19Sequence3Colour));
            }
        }

        /// <summary>
        /// Option of sequence 3.
        /// </summary>
        private SmartLightOptionSet _step19Sequence3Option;
        public SmartLightOptionSet Step19Sequence3Option
        {
            get { return _step19Sequence3Option; }
            set
            {
                if (_step19Sequence3Option == value)
                    return;

                _step19Sequence3Option = value;
                OnPropertyChanged(nameof(Step19Sequence3Option));
            }
        }

        /// <summary>
        /// Automation-enable of sequence 3.
        /// </summary>
        private SmartLightEnableAutomationSet _step19Sequence3Enable;
        public SmartLightEnableAutomationSet Step19Sequence3Enable
        {
            get { return _step19Sequence3Enable; }
            set
            {
                if (_step19Sequence3Enable == value)
                    return;

                _step19Sequence3Enable = value;
                OnPropertyChanged(nameof(Step19Sequence3Enable));
            }
        }

        #endregion

        #region Step19Sequence4

        /// <summary>
        /// Sequence 4, the last of the Step19 page, with the same fields as the three before it.
        /// </summary>
        private bool _step19Sequence4StepEnable;
        public bool Step19Sequence4StepEnable
        {
            get { return _step19Sequence4StepEnable; }
            set
            {
                if (_step19Sequence4StepEnable == value)
                    return;

                _step19Sequence4StepEnable = value;
                OnPropertyChanged(nameof(Step19Sequence4StepEnable));
            }
        }

        /// <summary>
        /// Lower delay bound of sequence 4.
        /// </summary>
        private int _step19Sequence4DelayMinValue;
        public int Step19Sequence4DelayMinValue
        {
            get { return _step19Sequence4DelayMinValue; }
            set
            {
                if (_step19Sequence4DelayMinValue == value)
                    return;

                _step19Sequence4DelayMinValue = value;
                OnPropertyChanged(nameof(Step19Sequence4DelayMinValue));
            }
        }

        /// <summary>
        /// Upper delay bound of sequence 4.
        /// </summary>
        private int _step19Sequence4DelayMaxValue;
        public int Step19Sequence4DelayMaxValue
        {
            get { return _step19Sequence4DelayMaxValue; }
            set
            {
                if (_step19Sequence4DelayMaxValue == value)
                    return;

                _step19Sequence4DelayMaxValue = value;
                OnPropertyChanged(nameof(Step19Sequence4DelayMaxValue));
            }
        }

        /// <summary>
        /// Current delay of sequence 4; like the other sequences, it has no range enforcement here.
        /// </summary>
        private int _step19Sequence4DelayCurrentValue;
        public int Step19Sequence4DelayCurrentValue
        {
            get { return _step19Sequence4DelayCurrentValue; }
            set
            {
                if (_step19Sequence4DelayCurrentValue == value)
                    return;

                _step19Sequence4DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step19Sequence4DelayCurrentValue));
            }
        }

        /// <summary>
        /// Level of sequence 4.
        /// </summary>
        private int _step19Sequence4Level;
        public int Step19Sequence4Level
        {
            get { return _step19Sequence4Level; }
            set
            {
                if (_step19Sequence4Level == value)
                    return;

                _step19Sequence4Level = value;
                OnPropertyChanged(nameof(Step19Sequence4Level));
            }
        }

        /// <summary>
        /// Colour of sequence 4.
        /// </summary>
        private int _step19Sequence4Colour;
        public int Step19Sequence4Colour
        {
            get { return _step19Sequence4Colour; }
            set
            {
                if (_step19Sequence4Colour == value)
                    return;

                _step19Sequence4Colour = value;
                OnPropertyChanged(nameof(Step19Sequence4Colour));
            }
        }

        /// <summary>
        /// Option of sequence 4.
        /// </summary>
        private SmartLightOptionSet _step19Sequence4Option;
        public SmartLightOptionSet Step19Sequence4Option
        {
            get { return _step19Sequence4Option; }
            set
            {
                if (_step19Sequence4Option == value)
                    return;

                _step19Sequence4Option = value;
                OnPropertyChanged(nameof(Step19Sequence4Option));
            }
        }

        /// <summary>
        /// Automation-enable of sequence 4.
        /// </summary>
        private SmartLightEnableAutomationSet _step19Sequence4Enable;
        public SmartLightEnableAutomationSet Step19Sequence4Enable
        {
            get { return _step19Sequence4Enable; }
            set
            {
                if (_step19Sequence4Enable == value)
                    return;

                _step19Sequence4Enable = value;
                OnPropertyChanged(nameof(Step19Sequence4Enable));
            }
        }

        #endregion

        /// <summary>
        /// Involvement flag for the whole Step19 page, routed as Step19SequenceBStartStop. The
        /// sequence values above are not derived from it and keep their contents when it turns off.
        /// </summary>
        private bool _step19IsInvolved;
        public bool Step19IsInvolved
        {
            get { return _step19IsInvolved; }
            set
            {
                if (_step19IsInvolved == value)
                    return;

                _step19IsInvolved = value;
                OnPropertyChanged(nameof(Step19IsInvolved));
            }
        }

        #endregion

        #region Step16

        #region Step16Sequence1

        /// <summary>
        /// Sequence 1 of the Step16 page, a twin of the Step19 sequences with its own backing
        /// fields. The two pages share no values.
        /// </summary>
        private bool _step16Sequence1StepEnable;
        public bool Step16Sequence1StepEnable
        {
            get { return _step16Sequence1StepEnable; }
            set
            {
                if (_step16Sequence1StepEnable == value)
                    return;

                _step16Sequence1StepEnable = value;
                OnPropertyChanged(nameof(Step16Sequence1StepEnable));
            }
        }

        /// <summary>
        /// Lower delay bound of Step16 sequence 1.
        /// </summary>
        private int _step16Sequence1DelayMinValue;
        public int Step16Sequence1DelayMinValue
        {
            get { return _step16Sequence1DelayMinValue; }
            set
            {
                if (_step16Sequence1DelayMinValue == value)
                    return;

                _step16Sequence1DelayMinValue = value;
                OnPropertyChanged(nameof(Step16Sequence1DelayMinValue));
            }
        }

        /// <summary>
        /// Upper delay bound of Step16 sequence 1.
        /// </summary>
        private int _step16Sequence1DelayMaxValue;
        public int Step16Sequence1DelayMaxValue
        {
            get { return _step16Sequence1DelayMaxValue; }
            set
            {
                if (_step16Sequence1DelayMaxValue == value)
                    return;

                _step16Sequence1DelayMaxValue = value;
                OnPropertyChanged(nameof(Step16Sequence1DelayMaxValue));
            }
        }

        /// <summary>
        /// Current delay of Step16 sequence 1. It is not kept inside its bounds.
        /// </summary>
        private int _step16Sequence1DelayCurrentValue;
        public int Step16Sequence1DelayCurrentValue
        {
            get { return _step16Sequence1DelayCurrentValue; }
            set
            {
                if (_step16Sequence1DelayCurrentValue == value)
                    return;

                _step16Sequence1DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step16Sequence1DelayCurrentValue));
            }
        }

        /// <summary>
        /// Level of Step16 sequence 1.
        /// </summary>
        private int _step16Sequence1Level;
        public int Step16Sequence1Level
        {
            get { return _step16Sequence1Level; }
            set
            {
                if (_step16Sequence1Level == value)
                    return;

                _step16Sequence1Level = value;
                OnPropertyChanged(nameof(Step16Sequence1Level));
            }
        }

        /// <summary>
        /// Colour of Step16 sequence 1, not clamped against the user colour range.
        /// </summary>
        private int _step16Sequence1Colour;
        public int Step16Sequence1Colour
        {
            get { return _step16Sequence1Colour; }
            set
            {
                if (_step16Sequence1Colour == value)
                    return;

                _step16Sequence1Colour = value;
                OnPropertyChanged(nameof(Step16Sequence1Colour));
            }
        }

        /// <summary>
        /// Option of Step16 sequence 1.
        /// </summary>
        private SmartLightOptionSet _step16Sequence1Option;
        public SmartLightOptionSet Step16Sequence1Option
        {
            get { return _step16Sequence1Option; }
            set
            {
                if (_step16Sequence1Option == value)
                    return;

                _step16Sequence1Option = value;
                OnPropertyChanged(nameof(Step16Sequence1Option));
            }
        }

        /// <summary>
        /// Automation-enable of Step16 sequence 1.
        /// </summary>
        private SmartLightEnableAutomationSet _step16Sequence1Enable;
        public SmartLightEnableAutomationSet Step16Sequence1Enable
        {
            get { return _step16Sequence1Enable; }
            set
            {
                if (_step16Sequence1Enable == value)
                    return;

                _step16Sequence1Enable = value;
                OnPropertyChanged(nameof(Step16Sequence1Enable));
            }
        }

        #endregion

        #region Step16Sequence2

        /// <summary>
        /// Sequence 2 of the Step16 page, following the same field layout.
        /// </summary>
        private bool _step16Sequence2StepEnable;
        public bool Step16Sequence2StepEnable
        {
            get { return _step16Sequence2StepEnable; }
            set
            {
                if (_step16Sequence2StepEnable == value)
                    return;

                _step16Sequence2StepEnable = value;
                OnPropertyChanged(nameof(Step16Sequence2StepEnable));
            }
        }

        /// <summary>
        /// Lower delay bound of Step16 sequence 2.
        /// </summary>
        private int _step16Sequence2DelayMinValue;
        public int Step16Sequence2DelayMinValue
        {
            get { return _step16Sequence2DelayMinValue; }
            set
            {
                if (_step16Sequence2DelayMinValue == value)
                    return;

                _step16Sequence2DelayMinValue = value;
                OnPropertyChanged(nameof(Step16Sequence2DelayMinValue));
            }
        }

        /// <summary>
        /// Upper delay bound of Step16 sequence 2.
        /// </summary>
        private int _step16Sequence2DelayMaxValue;
        public int Step16Sequence2DelayMaxValue
        {
            get { return _step16Sequence2DelayMaxValue; }
            set
            {
                if (_step16Sequence2DelayMaxValue == value)
                    return;

                _step16Sequence2DelayMaxValue = value;
                OnPropertyChanged(nameof(Step16Sequence2DelayMaxValue));
            }
        }

        /// <summary>
        /// Current delay of Step16 sequence 2.
        /// </summary>
        private int _step16Sequence2DelayCurrentValue;
        public int Step16Sequence2DelayCurrentValue
        {
            get { return _step16Sequence2DelayCurrentValue; }
            set
            {
                if (_step16Sequence2DelayCurrentValue == value)
                    return;

                _step16Sequence2DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step16Sequence2DelayCurrentValue));
            }
        }

        /// <summary>
        /// Level of Step16 sequence 2.
        /// </summary>
        private int _step16Sequence2Level;
        public int Step16Sequence2Level
        {
            get { return _step16Sequence2Level; }
            set
            {
                if (_step16Sequence2Level == value)
                    return;

                _step16Sequence2Level = value;
                OnPropertyChanged(nameof(Step16Sequence2Level));
            }
        }

        /// <summary>
        /// Colour of Step16 sequence 2.
        /// </summary>
        private int _step16Sequence2Colour;
        public int Step16Sequence2Colour
        {
            get { return _step16Sequence2Colour; }
            set
            {
                if (_step16Sequence2Colour == value)
                    return;

                _step16Sequence2Colour = value;
                OnPropertyChanged(nameof(Step16Sequence2Colour));
            }
        }

        /// <summary>
        /// Option of Step16 sequence 2.
        /// </summary>
        private SmartLightOptionSet _step16Sequence2Option;
        public SmartLightOptionSet Step16Sequence2Option
        {
            get { return _step16Sequence2Option; }
            set
            {
                if (_step16Sequence2Option == value)
                    return;

                _step16Sequence2Option = value;
                OnPropertyChanged(nameof(Step16Sequence2Option));
            }
        }

        /// <summary>
        /// Automation-enable of Step16 sequence 2.
        /// </summary>
        private SmartLightEnableAutomationSet _step16Sequence2Enable;
        public SmartLightEnableAutomationSet Step16Sequence2Enable
        {
            get { return _step16Sequence2Enable; }
            set
            {
                if (_step16Sequence2Enable == value)
                    return;

                _step16Sequence2Enable = value;
                OnPropertyChanged(nameof(Step16Sequence2Enable));
            }
        }

        #endregion

        #region Step16Sequence3

        /// <summary>
        /// Sequence 3 of the Step16 page.
        /// </summary>
        private bool _step16Sequence3StepEnable;
        public bool Step16Sequence3StepEnable
        {
            get { return _step16Sequence3StepEnable; }
            set
            {
                if (_step16Sequence3StepEnable == value)
                    return;

                _step16Sequence3StepEnable = value;
                OnPropertyChanged(nameof(Step16Sequence3StepEnable));
            }
        }

        /// <summary>
        /// Lower delay bound of Step16 sequence 3.
        /// </summary>
        private int _step16Sequence3DelayMinValue;
        public int Step16Sequence3DelayMinValue
        {
            get { return _step16Sequence3DelayMinValue; }
            set
            {
                if (_step16Sequence3DelayMinValue == value)
                    return;

                _step16Sequence3DelayMinValue = value;
                OnPropertyChanged(nameof(Step16Sequence3DelayMinValue));
            }
        }

        /// <summary>
        /// Upper delay bound of Step16 sequence 3.
        /// </summary>
        private int _step16Sequence3DelayMaxValue;
        public int Step16Sequence3DelayMaxValue
        {
            get { return _step16Sequence3DelayMaxValue; }
            set
            {
                if (_step16Sequence3DelayMaxValue == value)
                    return;

                _step16Sequence3DelayMaxValue = value;
                OnPropertyChanged(nameof(Step16Sequence3DelayMaxValue));
            }
        }

        /// <summary>
        /// Current delay of Step16 sequence 3.
        /// </summary>
        private int _step16Sequence3DelayCurrentValue;
        public int Step16Sequence3DelayCurrentValue
        {
            get { return _step16Sequence3DelayCurrentValue; }
            set
            {
                if (_step16Sequence3DelayCurrentValue == value)
                    return;

                _step16Sequence3DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step16Sequence3DelayCurrentValue));
            }
        }

        /// <summary>
        /// Level of Step16 sequence 3.
        /// </summary>
        private int _step16Sequence3Level;
        public int Step16Sequence3Level
        {
            get { return _step16Sequence3Level; }
            set
            {
                if (_step16Sequence3Level == value)
                    return;

                _step16Sequence3Level = value;
                OnPropertyChanged(nameof(Step16Sequence3Level));
            }
        }

        /// <summary>
        /// Colour of Step16 sequence 3.
        /// </summary>
        private int _step16Sequence3Colour;
        public int Step16Sequence3Colour
        {
            get { return _step16Sequence3Colour; }
            set
            {
                if (_step16Sequence3Colour == value)
                    return;

                _step16Sequence3Colour = value;
                OnPropertyChanged(nameof(Step16Sequence3Colour));
            }
        }

        /// <summary>
        /// Option of Step16 sequence 3.
        /// </summary>
        private SmartLightOptionSet _step16Sequence3Option;
        public SmartLightOptionSet Step16Sequence3Option
        {
            get { return _step16Sequence3Option; }
            set
            {
                if (_step16Sequence3Option == value)
                    return;

                _step16Sequence3Option = value;
                OnPropertyChanged(nameof(Step16Sequence3Option));
            }
        }

        /// <summary>
        /// Automation-enable of Step16 sequence 3.
        /// </summary>
        private SmartLightEnableAutomationSet _step16Sequence3Enable;
        public SmartLightEnableAutomationSet Step16Sequence3Enable
        {
            get { return _step16Sequence3Enable; }
            set
            {
                if (_step16Sequence3Enable == value)
                    return;

                _step16Sequence3Enable = value;
                OnPropertyChanged(nameof(Step16Sequence3Enable));
            }
        }

        #endregion

        #region Step16Sequence4

        /// <summary>
        /// Sequence 4, the last of the Step16 page.
        /// </summary>
        private bool _step16Sequence4StepEnable;
        public bool Step16Sequence4StepEnable
        {
            get { return _step16Sequence4StepEnable; }
            set
            {
                if (_step16Sequence4StepEnable == value)
                    return;

                _step16Sequence4StepEnable = value;
                OnPropertyChanged(nameof(Step16Sequence4StepEnable));
            }
        }

        /// <summary>
        /// Lower delay bound of Step16 sequence 4.
        /// </summary>
        private int _step16Sequence4DelayMinValue;
        public int Step16Sequence4DelayMinValue
        {
            get { return _step16Sequence4DelayMinValue; }
            set
            {
                if (_step16Sequence4DelayMinValue == value)
                    return;

                _step16Sequence4DelayMinValue = value;
                OnPropertyChanged(nameof(Step16Sequence4DelayMinValue));
            }
        }

        /// <summary>
        /// Upper delay bound of Step16 sequence 4.
        /// </summary>
        private int _step16Sequence4DelayMaxValue;
        public int Step16Sequence4DelayMaxValue
        {
            get { return _step16Sequence4DelayMaxValue; }
            set
            {
                if (_step16Sequence4DelayMaxValue == value)
                    return;

                _step16Sequence4DelayMaxValue = value;
                OnPropertyChanged(nameof(Step16Sequence4DelayMaxValue));
            }
        }

        /// <summary>
        /// Current delay of Step16 sequence 4.
        /// </summary>
        private int _step16Sequence4DelayCurrentValue;
        public int Step16Sequence4DelayCurrentValue
        {
            get { return _step16Sequence4DelayCurrentValue; }
            set
            {
                if (_step16Sequence4DelayCurrentValue == value)
                    return;

                _step16Sequence4DelayCurrentValue = value;
                OnPropertyChanged(nameof(Step16Sequence4DelayCurrentValue));
            }
        }

        /// <summary>
        /// Level of Step16 sequence 4.
        /// </summary>
        private int _step16Sequence4Level;
        public int Step16Sequence4Level
        {
            get { return _step16Sequence4Level; }
            set
            {
                if (_step16Sequence4Level == value)
                    return;

                _step16Sequence4Level = value;
                OnPropertyChanged(nameof(Step16Sequence4Level));
            }
        }

        /// <summary>
        /// Colour of Step16 sequence 4.
        /// </summary>
        private int _step16Sequence4Colour;
        public int Step16Sequence4Colour
        {
            get { return _step16Sequence4Colour; }
            set
            {
                if (_step16Sequence4Colour == value)
                    return;

                _step16Sequence4Colour = value;
                OnPropertyChanged(nameof(Step16Sequence4Colour));
            }
        }

        /// <summary>
        /// Option of Step16 sequence 4.
        /// </summary>
        private SmartLightOptionSet _step16Sequence4Option;
        public SmartLightOptionSet Step16Sequence4Option
        {
            get { return _step16Sequence4Option; }
            set
            {
                if (_step16Sequence4Option == value)
                    return;

                _step16Sequence4Option = value;
                OnPropertyChanged(nameof(Step16Sequence4Option));
            }
        }

        /// <summary>
        /// Automation-enable of Step16 sequence 4.
        /// </summary>
        private SmartLightEnableAutomationSet _step16Sequence4Enable;
        public SmartLightEnableAutomationSet Step16Sequence4Enable
        {
            get { return _step16Sequence4Enable; }
            set
            {
                if (_step16Sequence4Enable == value)
                    return;

                _step16Sequence4Enable = value;
                OnPropertyChanged(nameof(Step16Sequence4Enable));
            }
        }

        #endregion

        /// <summary>
        /// Involvement flag for the Step16 page, routed as Step16SequenceAStartStop. In Widup modes
        /// UpdateStepVisibility makes that page unavailable without touching this flag.
        /// </summary>
        private bool _step16IsInvolved;
        public bool Step16IsInvolved
        {
            get { return _step16IsInvolved; }
            set
            {
                if (_step16IsInvolved == value)
                    return;

                _step16IsInvolved = value;
                OnPropertyChanged(nameof(Step16IsInvolved));
            }
        }

        #endregion

        #region Step13

        #region Thresholds

        /// <summary>
        /// Day and night thresholds each come as an On set and an Off set of minimum, maximum and
        /// current value, twelve properties in all. Nothing here orders On against Off or clamps a
        /// current value into its range.
        /// </summary>
        private int _step13DayThresholdOnMinValue;
        public int Step13DayThresholdOnMinValue
        {
            get { return _step13DayThresholdOnMinValue; }
            set
            {
                if (_step13DayThresholdOnMinValue == value)
                    return;

                _step13DayThresholdOnMinValue = value;
                OnPropertyChanged(nameof(Step13DayThresholdOnMinValue));
            }
        }

        /// <summary>
        /// Upper end of the day On threshold range.
        /// </summary>
        private int _step13DayThresholdOnMaxValue;
        public int Step13DayThresholdOnMaxValue
        {
            get { return _step13DayThresholdOnMaxValue; }
            set
            {
                if (_step13DayThresholdOnMaxValue == value)
                    return;

                _step13DayThresholdOnMaxValue = value;
                OnPropertyChanged(nameof(Step13DayThresholdOnMaxValue));
            }
        }

        /// <summary>
        /// Chosen day On threshold, stored as given.
        /// </summary>
        private int _step13DayThresholdOnCurrentValue;
        public int Step13DayThresholdOnCurrentValue
        {
            get { return _step13DayThresholdOnCurrentValue; }
            set
            {
                if (_step13DayThresholdOnCurrentValue == value)
                    return;

                _step13DayThresholdOnCurrentValue = value;
                OnPropertyChanged(nameof(Step13DayThresholdOnCurrentValue));
            }
        }

        /// <summary>
        /// Lower end of the day Off threshold range. It is independent of the day On range above.
        /// </summary>
        private int _step13DayThresholdOffMinValue;
        public int Step13DayThresholdOffMinValue
        {
            get { return _step13DayThresholdOffMinValue; }
            set
            {
                if (_step13DayThresholdOffMinValue == value)
                    return;

                _step13DayThresholdOffMinValue = value;
                OnPropertyChanged(nameof(Step13DayThresholdOffMinValue));
            }
        }

        /// <summary>
        /// Upper end of the day Off threshold range.
        /// </summary>
        private int _step13DayThresholdOffMaxValue;
        public int Step13DayThresholdOffMaxValue
        {
            get { return _step13DayThresholdOffMaxValue; }
            set
            {
                if (_step13DayThresholdOffMaxValue == value)
                    return;

                _step13DayThresholdOffMaxValue = value;
                OnPropertyChanged(nameof(Step13DayThresholdOffMaxValue));
            }
        }

        /// <summary>
        /// Chosen day Off threshold.
        /// </summary>
        private int _step13DayThresholdOffCurrentValue;
        public int Step13DayThresholdOffCurrentValue
        {
            get { return _step13DayThresholdOffCurrentValue; }
            set
            {
                if (_step13DayThresholdOffCurrentValue == value)
                    return;

                _step13DayThresholdOffCurrentValue = value;
                OnPropertyChanged(nameof(Step13DayThresholdOffCurrentValue));
            }
        }

        /// <summary>
        /// Lower end of the night On threshold range. Night values never read the day values.
        /// </summary>
        private int _step13NightThresholdOnMinValue;
        public int Step13NightThresholdOnMinValue
        {
            get { return _step13NightThresholdOnMinValue; }
            set
            {
                if (_step13NightThresholdOnMinValue == value)
                    return;

                _step13NightThresholdOnMinValue = value;
                OnPropertyChanged(nameof(Step13NightThresholdOnMinValue));
            }
        }

        /// <summary>
        /// Upper end of the night On threshold range.
        /// </summary>
        private int _step13NightThresholdOnMaxValue;
        public int Step13NightThresholdOnMaxValue
        {
            get { return _step13NightThresholdOnMaxValue; }
            set
            {
                if (_step13NightThresholdOnMaxValue == value)
                    return;

                _step13NightThresholdOnMaxValue = value;
                OnPropertyChanged(nameof(Step13NightThresholdOnMaxValue));
            }
        }

        /// <summary>
        /// Chosen night On threshold.
        /// </summary>
        private int _step13NightThresholdOnCurrentValue;
        public int Step13NightThresholdOnCurrentValue
        {
            get { return _step13NightThresholdOnCurrentValue; }
            set
            {
                if (_step13NightThresholdOnCurrentValue == value)
                    return;

                _step13NightThresholdOnCurrentValue = value;
                OnPropertyChanged(nameof(Step13NightThresholdOnCurrentValue));
            }
        }

        /// <summary>
        /// Lower end of the night Off threshold range.
        /// </summary>
        private int _step13NightThresholdOffMinValue;
        public int Step13NightThresholdOffMinValue
        {
            get { return _step13NightThresholdOffMinValue; }
            set
            {
                if (_step13NightThresholdOffMinValue == value)
                    return;

                _step13NightThresholdOffMinValue = value;
                OnPropertyChanged(nameof(Step13NightThresholdOffMinValue));
            }
        }

        /// <summary>
        /// Upper end of the night Off threshold range.
        /// </summary>
        private int _step13NightThresholdOffMaxValue;
        public int Step13NightThresholdOffMaxValue
        {
            get { return _step13NightThresholdOffMaxValue; }
            set
            {
                if (_step13NightThresholdOffMaxValue == value)
                    return;

                _step13NightThresholdOffMaxValue = value;
                OnPropertyChanged(nameof(Step13NightThresholdOffMaxValue));
            }
        }

        /// <summary>
        /// Chosen night Off threshold.
        /// </summary>
        private int _step13NightThresholdOffCurrentValue;
        public int Step13NightThresholdOffCurrentValue
        {
            get { return _step13NightThresholdOffCurrentValue; }
            set
            {
                if (_step13NightThresholdOffCurrentValue == value)
                    return;

                _step13NightThresholdOffCurrentValue = value;
                OnPropertyChanged(nameof(Step13NightThresholdOffCurrentValue));
            }
        }

        #endregion

        #region Delays

        /// <summary>
        /// Four delays follow — day on, day off, night on and night off — each as a minimum,
        /// maximum and current value, with the same store-and-notify setters and no cross-checks.
        /// </summary>
        private int _step13DayOnDelayMinValue;
        public int Step13DayOnDelayMinValue
        {
            get { return _step13DayOnDelayMinValue; }
            set
            {
                if (_step13DayOnDelayMinValue == value)
                    return;

                _step13DayOnDelayMinValue = value;
                OnPropertyChanged(nameof(Step13DayOnDelayMinValue));
            }
        }

        /// <summary>
        /// Upper end of the day on delay.
        /// </summary>
        private int _step13DayOnDelayMaxValue;
        public int Step13DayOnDelayMaxValue
        {
            get { return _step13DayOnDelayMaxValue; }
            set
            {
                if (_step13DayOnDelayMaxValue == value)
                    return;

                _step13DayOnDelayMaxValue = value;
                OnPropertyChanged(nameof(Step13DayOnDelayMaxValue));
            }
        }

        /// <summary>
        /// Chosen day on delay.
        /// </summary>
        private int _step13DayOnDelayCurrentValue;
        public int Step13DayOnDelayCurrentValue
        {
            get { return _step13DayOnDelayCurrentValue; }
            set
            {
                if (_step13DayOnDelayCurrentValue == value)
                    return;

                _step13DayOnDelayCurrentValue = value;
                OnPropertyChanged(nameof(Step13DayOnDelayCurrentValue));
            }
        }

        /// <summary>
        /// Lower end of the day off delay.
        /// </summary>
        private int _step13DayOffDelayMinValue;
        public int Step13DayOffDelayMinValue
        {
            get { return _step13DayOffDelayMinValue; }
            set
            {
                if (_step13DayOffDelayMinValue == value)
                    return;

                _step13DayOffDelayMinValue = value;
                OnPropertyChanged(nameof(Step13DayOffDelayMinValue));
            }
        }

        /// <summary>
        /// Upper end of the day off delay.
        /// </summary>
        private int _step13DayOffDelayMaxValue;
        public int Step13DayOffDelayMaxValue
        {
            get { return _step13DayOffDelayMaxValue; }
            set
            {
                if (_step13DayOffDelayMaxValue == value)
                    return;

                _step13DayOffDelayMaxValue = value;
                OnPropertyChanged(nameof(Step13DayOffDelayMaxValue));
            }
        }

        /// <summary>
        /// Chosen day off delay.
        /// </summary>
        private int _step13DayOffDelayCurrentValue;
        public int Step13DayOffDelayCurrentValue
        {
            get { return _step13DayOffDelayCurrentValue; }
            set
            {
                if (_step13DayOffDelayCurrentValue == value)
                    return;

                _step13DayOffDelayCurrentValue = value;
                OnPropertyChanged(nameof(Step13DayOffDelayCurrentValue));
            }
        }

        /// <summary>
        /// Lower end of the night on delay.
        /// </summary>
        private int _step13NightOnDelayMinValue;
        public int Step13NightOnDelayMinValue
        {
            get { return _step13NightOnDelayMinValue; }
            set
            {
                if (_step13NightOnDelayMinValue == value)
                    return;

                _step13NightOnDelayMinValue = value;
                OnPropertyChanged(nameof(Step13NightOnDelayMinValue));
            }
        }

        /// <summary>
        /// Upper end of the night on delay.
        /// </summary>
        private int _step13NightOnDelayMaxValue;
        public int Step13NightOnDelayMaxValue
        {
            get { return _step13NightOnDelayMaxValue; }
            set
            {
                if (_step13NightOnDelayMaxValue == value)
                    return;

                _step13NightOnDelayMaxValue = value;
                OnPropertyChanged(nameof(Step13NightOnDelayMaxValue));
            }
        }

        /// <summary>
        /// Chosen night on delay.
        /// </summary>
        private int _step13NightOnDelayCurrentValue;
        public int Step13NightOnDelayCurrentValue
        {
            get { return _step13NightOnDelayCurrentValue; }
            set
            {
                if (_step13NightOnDelayCurrentValue == value)
                    return;

                _step13NightOnDelayCurrentValue = value;
                OnPropertyChanged(nameof(Step13NightOnDelayCurrentValue));
            }
        }

        /// <summary>
        /// Lower end of the night off delay.
        /// </summary>
        private int _step13NightOffDelayMinValue;
        public int Step13NightOffDelayMinValue
        {
            get { return _step13NightOffDelayMinValue; }
            set
            {
                if (_step13NightOffDelayMinValue == value)
                    return;

                _step13NightOffDelayMinValue = value;
                OnPropertyChanged(nameof(Step13NightOffDelayMinValue));
            }
        }

        /// <summary>
        /// Upper end of the night off delay.
        /// </summary>
        private int _step13NightOffDelayMaxValue;
        public int Step13NightOffDelayMaxValue
        {
            get { return _step13NightOffDelayMaxValue; }
            set
            {
                if (_step13NightOffDelayMaxValue == value)
                    return;

                _step13NightOffDelayMaxValue = value;
                OnPropertyChanged(nameof(Step13NightOffDelayMaxValue));
            }
        }

        /// <summary>
        /// Chosen night off delay.
        /// </summary>
        private int _step13NightOffDelayCurrentValue;
        public int Step13NightOffDelayCurrentValue
        {
            get { return _step13NightOffDelayCurrentValue; }
            set
            {
                if (_step13NightOffDelayCurrentValue == value)
                    return;

                _step13NightOffDelayCurrentValue = value;
                OnPropertyChanged(nameof(Step13NightOffDelayCurrentValue));
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Four actions pair with the four delays, each made of a level, a colour, an option and an
        /// automation-enable. This is the day On level.
        /// </summary>
        private int _step13DayOnLevel;
        public int Step13DayOnLevel
        {
            get { return _step13DayOnLevel; }
            set
            {
                if (_step13DayOnLevel == value)
                    return;

                _step13DayOnLevel = value;
                OnPropertyChanged(nameof(Step13DayOnLevel));
            }
        }

        /// <summary>
        /// Day On colour, not clamped against the user colour bounds.
        /// </summary>
        private int _step13DayOnColour;
        public int Step13DayOnColour
        {
            get { return _step13DayOnColour; }
            set
            {
                if (_step13DayOnColour == value)
                    return;

                _step13DayOnColour = value;
                OnPropertyChanged(nameof(Step13DayOnColour));
            }
        }

        /// <summary>
        /// Day On option.
        /// </summary>
        private SmartLightOptionSet _step13DayOnOption;
        public SmartLightOptionSet Step13DayOnOption
        {
            get { return _step13DayOnOption; }
            set
            {
                if (_step13DayOnOption == value)
                    return;

                _step13DayOnOption = value;
                OnPropertyChanged(nameof(Step13DayOnOption));
            }
        }

        /// <summary>
        /// Day On automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step13DayOnEnable;
        public SmartLightEnableAutomationSet Step13DayOnEnable
        {
            get { return _step13DayOnEnable; }
            set
            {
                if (_step13DayOnEnable == value)
                    return;

                _step13DayOnEnable = value;
                OnPropertyChanged(nameof(Step13DayOnEnable));
            }
        }

        /// <summary>
        /// Day Off level.
        /// </summary>
        private int _step13DayOffLevel;
        public int Step13DayOffLevel
        {
            get { return _step13DayOffLevel; }
            set
            {
                if (_step13DayOffLevel == value)
                    return;

                _step13DayOffLevel = value;
                OnPropertyChanged(nameof(Step13DayOffLevel));
            }
        }

        /// <summary>
        /// Day Off colour.
        /// </summary>
        private int _step13DayOffColour;
        public int Step13DayOffColour
        {
            get { return _step13DayOffColour; }
            set
            {
                if (_step13DayOffColour == value)
                    return;

                _step13DayOffColour = value;
                OnPropertyChanged(nameof(Step13DayOffColour));
            }
        }

        /// <summary>
        /// Day Off option.
        /// </summary>
        private SmartLightOptionSet _step13DayOffOption;
        public SmartLightOptionSet Step13DayOffOption
        {
            get { return _step13DayOffOption; }
            set
            {
                if (_step13DayOffOption == value)
                    return;

                _step13DayOffOption = value;
                OnPropertyChanged(nameof(Step13DayOffOption));
            }
        }

        /// <summary>
        /// Day Off automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step13DayOffEnable;
        public SmartLightEnableAutomationSet Step13DayOffEnable
        {
            get { return _step13DayOffEnable; }
            set
            {
                if (_step13DayOffEnable == value)
                    return;

                _step13DayOffEnable = value;
                OnPropertyChanged(nameof(Step13DayOffEnable));
            }
        }

        /// <summary>
        /// Night On level.
        /// </summary>
        private int _step13NightOnLevel;
        public int Step13NightOnLevel
        {
            get { return _step13NightOnLevel; }
            set
            {
                if (_step13NightOnLevel == value)
                    return;

                _step13NightOnLevel = value;
                OnPropertyChanged(nameof(Step13NightOnLevel));
            }
        }

        /// <summary>
        /// Night On colour.
        /// </summary>
        private int _step13NightOnColour;
        public int Step13NightOnColour
        {
            get { return _step13NightOnColour; }
            set
            {
                if (_step13NightOnColour == value)
                    return;

                _step13NightOnColour = value;
                OnPropertyChanged(nameof(Step13NightOnColour));
            }
        }

        /// <summary>
        /// Night On option.
        /// </summary>
        private SmartLightOptionSet _step13NightOnOption;
        public SmartLightOptionSet Step13NightOnOption
        {
            get { return _step13NightOnOption; }
            set
            {
                if (_step13NightOnOption == value)
                    return;

                _step13NightOnOption = value;
                OnPropertyChanged(nameof(Step13NightOnOption));
            }
        }

        /// <summary>
        /// Night On automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step13NightOnEnable;
        public SmartLightEnableAutomationSet Step13NightOnEnable
        {
            get { return _step13NightOnEnable; }
            set
            {
                if (_step13NightOnEnable == value)
                    return;

                _step13NightOnEnable = value;
                OnPropertyChanged(nameof(Step13NightOnEnable));
            }
        }

        /// <summary>
        /// Night Off level.
        /// </summary>
        private int _step13NightOffLevel;
        public int Step13NightOffLevel
        {
            get { return _step13NightOffLevel; }
            set
            {
                if (_step13NightOffLevel == value)
                    return;

                _step13NightOffLevel = value;
                OnPropertyChanged(nameof(Step13NightOffLevel));
            }
        }

        /// <summary>
        /// Night Off colour.
        /// </summary>
        private int _step13NightOffColour;
        public int Step13NightOffColour
        {
            get { return _step13NightOffColour; }
            set
            {
                if (_step13NightOffColour == value)
                    return;

                _step13NightOffColour = value;
                OnPropertyChanged(nameof(Step13NightOffColour));
            }
        }

        /// <summary>
        /// Night Off option.
        /// </summary>
        private SmartLightOptionSet _step13NightOffOption;
        public SmartLightOptionSet Step13NightOffOption
        {
            get { return _step13NightOffOption; }
            set
            {
                if (_step13NightOffOption == value)
                    return;

                _step13NightOffOption = value;
                OnPropertyChanged(nameof(Step13NightOffOption));
            }
        }

        /// <summary>
        /// Night Off automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step13NightOffEnable;
        public SmartLightEnableAutomationSet Step13NightOffEnable
        {
            get { return _step13NightOffEnable; }
            set
            {
                if (_step13NightOffEnable == value)
                    return;

                _step13NightOffEnable = value;
                OnPropertyChanged(nameof(Step13NightOffEnable));
            }
        }

        #endregion

        /// <summary>
        /// Involvement flag for the Step13 page, routed by the name Step13LuxSensor.
        /// </summary>
        private bool _step13IsInvolved;
        public bool Step13IsInvolved
        {
            get { return _step13IsInvolved; }
            set
            {
                if (_step13IsInvolved == value)
                    return;

                _step13IsInvolved = value;
                OnPropertyChanged(nameof(Step13IsInvolved));
            }
        }

        #endregion

        /// <summary>
        /// Page-name constants whose values equal their names. The switch statements and
        /// UpdateStepVisibility spell the same names as literals, so any renamed page must be
        /// changed in both places.
        /// </summary>
        public static class StepsName
        {
            public const string Step01FnOptionsView = "Step01FnOptionsView";
            public const string Step02SignalCommands = "Step02SignalCommands";

            public const string Step03ControllerOutput = "Step03ControllerOutput";
            public const string Step04ControllerOutputSlaveZone1 = "Step04ControllerOutputSlaveZone1";
            public const string Step05ControllerOutputSlaveZone2 = "Step05ControllerOutputSlaveZone2";
            /// <summary>
            /// The constant's value is the exact string compared against, so its spelling must stay
            /// identical wherever the page is named.
            /// </summary>
            public const string Step06RooomLuxSensor = "Step06RooomLuxSensor";

            public const string Step07Settings = "Step07Settings";

            public const string Step08FeedbackSignals = "Step08FeedbackSignals";

            public const string Step09RelePowerSupply = "Step09RelePowerSupply";

            public const string Step10ColorTable = "Step10ColorTable";

            public const string Step11EnergySaveTimer = "Step11EnergySaveTimer";

            public const string Step12RoomPresence = "Step12RoomPresence";

            public const string Step13LuxSensor = "Step13LuxSensor";

            public const string Step14LuxDayNight = "Step14LuxDayNight";


            public const string Step15CorridorLight = "Step15CorridorLight";

            public const string Step16SequenceAStartStop = "Step16SequenceAStartStop";

            public const string Step19SequenceBStartStop = "Step19SequenceBStartStop";

            public const string Step20MasterGlassSwitchInterface = "Step20MasterGlassSwitchInterface";
            public const string Step21Functions = "Step21Functions";
            public const string Step22RecoverySignal = "Step22RecoverySignal";


            public const string Step23DisableAutomation = "Step23DisableAutomation";
            /// <summary>
            /// The two forced-output page names are declared here but appear in neither router
            /// switch, so the getter reports them as involved.
            /// </summary>
            public const string Step24DisableAutomationForceOutputFullyOn = "Step24DisableAutomationForceOutputFullyOn";
            public const string Step25DisableAutomationForceOutputFullyOff = "Step25DisableAutomationForceOutputFullyOff";
            public const string Step23Rtc = "Step23Rtc";
            /// <summary>
            /// The group adjustment page name. The visibility methods pass the same text as a
            /// literal.
            /// </summary>
            public const string Step26GroupAdjustment = "Step26GroupAdjustment";

            /// <summary>
            /// The two pages routed in the 90s range, both handled by IsInvolvedStepSet and
            /// IsInvolvedStepGet.
            /// </summary>
            public const string Step90SignalStatus = "Step90SignalStatus";
            public const string Step91CurrentLocation = "Step91CurrentLocation";
        }




        #region Step22

        #region Settings

        #region Step22RecoveryRefreshTimeoutDisplayName

        /// <summary>
        /// Display name for the recovery refresh timeout. The setter compares ordinally, so a
        /// change in letter case alone counts as a change and is notified.
        /// </summary>
        private string _step22RecoveryRefreshTimeoutDisplayName;

        public string Step22RecoveryRefreshTimeoutDisplayName
        {
            get
            {
                return _step22RecoveryRefreshTimeoutDisplayName;
            }

            set
            {
                // string.Equals treats two nulls as equal, so clearing an already null name raises
                // nothing.
                if (string.Equals(_step22RecoveryRefreshTimeoutDisplayName, value, StringComparison.Ordinal))
                    return;

                _step22RecoveryRefreshTimeoutDisplayName = value;
                OnPropertyChanged(nameof(Step22RecoveryRefreshTimeoutDisplayName));
            }
        }
        #endregion

        #region Step22RecoveryRefreshTimeoutMinValue

        /// <summary>
        /// Lower bound of the recovery refresh timeout.
        /// </summary>
        private int  _step22RecoveryRefreshTimeoutMinValue;

        public int Step22RecoveryRefreshTimeoutMinValue
        {
            get
            {
                return _step22RecoveryRefreshTimeoutMinValue;
            }

            set
            {
                if (_step22RecoveryRefreshTimeoutMinValue == value)
                    return;

                _step22RecoveryRefreshTimeoutMinValue = value;
                OnPropertyChanged(nameof(Step22RecoveryRefreshTimeoutMinValue));
            }
        }
        #endregion

        #region Step22RecoveryRefreshTimeoutMaxValue

        /// <summary>
        /// Upper bound of the recovery refresh timeout, not checked against the lower one.
        /// </summary>
        private int _step22RecoveryRefreshTimeoutMaxValue;

        public int Step22RecoveryRefreshTimeoutMaxValue
        {
            get
            {
                return _step22RecoveryRefreshTimeoutMaxValue;
            }

            set
            {
                if (_step22RecoveryRefreshTimeoutMaxValue == value)
                    return;

                _step22RecoveryRefreshTimeoutMaxValue = value;
                OnPropertyChanged(nameof(Step22RecoveryRefreshTimeoutMaxValue));
            }
        }
        #endregion

        #region Step22RecoveryRefreshTimeoutCurrentValue

        /// <summary>
        /// Chosen recovery refresh timeout, stored without clamping.
        /// </summary>
        private int _step22RecoveryRefreshTimeoutCurrentValue;

        public int Step22RecoveryRefreshTimeoutCurrentValue
        {
            get
            {
                return _step22RecoveryRefreshTimeoutCurrentValue;
            }

            set
            {
                if (_step22RecoveryRefreshTimeoutCurrentValue == value)
                    return;

                _step22RecoveryRefreshTimeoutCurrentValue = value;
                OnPropertyChanged(nameof(Step22RecoveryRefreshTimeoutCurrentValue));
            }
        }
        #endregion





        #endregion




        #endregion

        #region Step23

        /// <summary>
        /// Backing field for the Rtc activity list. It is created in the constructor and can be
        /// replaced by the setter.
        /// </summary>
        private AsyncObservableCollection<RtcActivityViewModel> _rtcActivities;

        /// <summary>
        /// Replacing the collection notifies bindings, but Step23RtcIsInvolved always clears
        /// whatever instance is current at that moment.
        /// </summary>
        public AsyncObservableCollection<RtcActivityViewModel> RtcActivities
        {
            get { return _rtcActivities; }
            set
            {
                // The static Equals is null-safe, so null can replace a collection and vice versa.
                // After a null is stored, turning the Rtc page off throws on Clear.
                if (Equals(_rtcActivities, value))
                {
                    return;
                }

                _rtcActivities = value;
                this.OnPropertyChanged(nameof(RtcActivities));
            }
        }

        /// <summary>
        /// Currently selected activity. Null is a valid value and is compared safely.
        /// </summary>
        private RtcActivityViewModel _selectedRtcActivity;

        public RtcActivityViewModel SelectedRtcActivity
        {
            get { return _selectedRtcActivity; }
            set
            {
                if (Equals(_selectedRtcActivity, value))
                {
                    return;
                }

                _selectedRtcActivity = value;
                this.OnPropertyChanged(nameof(SelectedRtcActivity));
            }
        }
        /// <summary>
        /// Backing field for the remove command, built in the constructor around this view model.
        /// </summary>
        private FENTATIA.UI.Wizards.Functions.SmartLight.Pages.Commands.Step23RtcRemoveActivityCommand _step23RtcRemoveActivity;

        /// <summary>
        /// The setter allows swapping the command; the equality check avoids a notification when
        /// the same instance is assigned again.
        /// </summary>
        public FENTATIA.UI.Wizards.Functions.SmartLight.Pages.Commands.Step23RtcRemoveActivityCommand Step23RtcRemoveActivity
        {
            get { return _step23RtcRemoveActivity; }
            set
            {
                if (Equals(_step23RtcRemoveActivity, value))
                {
                    return;
                }

                _step23RtcRemoveActivity = value;
                this.OnPropertyChanged(nameof(Step23RtcRemoveActivity));
            }
        }

        /// <summary>
        /// Backing field for the add command.
        /// </summary>
        private FENTATIA.UI.Wizards.Functions.SmartLight.Pages.Commands.Step23RtcAddActivityCommand _step23RtcAddActivity;

        /// <summary>
        /// Add command property, with the same guarded setter as the remove command.
        /// </summary>
        public FENTATIA.UI.Wizards.Functions.SmartLight.Pages.Commands.Step23RtcAddActivityCommand Step23RtcAddActivity
        {
            get { return _step23RtcAddActivity; }
            set
            {
                if (Equals(_step23RtcAddActivity, value))
                {
                    return;
                }

                _step23RtcAddActivity = value;
                this.OnPropertyChanged(nameof(Step23RtcAddActivity));
            }
        }

        /// <summary>
        /// Involvement flag for the Rtc page. Turning it off has a side effect the other flags
        /// lack.
        /// </summary>
        private bool _step23RtcIsInvolved;
        public bool Step23RtcIsInvolved
        {
            get
            {
                return _step23RtcIsInvolved;
            }
            set
            {
                if (_step23RtcIsInvolved != value)
                {
                    // Only a change to false clears the list, and it does so before the flag is
                    // stored. Re-enabling the page therefore starts from an empty list, while
                    // turning it on keeps any activities already present.
                    if (!value)
                    {
                        RtcActivities.Clear();
                    }

                    // Stored after any clearing, so listeners on this flag already see the emptied
                    // list.
                    _step23RtcIsInvolved = value;
                    OnPropertyChanged(nameof(Step23RtcIsInvolved));
                }
            }
        }


        #region Step22ExitFromDisableModeTimerDisplayName

        /// <summary>
        /// Although prefixed Step22, these four properties are kept with the Rtc state. They hold a
        /// display name plus a minimum, maximum and current value for the timer that exits disable
        /// mode.
        /// </summary>
        private string _step22ExitFromDisableModeTimerDisplayName;

        public string Step22ExitFromDisableModeTimerDisplayName
        {
            get
            {
                return _step22ExitFromDisableModeTimerDisplayName;
            }

            set
            {
                // Ordinal comparison, so only a change of exact text is notified.
                if (string.Equals(_step22ExitFromDisableModeTimerDisplayName, value, StringComparison.Ordinal))
                    return;

                _step22ExitFromDisableModeTimerDisplayName = value;
                OnPropertyChanged(nameof(Step22ExitFromDisableModeTimerDisplayName));
            }
        }
        #endregion

        #region Step22ExitFromDisableModeTimerMinValue

        /// <summary>
        /// Lower bound of the exit-from-disable-mode timer.
        /// </summary>
        private int _step22ExitFromDisableModeTimerMinValue;

        public int Step22ExitFromDisableModeTimerMinValue
        {
            get
            {
                return _step22ExitFromDisableModeTimerMinValue;
            }

            set
            {
                if (_step22ExitFromDisableModeTimerMinValue == value)
                    return;

                _step22ExitFromDisableModeTimerMinValue = value;
                OnPropertyChanged(nameof(Step22ExitFromDisableModeTimerMinValue));
            }
        }
        #endregion

        #region Step22ExitFromDisableModeTimerMaxValue

        /// <summary>
        /// Upper bound of the same timer.
        /// </summary>
        private int _step22ExitFromDisableModeTimerMaxValue;

        public int Step22ExitFromDisableModeTimerMaxValue
        {
            get
            {
                return _step22ExitFromDisableModeTimerMaxValue;
            }

            set
            {
                if (_step22ExitFromDisableModeTimerMaxValue == value)
                    return;

                _step22ExitFromDisableModeTimerMaxValue = value;
                OnPropertyChanged(nameof(Step22ExitFromDisableModeTimerMaxValue));
            }
        }
        #endregion

        #region Step22ExitFromDisableModeTimerCurrentValue

        /// <summary>
        /// Chosen timer value, not clamped into its bounds.
        /// </summary>
        private int _step22ExitFromDisableModeTimerCurrentValue;

        public int Step22ExitFromDisableModeTimerCurrentValue
        {
            get
            {
                return _step22ExitFromDisableModeTimerCurrentValue;
            }

            set
            {
                if (_step22ExitFromDisableModeTimerCurrentValue == value)
                    return;

                _step22ExitFromDisableModeTimerCurrentValue = value;
                OnPropertyChanged(nameof(Step22ExitFromDisableModeTimerCurrentValue));
            }
        }
        #endregion

        #endregion

        #region Step99

        /// <summary>
        /// Backing field for the diagnostic signal list.
        /// </summary>
        private ObservableCollection<FunctionStateViewModel> _step99ObsDiagnosticSignals;

        /// <summary>
        /// Replacing the whole list notifies bindings. Item changes rely on the
        /// ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<FunctionStateViewModel> Step99ObsDiagnosticSignals
        {
            get
            {
                return _step99ObsDiagnosticSignals;
            }

            set
            {
                if (object.Equals(_step99ObsDiagnosticSignals, value))
                    return;

                _step99ObsDiagnosticSignals = value;
                OnPropertyChanged(nameof(Step99ObsDiagnosticSignals));
            }
        }

        #endregion

        #region Step10

        #region Step10TableTc

        #region Step10TableTc_Enabled

        /// <summary>
        /// Eight enable switches, one for each colour table row. Table clamping ignores them and
        /// processes all eight values even when a row is disabled.
        /// </summary>
        private bool _step10TableTc_Enable1;
        public bool Step10TableTcEnable1
        {
            get
            {
                return _step10TableTc_Enable1;
            }
            set
            {
                if (_step10TableTc_Enable1 == value)
                    return;

                _step10TableTc_Enable1 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable1));
            }
        }

        /// <summary>
        /// Enable switch of row 2.
        /// </summary>
        private bool _step10TableTc_Enable2;
        public bool Step10TableTcEnable2
        {
            get
            {
                return _step10TableTc_Enable2;
            }
            set
            {
                if (_step10TableTc_Enable2 == value)
                    return;

                _step10TableTc_Enable2 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable2));
            }
        }

        /// <summary>
        /// Enable switch of row 3.
        /// </summary>
        private bool _step10TableTc_Enable3;
        public bool Step10TableTcEnable3
        {
            get
            {
                return _step10TableTc_Enable3;
            }
            set
            {
                if (_step10TableTc_Enable3 == value)
                    return;

                _step10TableTc_Enable3 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable3));
            }
        }

        /// <summary>
        /// Enable switch of row 4.
        /// </summary>
        private bool _step10TableTc_Enable4;
        public bool Step10TableTcEnable4
        {
            get
            {
                return _step10TableTc_Enable4;
            }
            set
            {
                if (_step10TableTc_Enable4 == value)
                    return;

                _step10TableTc_Enable4 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable4));
            }
        }

        /// <summary>
        /// Enable switch of row 5.
        /// </summary>
        private bool _step10TableTc_Enable5;
        public bool Step10TableTcEnable5
        {
            get
            {
                return _step10TableTc_Enable5;
            }
            set
            {
                if (_step10TableTc_Enable5 == value)
                    return;

                _step10TableTc_Enable5 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable5));
            }
        }

        /// <summary>
        /// Enable switch of row 6.
        /// </summary>
        private bool _step10TableTc_Enable6;
        public bool Step10TableTcEnable6
        {
            get
            {
                return _step10TableTc_Enable6;
            }
            set
            {
                if (_step10TableTc_Enable6 == value)
                    return;

                _step10TableTc_Enable6 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable6));
            }
        }

        /// <summary>
        /// Enable switch of row 7.
        /// </summary>
        private bool _step10TableTc_Enable7;
        public bool Step10TableTcEnable7
        {
            get
            {
                return _step10TableTc_Enable7;
            }
            set
            {
                if (_step10TableTc_Enable7 == value)
                    return;

                _step10TableTc_Enable7 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable7));
            }
        }

        /// <summary>
        /// Enable switch of row 8.
        /// </summary>
        private bool _step10TableTc_Enable8;
        public bool Step10TableTcEnable8
        {
            get
            {
                return _step10TableTc_Enable8;
            }
            set
            {
                if (_step10TableTc_Enable8 == value)
                    return;

                _step10TableTc_Enable8 = value;
                OnPropertyChanged(nameof(Step10TableTcEnable8));
            }
        }


        #endregion

        #region Step10TableTc_Time

        /// <summary>
        /// Eight time values, one per table row. Nothing here orders them or keeps them apart.
        /// </summary>
        private int _step10TableTc_Time1;
        public int Step10TableTcTime1
        {
            get
            {
                return _step10TableTc_Time1;
            }
            set
            {
                if (_step10TableTc_Time1 == value)
                    return;

                _step10TableTc_Time1 = value;
                OnPropertyChanged(nameof(Step10TableTcTime1));
            }
        }

        /// <summary>
        /// Time of row 2.
        /// </summary>
        private int _step10TableTc_Time2;
        public int Step10TableTcTime2
        {
            get
            {
                return _step10TableTc_Time2;
            }
            set
            {
                if (_step10TableTc_Time2 == value)
                    return;

                _step10TableTc_Time2 = value;
                OnPropertyChanged(nameof(Step10TableTcTime2));
            }
        }

        /// <summary>
        /// Time of row 3.
        /// </summary>
        private int _step10TableTc_Time3;
        public int Step10TableTcTime3
        {
            get
            {
                return _step10TableTc_Time3;
            }
            set
            {
                if (_step10TableTc_Time3 == value)
                    return;

                _step10TableTc_Time3 = value;
                OnPropertyChanged(nameof(Step10TableTcTime3));
            }
        }

        /// <summary>
        /// Time of row 4.
        /// </summary>
        private int _step10TableTc_Time4;
        public int Step10TableTcTime4
        {
            get
            {
                return _step10TableTc_Time4;
            }
            set
            {
                if (_step10TableTc_Time4 == value)
                    return;

                _step10TableTc_Time4 = value;
                OnPropertyChanged(nameof(Step10TableTcTime4));
            }
        }

        /// <summary>
        /// Time of row 5.
        /// </summary>
        private int _step10TableTc_Time5;
        public int Step10TableTcTime5
        {
            get
            {
                return _step10TableTc_Time5;
            }
            set
            {
                if (_step10TableTc_Time5 == value)
                    return;

                _step10TableTc_Time5 = value;
                OnPropertyChanged(nameof(Step10TableTcTime5));
            }
        }

        /// <summary>
        /// Time of row 6.
        /// </summary>
        private int _step10TableTc_Time6;
        public int Step10TableTcTime6
        {
            get
            {
                return _step10TableTc_Time6;
            }
            set
            {
                if (_step10TableTc_Time6 == value)
                    return;

                _step10TableTc_Time6 = value;
                OnPropertyChanged(nameof(Step10TableTcTime6));
            }
        }

        /// <summary>
        /// Time of row 7.
        /// </summary>
        private int _step10TableTc_Time7;
        public int Step10TableTcTime7
        {
            get
            {
                return _step10TableTc_Time7;
            }
            set
            {
                if (_step10TableTc_Time7 == value)
                    return;

                _step10TableTc_Time7 = value;
                OnPropertyChanged(nameof(Step10TableTcTime7));
            }
        }

        /// <summary>
        /// Time of row 8.
        /// </summary>
        private int _step10TableTc_Time8;
        public int Step10TableTcTime8
        {
            get
            {
                return _step10TableTc_Time8;
            }
            set
            {
                if (_step10TableTc_Time8 == value)
                    return;

                _step10TableTc_Time8 = value;
                OnPropertyChanged(nameof(Step10TableTcTime8));
            }
        }


        #endregion

        #region Step10TableTc_Tc

        /// <summary>
        /// The eight Tc values of the table, filled by GetSmartLightTableTc and re-clamped by
        /// GetTableTcValueWithinRange. The setters themselves accept any int, so a value written
        /// directly stays out of range until one of those methods runs.
        /// </summary>
        private int _step10TableTc_Tc1;
        public int Step10TableTc1
        {
            get
            {
                return _step10TableTc_Tc1;
            }
            set
            {
                if (_step10TableTc_Tc1 == value)
                    return;

                _step10TableTc_Tc1 = value;
                OnPropertyChanged(nameof(Step10TableTc1));
            }
        }

        /// <summary>
        /// Row 2 value, subject to the same clamping passes.
        /// </summary>
        private int _step10TableTc_Tc2;
        public int Step10TableTc2
        {
            get
            {
                return _step10TableTc_Tc2;
            }
            set
            {
                if (_step10TableTc_Tc2 == value)
                    return;

                _step10TableTc_Tc2 = value;
                OnPropertyChanged(nameof(Step10TableTc2));
            }
        }

        /// <summary>
        /// Row 3 value.
        /// </summary>
        private int _step10TableTc_Tc3;
        public int Step10TableTc3
        {
            get
            {
                return _step10TableTc_Tc3;
            }
            set
            {
                if (_step10TableTc_Tc3 == value)
                    return;

                _step10TableTc_Tc3 = value;
                OnPropertyChanged(nameof(Step10TableTc3));
            }
        }

        /// <summary>
        /// Row 4 value.
        /// </summary>
        private int _step10TableTc_Tc4;
        public int Step10TableTc4
        {
            get
            {
                return _step10TableTc_Tc4;
            }
            set
            {
                if (_step10TableTc_Tc4 == value)
                    return;

                _step10TableTc_Tc4 = value;
                OnPropertyChanged(nameof(Step10TableTc4));
            }
        }

        /// <summary>
        /// Row 5 value.
        /// </summary>
        private int _step10TableTc_Tc5;
        public int Step10TableTc5
        {
            get
            {
                return _step10TableTc_Tc5;
            }
            set
            {
                if (_step10TableTc_Tc5 == value)
                    return;

                _step10TableTc_Tc5 = value;
                OnPropertyChanged(nameof(Step10TableTc5));
            }
        }

        /// <summary>
        /// Row 6 value.
        /// </summary>
        private int _step10TableTc_Tc6;
        public int Step10TableTc6
        {
            get
            {
                return _step10TableTc_Tc6;
            }
            set
            {
                if (_step10TableTc_Tc6 == value)
                    return;

                _step10TableTc_Tc6 = value;
                OnPropertyChanged(nameof(Step10TableTc6));
            }
        }

        /// <summary>
        /// Row 7 value.
        /// </summary>
        private int _step10TableTc_Tc7;
        public int Step10TableTc7
        {
            get
            {
                return _step10TableTc_Tc7;
            }
            set
            {
                if (_step10TableTc_Tc7 == value)
                    return;

                _step10TableTc_Tc7 = value;
                OnPropertyChanged(nameof(Step10TableTc7));
            }
        }

        /// <summary>
        /// Row 8 value, the last one both clamping methods touch.
        /// </summary>
        private int _step10TableTc_Tc8;
        public int Step10TableTc8
        {
            get
            {
                return _step10TableTc_Tc8;
            }
            set
            {
                if (_step10TableTc_Tc8 == value)
                    return;

                _step10TableTc_Tc8 = value;
                OnPropertyChanged(nameof(Step10TableTc8));
            }
        }


        #endregion

        #region Step10TableTc_Label

        /// <summary>
        /// Eight row labels. The setters use string == and so compare content ordinally.
        /// </summary>
        private string _step10TableTc1_Label;
        public string Step10TableTc1Label
        {
            get
            {
                return _step10TableTc1_Label;
            }
            set
            {
                if (_step10TableTc1_Label == value)
                    return;

                _step10TableTc1_Label = value;
                OnPropertyChanged(nameof(Step10TableTc1Label));
            }
        }

        /// <summary>
        /// Label of row 2.
        /// </summary>
        private string _step10TableTc2_Label;
        public string Step10TableTc2Label
        {
            get
            {
                return _step10TableTc2_Label;
            }
            set
            {
                if (_step10TableTc2_Label == value)
                    return;

                _step10TableTc2_Label = value;
                OnPropertyChanged(nameof(Step10TableTc2Label));
            }
        }

        /// <summary>
        /// Label of row 3.
        /// </summary>
        private string _step10TableTc3_Label;
        public string Step10TableTc3Label
        {
            get
            {
                return _step10TableTc3_Label;
            }
            set
            {
                if (_step10TableTc3_Label == value)
                    return;

                _step10TableTc3_Label = value;
                OnPropertyChanged(nameof(Step10TableTc3Label));
            }
        }

        /// <summary>
        /// Label of row 4.
        /// </summary>
        private string _step10TableTc4_Label;
        public string Step10TableTc4Label
        {
            get
            {
                return _step10TableTc4_Label;
            }
            set
            {
                if (_step10TableTc4_Label == value)
                    return;

                _step10TableTc4_Label = value;
                OnPropertyChanged(nameof(Step10TableTc4Label));
            }
        }

        /// <summary>
        /// Label of row 5.
        /// </summary>
        private string _step10TableTc5_Label;
        public string Step10TableTc5Label
        {
            get
            {
                return _step10TableTc5_Label;
            }
            set
            {
                if (_step10TableTc5_Label == value)
                    return;

                _step10TableTc5_Label = value;
                OnPropertyChanged(nameof(Step10TableTc5Label));
            }
        }

        /// <summary>
        /// Label of row 6.
        /// </summary>
        private string _step10TableTc6_Label;
        public string Step10TableTc6Label
        {
            get
            {
                return _step10TableTc6_Label;
            }
            set
            {
                if (_step10TableTc6_Label == value)
                    return;

                _step10TableTc6_Label = value;
                OnPropertyChanged(nameof(Step10TableTc6Label));
            }
        }

        /// <summary>
        /// Label of row 7. The backing field's name differs in case from its siblings, but the
        /// property name follows the common pattern.
        /// </summary>
        private string _step10TableTc7_label;
        public string Step10TableTc7Label
        {
            get
            {
                return _step10TableTc7_label;
            }
            set
            {
                if (_step10TableTc7_label == value)
                    return;

                _step10TableTc7_label = value;
                OnPropertyChanged(nameof(Step10TableTc7Label));
            }
        }

        /// <summary>
        /// Label of row 8.
        /// </summary>
        private string _step10TableTc8_Label;
        public string Step10TableTc8Label
        {
            get
            {
                return _step10TableTc8_Label;
            }
            set
            {
                if (_step10TableTc8_Label == value)
                    return;

                _step10TableTc8_Label = value;
                OnPropertyChanged(nameof(Step10TableTc8Label));
            }
        }

        #endregion

        #endregion

        #region Step10ManualColorModeTimeout

        /// <summary>
        /// Minimum, maximum and current value of the manual colour mode timeout, each stored
        /// independently.
        /// </summary>
        private int _step10ManualColorModeTimeoutMinValue;
        public int Step10ManualColorModeTimeoutMinValue
        {
            get
            {
                return _step10ManualColorModeTimeoutMinValue;
            }
            set
            {
                if (_step10ManualColorModeTimeoutMinValue == value)
                    return;

                _step10ManualColorModeTimeoutMinValue = value;
                OnPropertyChanged(nameof(Step10ManualColorModeTimeoutMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the manual colour mode timeout.
        /// </summary>
        private int _step10ManualColorModeTimeoutMaxValue;
        public int Step10ManualColorModeTimeoutMaxValue
        {
            get
            {
                return _step10ManualColorModeTimeoutMaxValue;
            }
            set
            {
                if (_step10ManualColorModeTimeoutMaxValue == value)
                    return;

                _step10ManualColorModeTimeoutMaxValue = value;
                OnPropertyChanged(nameof(Step10ManualColorModeTimeoutMaxValue));
            }
        }

        /// <summary>
        /// Chosen manual colour mode timeout, not clamped.
        /// </summary>
        private int _step10ManualColorModeTimeoutCurrentValue;
        public int Step10ManualColorModeTimeoutCurrentValue
        {
            get
            {
                return _step10ManualColorModeTimeoutCurrentValue;
            }
            set
            {
                if (_step10ManualColorModeTimeoutCurrentValue == value)
                    return;

                _step10ManualColorModeTimeoutCurrentValue = value;
                OnPropertyChanged(nameof(Step10ManualColorModeTimeoutCurrentValue));
            }
        }
        #endregion

        #region Step10Involved

        /// <summary>
        /// Involvement flag for the colour table page, routed as Step10ColorTable. Its availability
        /// is decided separately by the DALI type 8 rule.
        /// </summary>
        private bool _step10IsInvolved;
        public bool Step10IsInvolved
        {
            get
            {
                return _step10IsInvolved;
            }
            set
            {
                if (_step10IsInvolved == value)
                    return;

                _step10IsInvolved = value;
                OnPropertyChanged(nameof(Step10IsInvolved));
            }
        }
        #endregion



        #endregion

        #region Step11

        /// <summary>
        /// Chosen energy-save delay. Unlike most groups, the value comes first and its bounds are
        /// named with Min and Max suffixes.
        /// </summary>
        private int _step11EnergySaveTimerDelay;

        public int Step11EnergySaveTimerDelay
        {
            get
            {
                return _step11EnergySaveTimerDelay;
            }

            set
            {
                if (_step11EnergySaveTimerDelay == value)
                    return;

                _step11EnergySaveTimerDelay = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerDelay));
            }
        }


        /// <summary>
        /// Lower bound of the energy-save delay. Nothing clamps Step11EnergySaveTimerDelay to it.
        /// </summary>
        private int _step11EnergySaveTimerDelayMin;

        public int Step11EnergySaveTimerDelayMin
        {
            get
            {
                return _step11EnergySaveTimerDelayMin;
            }

            set
            {
                if (_step11EnergySaveTimerDelayMin == value)
                    return;

                _step11EnergySaveTimerDelayMin = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerDelayMin));
            }
        }


        /// <summary>
        /// Upper bound of the energy-save delay.
        /// </summary>
        private int _step11EnergySaveTimerDelayMax;

        public int Step11EnergySaveTimerDelayMax
        {
            get
            {
                return _step11EnergySaveTimerDelayMax;
            }

            set
            {
                if (_step11EnergySaveTimerDelayMax == value)
                    return;

                _step11EnergySaveTimerDelayMax = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerDelayMax));
            }
        }

        /// <summary>
        /// Action A of the energy-save timer: level, colour, option and automation-enable. This is
        /// its level.
        /// </summary>
        private int _step11EnergySaveTimerActionALevel;

        public int Step11EnergySaveTimerActionALevel
        {
            get
            {
                return _step11EnergySaveTimerActionALevel;
            }

            set
            {
                if (_step11EnergySaveTimerActionALevel == value)
                    return;

                _step11EnergySaveTimerActionALevel = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionALevel));
            }
        }


        /// <summary>
        /// Colour of action A.
        /// </summary>
        private int _step11EnergySaveTimerActionAColour;

        public int Step11EnergySaveTimerActionAColour
        {
            get
            {
                return _step11EnergySaveTimerActionAColour;
            }

            set
            {
                if (_step11EnergySaveTimerActionAColour == value)
                    return;

                _step11EnergySaveTimerActionAColour = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionAColour));
            }
        }

        /// <summary>
        /// Option of action A.
        /// </summary>
        private SmartLightOptionSet _step11EnergySaveTimerActionAOption;

        public SmartLightOptionSet Step11EnergySaveTimerActionAOption
        {
            get
            {
                return _step11EnergySaveTimerActionAOption;
            }

            set
            {
                if (_step11EnergySaveTimerActionAOption == value)
                    return;

                _step11EnergySaveTimerActionAOption = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionAOption));
            }
        }

        /// <summary>
        /// The field name ends in EnableAutomation while the property is called
        /// Step11EnergySaveTimerActionAEnable. The notification uses the property name, which is
        /// what bindings listen for.
        /// </summary>
        private SmartLightEnableAutomationSet _step11EnergySaveTimerActionAEnableAutomation;

        public SmartLightEnableAutomationSet Step11EnergySaveTimerActionAEnable
        {
            get
            {
                return _step11EnergySaveTimerActionAEnableAutomation;
            }

            set
            {
                if (_step11EnergySaveTimerActionAEnableAutomation == value)
                    return;

                _step11EnergySaveTimerActionAEnableAutomation = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionAEnable));
            }
        }


        /// <summary>
        /// Action B mirrors action A with its own four fields. This is its level.
        /// </summary>
        private int _step11EnergySaveTimerActionBLevel;

        public int Step11EnergySaveTimerActionBLevel
        {
            get
            {
                return _step11EnergySaveTimerActionBLevel;
            }

            set
            {
                if (_step11EnergySaveTimerActionBLevel == value)
                    return;

                _step11EnergySaveTimerActionBLevel = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionBLevel));
            }
        }


        /// <summary>
        /// Colour of action B.
        /// </summary>
        private int _step11EnergySaveTimerActionBColour;

        public int Step11EnergySaveTimerActionBColour
        {
            get
            {
                return _step11EnergySaveTimerActionBColour;
            }

            set
            {
                if (_step11EnergySaveTimerActionBColour == value)
                    return;

                _step11EnergySaveTimerActionBColour = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionBColour));
            }
        }

        /// <summary>
        /// Option of action B.
        /// </summary>
        private SmartLightOptionSet _step11EnergySaveTimerActionBOption;

        public SmartLightOptionSet Step11EnergySaveTimerActionBOption
        {
            get
            {
                return _step11EnergySaveTimerActionBOption;
            }

            set
            {
                if (_step11EnergySaveTimerActionBOption == value)
                    return;

                _step11EnergySaveTimerActionBOption = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionBOption));
            }
        }

        /// <summary>
        /// Automation-enable of action B. The field and property names differ in the same way as
        /// for action A.
        /// </summary>
        private SmartLightEnableAutomationSet _step11EnergySaveTimerActionBEnableAutomation;

        public SmartLightEnableAutomationSet Step11EnergySaveTimerActionBEnable
        {
            get
            {
                return _step11EnergySaveTimerActionBEnableAutomation;
            }

            set
            {
                if (_step11EnergySaveTimerActionBEnableAutomation == value)
                    return;

                _step11EnergySaveTimerActionBEnableAutomation = value;
                OnPropertyChanged(nameof(Step11EnergySaveTimerActionBEnable));
            }
        }

        #region Involved

        /// <summary>
        /// Involvement flag for the energy-save timer page, routed as Step11EnergySaveTimer.
        /// </summary>
        private bool _step11IsInvolved;
        public bool Step11IsInvolved
        {
            get
            {
                return _step11IsInvolved;
            }
            set
            {
                if (_step11IsInvolved == value)
                    return;

                _step11IsInvolved = value;
                OnPropertyChanged(nameof(Step11IsInvolved));
            }
        }



        #endregion

        #endregion

        #region Step 01 options

        /// <summary>
        /// Computed on every read from the current work mode through its Localize extension. It has
        /// no backing field, so the GlobalSelectedWorkMode setter raises its change by name.
        /// </summary>
        public string Step01GroupBoxWorkModeSelectionDisplayName
        {
            get
            {
                return this.GlobalSelectedWorkMode.Localize();
            }
        }



        #endregion Step 01 options

        #region Step1_scene1


        #region Step01Scene1Level

        /// <summary>
        /// Scene 1 level. Five scenes follow with the same five values each: level, colour, option,
        /// enable and header.
        /// </summary>
        private int _step01Scene1Level;
        public int Step01Scene1Level
        {
            get
            {
                return _step01Scene1Level;
            }
            set
            {
                if (_step01Scene1Level == value)
                    return;

                _step01Scene1Level = value;
                OnPropertyChanged(nameof(Step01Scene1Level));
            }
        }
        #endregion

        #region Step01Scene1Colour

        /// <summary>
        /// Scene 1 colour, not clamped to the user colour bounds.
        /// </summary>
        private int _step01Scene1Colour;
        public int Step01Scene1Colour
        {
            get
            {
                return _step01Scene1Colour;
            }
            set
            {
                if (_step01Scene1Colour == value)
                    return;

                _step01Scene1Colour = value;
                OnPropertyChanged(nameof(Step01Scene1Colour));
            }
        }
        #endregion

        #region Step01Scene1Option

        /// <summary>
        /// The backing field uses a step1 prefix while the property uses Step01, and the
        /// notification carries the property name.
        /// </summary>
        private SmartLightOptionSet _step1Scene1Option;
        public SmartLightOptionSet Step01Scene1Option
        {
            get
            {
                return _step1Scene1Option;
            }
            set
            {
                if (_step1Scene1Option == value)
                    return;

                _step1Scene1Option = value;
                OnPropertyChanged(nameof(Step01Scene1Option));
            }
        }
        #endregion

        #region Step01Scene1Enable

        /// <summary>
        /// Scene 1 automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step01Scene1Enable;
        public SmartLightEnableAutomationSet Step01Scene1Enable
        {
            get
            {
                return _step01Scene1Enable;
            }
            set
            {
                if (_step01Scene1Enable == value)
                    return;

                _step01Scene1Enable = value;
                OnPropertyChanged(nameof(Step01Scene1Enable));
            }
        }
        #endregion

        #region Step01Scene1Header

        /// <summary>
        /// Scene 1 header text. An ordinal comparison decides whether it changed.
        /// </summary>
        private string _step01Scene1Header;
        public string Step01Scene1Header
        {
            get
            {
                return _step01Scene1Header;
            }
            set
            {
                if (string.Equals(_step01Scene1Header, value, StringComparison.Ordinal))
                    return;

                _step01Scene1Header = value;
                OnPropertyChanged(nameof(Step01Scene1Header));
            }
        }
        #endregion


        #endregion

        #region Step1_scene2

        #region Step01Scene2Level

        /// <summary>
        /// Scene 2 level, independent of scene 1.
        /// </summary>
        private int _step01Scene2Level;
        public int Step01Scene2Level
        {
            get
            {
                return _step01Scene2Level;
            }
            set
            {
                if (_step01Scene2Level == value)
                    return;

                _step01Scene2Level = value;
                OnPropertyChanged(nameof(Step01Scene2Level));
            }
        }
        #endregion

        #region Step01Scene2Colour

        /// <summary>
        /// Scene 2 colour.
        /// </summary>
        private int _step01Scene2Colour;
        public int Step01Scene2Colour
        {
            get
            {
                return _step01Scene2Colour;
            }
            set
            {
                if (_step01Scene2Colour == value)
                    return;

                _step01Scene2Colour = value;
                OnPropertyChanged(nameof(Step01Scene2Colour));
            }
        }
        #endregion

        #region Step01Scene2Option

        /// <summary>
        /// Scene 2 option.
        /// </summary>
        private SmartLightOptionSet _step1Scene2Option;
        public SmartLightOptionSet Step01Scene2Option
        {
            get
            {
                return _step1Scene2Option;
            }
            set
            {
                if (_step1Scene2Option == value)
                    return;

                _step1Scene2Option = value;
                OnPropertyChanged(nameof(Step01Scene2Option));
            }
        }
        #endregion

        #region Step01Scene2Enable

        /// <summary>
        /// Scene 2 automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step01Scene2Enable;
        public SmartLightEnableAutomationSet Step01Scene2Enable
        {
            get
            {
                return _step01Scene2Enable;
            }
            set
            {
                if (_step01Scene2Enable == value)
                    return;

                _step01Scene2Enable = value;
                OnPropertyChanged(nameof(Step01Scene2Enable));
            }
        }
        #endregion

        #region Step01Scene2Header

        /// <summary>
        /// Scene 2 header.
        /// </summary>
        private string _step01Scene2Header;
        public string Step01Scene2Header
        {
            get
            {
                return _step01Scene2Header;
            }
            set
            {
                if (string.Equals(_step01Scene2Header, value, StringComparison.Ordinal))
                    return;

                _step01Scene2Header = value;
                OnPropertyChanged(nameof(Step01Scene2Header));
            }
        }
        #endregion
        #endregion

        #region Step1_scene3

        #region Step01Scene3Level

        /// <summary>
        /// Scene 3 level.
        /// </summary>
        private int _step01Scene3Level;
        public int Step01Scene3Level
        {
            get
            {
                return _step01Scene3Level;
            }
            set
            {
                if (_step01Scene3Level == value)
                    return;

                _step01Scene3Level = value;
                OnPropertyChanged(nameof(Step01Scene3Level));
            }
        }
        #endregion

        #region Step01Scene3Colour

        /// <summary>
        /// Scene 3 colour.
        /// </summary>
        private int _step01Scene3Colour;
        public int Step01Scene3Colour
        {
            get
            {
                return _step01Scene3Colour;
            }
            set
            {
                if (_step01Scene3Colour == value)
                    return;

                _step01Scene3Colour = value;
                OnPropertyChanged(nameof(Step01Scene3Colour));
            }
        }
        #endregion

        #region Step01Scene3Option

        /// <summary>
        /// Scene 3 option.
        /// </summary>
        private SmartLightOptionSet _step1Scene3Option;
        public SmartLightOptionSet Step01Scene3Option
        {
            get
            {
                return _step1Scene3Option;
            }
            set
            {
                if (_step1Scene3Option == value)
                    return;

                _step1Scene3Option = value;
                OnPropertyChanged(nameof(Step01Scene3Option));
            }
        }
        #endregion

        #region Step01Scene3Enable

        /// <summary>
        /// Scene 3 automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step01Scene3Enable;
        public SmartLightEnableAutomationSet Step01Scene3Enable
        {
            get
            {
                return _step01Scene3Enable;
            }
            set
            {
                if (_step01Scene3Enable == value)
                    return;

                _step01Scene3Enable = value;
                OnPropertyChanged(nameof(Step01Scene3Enable));
            }
        }
        #endregion

        #region Step01Scene3Header

        /// <summary>
        /// Scene 3 header.
        /// </summary>
        private string _step01Scene3Header;
        public string Step01Scene3Header
        {
            get
            {
                return _step01Scene3Header;
            }
            set
            {
                if (string.Equals(_step01Scene3Header, value, StringComparison.Ordinal))
                    return;

                _step01Scene3Header = value;
                OnPropertyChanged(nameof(Step01Scene3Header));
            }
        }
        #endregion
        #endregion

        #region Step1_scene4

        #region Step01Scene4Level

        /// <summary>
        /// Scene 4 level.
        /// </summary>
        private int _step01Scene4Level;
        public int Step01Scene4Level
        {
            get
            {
                return _step01Scene4Level;
            }
            set
            {
                if (_step01Scene4Level == value)
                    return;

                _step01Scene4Level = value;
                OnPropertyChanged(nameof(Step01Scene4Level));
            }
        }
        #endregion

        #region Step01Scene4Colour

        /// <summary>
        /// Scene 4 colour.
        /// </summary>
        private int _step01Scene4Colour;
        public int Step01Scene4Colour
        {
            get
            {
                return _step01Scene4Colour;
            }
            set
            {
                if (_step01Scene4Colour == value)
                    return;

                _step01Scene4Colour = value;
                OnPropertyChanged(nameof(Step01Scene4Colour));
            }
        }
        #endregion

        #region Step01Scene4Option

        /// <summary>
        /// Scene 4 option.
        /// </summary>
        private SmartLightOptionSet _step1Scene4Option;
        public SmartLightOptionSet Step01Scene4Option
        {
            get
            {
                return _step1Scene4Option;
            }
            set
            {
                if (_step1Scene4Option == value)
                    return;

                _step1Scene4Option = value;
                OnPropertyChanged(nameof(Step01Scene4Option));
            }
        }
        #endregion

        #region Step01Scene4Enable

        /// <summary>
        /// Scene 4 automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step01Scene4Enable;
        public SmartLightEnableAutomationSet Step01Scene4Enable
        {
            get
            {
                return _step01Scene4Enable;
            }
            set
            {
                if (_step01Scene4Enable == value)
                    return;

                _step01Scene4Enable = value;
                OnPropertyChanged(nameof(Step01Scene4Enable));
            }
        }
        #endregion

        #region Step01Scene4Header

        /// <summary>
        /// Scene 4 header.
        /// </summary>
        private string _step01Scene4Header;
        public string Step01Scene4Header
        {
            get
            {
                return _step01Scene4Header;
            }
            set
            {
                if (string.Equals(_step01Scene4Header, value, StringComparison.Ordinal))
                    return;

                _step01Scene4Header = value;
                OnPropertyChanged(nameof(Step01Scene4Header));
            }
        }
        #endregion
        #endregion

        #region Step1_scene5

        #region Step01Scene5Level

        /// <summary>
        /// Scene 5 level, the last scene.
        /// </summary>
        private int _step01Scene5Level;
        public int Step01Scene5Level
        {
            get
            {
                return _step01Scene5Level;
            }
            set
            {
                if (_step01Scene5Level == value)
                    return;

                _step01Scene5Level = value;
                OnPropertyChanged(nameof(Step01Scene5Level));
            }
        }
        #endregion

        #region Step01Scene5Colour

        /// <summary>
        /// Scene 5 colour.
        /// </summary>
        private int _step01Scene5Colour;
        public int Step01Scene5Colour
        {
            get
            {
                return _step01Scene5Colour;
            }
            set
            {
                if (_step01Scene5Colour == value)
                    return;

                _step01Scene5Colour = value;
                OnPropertyChanged(nameof(Step01Scene5Colour));
            }
        }
        #endregion

        #region Step01Scene5Option

        /// <summary>
        /// Scene 5 option.
        /// </summary>
        private SmartLightOptionSet _step1Scene5Option;
        public SmartLightOptionSet Step01Scene5Option
        {
            get
            {
                return _step1Scene5Option;
            }
            set
            {
                if (_step1Scene5Option == value)
                    return;

                _step1Scene5Option = value;
                OnPropertyChanged(nameof(Step01Scene5Option));
            }
        }
        #endregion

        #region Step01Scene5Enable

        /// <summary>
        /// Scene 5 automation-enable.
        /// </summary>
        private SmartLightEnableAutomationSet _step01Scene5Enable;
        public SmartLightEnableAutomationSet Step01Scene5Enable
        {
            get
            {
                return _step01Scene5Enable;
            }
            set
            {
                if (_step01Scene5Enable == value)
                    return;

                _step01Scene5Enable = value;
                OnPropertyChanged(nameof(Step01Scene5Enable));
            }
        }
        #endregion

        #region Step01Scene5Header

        /// <summary>
        /// Scene 5 header.
        /// </summary>
        private string _step01Scene5Header;
        public string Step01Scene5Header
        {
            get
            {
                return _step01Scene5Header;
            }
            set
            {
                if (string.Equals(_step01Scene5Header, value, StringComparison.Ordinal))
                    return;

                _step01Scene5Header = value;
                OnPropertyChanged(nameof(Step01Scene5Header));
            }
        }
        #endregion
        #endregion

        #region Step99Printf

       /// <summary>
       /// Asks the Installation singleton for debug mode on every read. No change notification
       /// exists for it, so a binding keeps the value it read until it re-reads.
       /// </summary>
       public Visibility PrintfVisibility
        {
            get
            {
                if (Installation.GetInstance().IsDebugMode)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Marked Flags, and each member occupies its own bit, so any mix of categories is one
        /// distinct int. None is 0, and P25 is 1 &lt;&lt; 24 = 16777216, so all twenty-five bits
        /// fit in an int.
        /// </summary>
        [Flags]
        public enum PrintfEnum
        {
            None = 0,
            P01_Config = 1 << 0,
            P02_OnInputEvent = 1 << 1,
            P03_OnStateUpdate = 1 << 2,
            P04_ModuleBus = 1 << 3,
            P05_TimerEnergySave = 1 << 4,
            P06_TimerDisable = 1 << 5,
            P07_TimerReturnToDimmer = 1 << 6,
            P08_TimerReturnToAutoTc = 1 << 7,
            P09_TimerRefresh = 1 << 8,
            P10_SequenceA = 1 << 9,
            P11_SequenceB = 1 << 10,
            P12_AutoTc = 1 << 11,
            P13_ComparatorDayTime = 1 << 12,
            P14_ComparatorNightTime = 1 << 13,
            P15_ComparatorVirtualOff = 1 << 14,
            P16_SignalRoomLux = 1 << 15,
            P17_SignalRoomPresence = 1 << 16,
            P18_SignalLux = 1 << 17,
            P19_SignalCorridorLight = 1 << 18,
            P20_Rtc = 1 << 19,
            P21_Algorithm = 1 << 20,
            P22_AutomationLogic = 1 << 21,
            P23_Override = 1 << 22,
            P24_Modbus_cmd = 1 << 23,
            P25_Remote_cmd = 1 << 24
        }

        /// <summary>
        /// One selectable entry: the label shown and the single-bit key that identifies it.
        /// </summary>
        public class PrintfItem
        {
            public string Text { get; set; }
            public PrintfEnum Key { get; set; }
            
        }

        /// <summary>
        /// Folds the selected list into one mask. Example: a list holding P01_Config and
        /// P03_OnStateUpdate gives 1 | 4 = 5. Duplicate entries change nothing, because OR is
        /// idempotent.
        /// </summary>
        public PrintfEnum Step01Printf
        {
            get
            {
                PrintfEnum result = PrintfEnum.None;

                // A null list reads as no selection, so the getter never throws for that case.
                if (PrintfList == null)
                    return result;

                foreach (var key in PrintfList)
                {
                    // Each element is unboxed to PrintfEnum. An element of an incompatible type,
                    // such as a string, throws InvalidCastException.
                    result |= (PrintfEnum)key;
                }

                return result;
            }

            // Rebuilds the list from a mask. It compares against the current derived mask first,
            // so an equal mask leaves the list untouched. Example: a value of 6 gives a list of
            // P02_OnInputEvent then P03_OnStateUpdate.
            set
            {
                if (Step01Printf == value)
                {
                    return;
                }

                // Clears and refills the same list instance rather than assigning a new one. The
                // PrintfList setter is never invoked, so only Step01Printf is notified, and
                // List<object> raises no collection events of its own. PrintfList must be non-null
                // here, or Clear throws.
                PrintfList.Clear();

                // HasFlag on a single-bit member is true exactly when that bit is set. The checks
                // run from P01 up to P23, so entries are appended in ascending bit order.
                if (value.HasFlag(PrintfEnum.P01_Config))
                {
                    PrintfList.Add(PrintfEnum.P01_Config);
                }

                if (value.HasFlag(PrintfEnum.P02_OnInputEvent))
                {
                    PrintfList.Add(PrintfEnum.P02_OnInputEvent);
                }

                if (value.HasFlag(PrintfEnum.P03_OnStateUpdate))
                {
                    PrintfList.Add(PrintfEnum.P03_OnStateUpdate);
                }

                if (value.HasFlag(PrintfEnum.P04_ModuleBus))
                {
                    PrintfList.Add(PrintfEnum.P04_ModuleBus);
                }

                if (value.HasFlag(PrintfEnum.P05_TimerEnergySave))
                {
                    PrintfList.Add(PrintfEnum.P05_TimerEnergySave);
                }

                if (value.HasFlag(PrintfEnum.P06_TimerDisable))
                {
                    PrintfList.Add(PrintfEnum.P06_TimerDisable);
                }

                if (value.HasFlag(PrintfEnum.P07_TimerReturnToDimmer))
                {
                    PrintfList.Add(PrintfEnum.P07_TimerReturnToDimmer);
                }

                if (value.HasFlag(PrintfEnum.P08_TimerReturnToAutoTc))
                {
                    PrintfList.Add(PrintfEnum.P08_TimerReturnToAutoTc);
                }

                if (value.HasFlag(PrintfEnum.P09_TimerRefresh))
                {
                    PrintfList.Add(PrintfEnum.P09_TimerRefresh);
                }

                if (value.HasFlag(PrintfEnum.P10_SequenceA))
                {
                    PrintfList.Add(PrintfEnum.P10_SequenceA);
                }

                if (value.HasFlag(PrintfEnum.P11_SequenceB))
                {
                    PrintfList.Add(PrintfEnum.P11_SequenceB);
                }

                if (value.HasFlag(PrintfEnum.P12_AutoTc))
                {
                    PrintfList.Add(PrintfEnum.P12_AutoTc);
                }

                if (value.HasFlag(PrintfEnum.P13_ComparatorDayTime))
                {
                    PrintfList.Add(PrintfEnum.P13_ComparatorDayTime);
                }

                if (value.HasFlag(PrintfEnum.P14_ComparatorNightTime))
                {
                    PrintfList.Add(PrintfEnum.P14_ComparatorNightTime);
                }

                if (value.HasFlag(PrintfEnum.P15_ComparatorVirtualOff))
                {
                    PrintfList.Add(PrintfEnum.P15_ComparatorVirtualOff);
                }

                if (value.HasFlag(PrintfEnum.P16_SignalRoomLux))
                {
                    PrintfList.Add(PrintfEnum.P16_SignalRoomLux);
                }

                if (value.HasFlag(PrintfEnum.P17_SignalRoomPresence))
                {
                    PrintfList.Add(PrintfEnum.P17_SignalRoomPresence);
                }

                if (value.HasFlag(PrintfEnum.P18_SignalLux))
                {
                    PrintfList.Add(PrintfEnum.P18_SignalLux);
                }

                if (value.HasFlag(PrintfEnum.P19_SignalCorridorLight))
                {
                    PrintfList.Add(PrintfEnum.P19_SignalCorridorLight);
                }

                if (value.HasFlag(PrintfEnum.P20_Rtc))
                {
                    PrintfList.Add(PrintfEnum.P20_Rtc);
                }

                if (value.HasFlag(PrintfEnum.P21_Algorithm))
                {
                    PrintfList.Add(PrintfEnum.P21_Algorithm);
                }

                if (value.HasFlag(PrintfEnum.P22_AutomationLogic))
                {
                    PrintfList.Add(PrintfEnum.P22_AutomationLogic);
                }

                if (value.HasFlag(PrintfEnum.P23_Override))
                {
                    PrintfList.Add(PrintfEnum.P23_Override);
                }


                // Raised after the list is rebuilt, so a listener reading Step01Printf recomputes
                // the mask from the new contents.
                OnPropertyChanged(nameof(Step01Printf));
            }
        }

        /// <summary>
        /// Backing field for the selected print categories. It holds boxed PrintfEnum values as
        /// objects.
        /// </summary>
        private List<object> _printfList;

        /// <summary>
        /// Get or sets the PrintfList.<br />
        /// </summary>
        /// <value>
        /// The PrintfList.
        /// </value>
        public List<object> PrintfList
        {
            get
            {
                return _printfList;
            }

            set
            {
                // object.Equals compares list references, so assigning a different list with the
                // same contents still counts as a change.
                if (object.Equals(_printfList, value))
                {
                    return;
                }

                _printfList = value;
                // Step01Printf is derived from this list, so it is notified first, followed by the
                // list itself.
                OnPropertyChanged(nameof(Step01Printf));
                OnPropertyChanged(nameof(PrintfList));
            }
        }


        /// <summary>
        /// Backing field for the print category catalogue filled by the constructor.
        /// </summary>
        private ObservableCollection<PrintfItem> _printfCollection;
        public ObservableCollection<PrintfItem> PrintfCollection
        {
            get { return _printfCollection; }
            set
            {
                // != on this reference type compares references, so only a different collection
                // instance is notified.
                if (_printfCollection != value)
                {
                    _printfCollection = value;
                    OnPropertyChanged(nameof(PrintfCollection));
                }
            }
        }
        #endregion

        #region Step12

        #region Step12SmartLightRoomPresenceDelay

        /// <summary>
        /// Minimum, maximum and current value of the room presence delay. This setter uses braces
        /// for its early return but otherwise behaves like the others.
        /// </summary>
        private int _step12smartLightRoomPresenceDelayMinValue;
        public int Step12SmartLightRoomPresenceDelayMinValue
        {
            get
            {
                return _step12smartLightRoomPresenceDelayMinValue;
            }
            set
            {
                if (_step12smartLightRoomPresenceDelayMinValue == value)
                {
                    return;
                }

                _step12smartLightRoomPresenceDelayMinValue = value;
                OnPropertyChanged(nameof(Step12SmartLightRoomPresenceDelayMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the room presence delay.
        /// </summary>
        private int _step12smartLightRoomPresenceDelayMaxValue;
        public int Step12SmartLightRoomPresenceDelayMaxValue
        {
            get
            {
                return _step12smartLightRoomPresenceDelayMaxValue;
            }
            set
            {
                if (_step12smartLightRoomPresenceDelayMaxValue == value)
                {
                    return;
                }

                _step12smartLightRoomPresenceDelayMaxValue = value;
                OnPropertyChanged(nameof(Step12SmartLightRoomPresenceDelayMaxValue));
            }
        }

        /// <summary>
        /// Chosen room presence delay, stored without clamping.
        /// </summary>
        private int _step12smartLightRoomPresenceDelayCurrentValue;
        public int Step12SmartLightRoomPresenceDelayCurrentValue
        {
            get
            {
                return _step12smartLightRoomPresenceDelayCurrentValue;
            }
            set
            {
                if (_step12smartLightRoomPresenceDelayCurrentValue == value)
                    return;

                _step12smartLightRoomPresenceDelayCurrentValue = value;
                OnPropertyChanged(nameof(Step12SmartLightRoomPresenceDelayCurrentValue));
            }
        }
        #endregion

        #region Step12ActionOnLevel

        /// <summary>
        /// The On action for room presence: level, colour, option and automation-enable. This is
        /// its level.
        /// </summary>
        private int _step12ActionOnLevel;
        public int Step12ActionOnLevel
        {
            get
            {
                return _step12ActionOnLevel;
            }
            set
            {
                if (_step12ActionOnLevel == value)
                    return;

                _step12ActionOnLevel = value;
                OnPropertyChanged(nameof(Step12ActionOnLevel));
            }
        }
        #endregion

        #region Step12ActionOnColour

        /// <summary>
        /// Colour of the On action.
        /// </summary>
        private int _step12ActionOnColour;
        public int Step12ActionOnColour
        {
            get
            {
                return _step12ActionOnColour;
            }
            set
            {
                if (_step12ActionOnColour == value)
                    return;

                _step12ActionOnColour = value;
                OnPropertyChanged(nameof(Step12ActionOnColour));
            }
        }
        #endregion

        #region Step12ActionOnOption

        /// <summary>
        /// Option of the On action.
        /// </summary>
        private SmartLightOptionSet _step12ActionOnOption;
        public SmartLightOptionSet Step12ActionOnOption
        {
            get
            {
                return _step12ActionOnOption;
            }
            set
            {
                if (_step12ActionOnOption == value)
                    return;

                _step12ActionOnOption = value;
                OnPropertyChanged(nameof(Step12ActionOnOption));
            }
        }
        #endregion

        #region Step12ActionOnEnableAutomation

        /// <summary>
        /// Automation-enable of the On action.
        /// </summary>
        private SmartLightEnableAutomationSet _step12ActionOnEnable;
        public SmartLightEnableAutomationSet Step12ActionOnEnable
        {
            get
            {
                return _step12ActionOnEnable;
            }
            set
            {
                if (_step12ActionOnEnable == value)
                    return;

                _step12ActionOnEnable = value;
                OnPropertyChanged(nameof(Step12ActionOnEnable));
            }
        }
        #endregion

        #region Step12ActionOffLevel

        /// <summary>
        /// The Off action mirrors the On action. This is its level.
        /// </summary>
        private int _step12ActionOffLevel;
        public int Step12ActionOffLevel
        {
            get
            {
                return _step12ActionOffLevel;
            }
            set
            {
                if (_step12ActionOffLevel == value)
                    return;

                _step12ActionOffLevel = value;
                OnPropertyChanged(nameof(Step12ActionOffLevel));
            }
        }
        #endregion

        #region Step12ActionOffColour

        /// <summary>
        /// Colour of the Off action.
        /// </summary>
        private int _step12ActionOffColour;
        public int Step12ActionOffColour
        {
            get
            {
                return _step12ActionOffColour;
            }
            set
            {
                if (_step12ActionOffColour == value)
                    return;

                _step12ActionOffColour = value;
                OnPropertyChanged(nameof(Step12ActionOffColour));
            }
        }
        #endregion

        #region Step12ActionOffOption

        /// <summary>
        /// Option of the Off action.
        /// </summary>
        private SmartLightOptionSet _step12ActionOffOption;
        public SmartLightOptionSet Step12ActionOffOption
        {
            get
            {
                return _step12ActionOffOption;
            }
            set
            {
                if (_step12ActionOffOption == value)
                    return;

                _step12ActionOffOption = value;
                OnPropertyChanged(nameof(Step12ActionOffOption));
            }
        }
        #endregion

        #region Step12ActionOffEnableAutomation

        /// <summary>
        /// Automation-enable of the Off action.
        /// </summary>
        private SmartLightEnableAutomationSet _step12ActionOffEnable;
        public SmartLightEnableAutomationSet Step12ActionOffEnable
        {
            get
            {
                return _step12ActionOffEnable;
            }
            set
            {
                if (_step12ActionOffEnable == value)
                    return;

                _step12ActionOffEnable = value;
                OnPropertyChanged(nameof(Step12ActionOffEnable));
            }
        }
        #endregion

        #region Step12Involved

        /// <summary>
        /// Involvement flag for the room presence page. The routers do not name Step12RoomPresence,
        /// so only direct assignment to the property changes it.
        /// </summary>
        private bool _step12Involved;
        public bool Step12IsInvolved
        {
            get
            {
                return _step12Involved;
            }
            set
            {
                if (_step12Involved == value)
                    return;

                _step12Involved = value;
                OnPropertyChanged(nameof(Step12IsInvolved));
            }
        }

        #endregion

        #endregion

        #region Step07

        #region dictionary
        /// <summary>
        /// Backing field for the dimming-curve labels, filled with sixteen entries by the
        /// constructor.
        /// </summary>
        private Dictionary<DimmingCurve, string> _step07DicDimmerCurveType;
        public Dictionary<DimmingCurve, string> Step07DicDimmerCurveType
        {
            get
            {
                return _step07DicDimmerCurveType;
            }
            set
            {
                // Replacing the dictionary notifies bindings. Adding entries to the existing one
                // does not, because Dictionary raises no change events.
                if (object.Equals(_step07DicDimmerCurveType, value))
                {
                    return;
                }

                _step07DicDimmerCurveType = value;
                OnPropertyChanged(nameof(Step07DicDimmerCurveType));
            }
        }

        /// <summary>
        /// Backing field for the three angle-type labels.
        /// </summary>
        private Dictionary<AngleType, string> _step07DicAngleType;
        public Dictionary<AngleType, string> Step07DicAngleType
        {
            get
            {
                return _step07DicAngleType;
            }
            set
            {
                if (object.Equals(_step07DicAngleType, value))
                {
                    return;
                }

                _step07DicAngleType = value;
                OnPropertyChanged(nameof(Step07DicAngleType));
            }
        }
        #endregion

        #region start from percentage

        /// <summary>
        /// Start-from-percentage switch. Its default is false until loaded.
        /// </summary>
        private bool _Step07StartFromPercentageCurrentValue;
        public bool Step07StartFromPercentageCurrentValue
        {
            get
            {
                return _Step07StartFromPercentageCurrentValue;
            }
            set
            {
                if (_Step07StartFromPercentageCurrentValue == value)
                    return;

                _Step07StartFromPercentageCurrentValue = value;
                OnPropertyChanged(nameof(Step07StartFromPercentageCurrentValue));
            }
        }
        #endregion

        #region UpRegulationTime

        /// <summary>
        /// Minimum, maximum and current value of the up-regulation time, none checked against the
        /// others.
        /// </summary>
        private int _Step07UpRegulationTimeMinValue;
        public int Step07UpRegulationTimeMinValue
        {
            get
            {
                return _Step07UpRegulationTimeMinValue;
            }
            set
            {
                if (_Step07UpRegulationTimeMinValue == value)
                    return;

                _Step07UpRegulationTimeMinValue = value;
                OnPropertyChanged(nameof(Step07UpRegulationTimeMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the up-regulation time.
        /// </summary>
        private int _Step07UpRegulationTimeMaxValue;
        public int Step07UpRegulationTimeMaxValue
        {
            get
            {
                return _Step07UpRegulationTimeMaxValue;
            }
            set
            {
                if (_Step07UpRegulationTimeMaxValue == value)
                    return;

                _Step07UpRegulationTimeMaxValue = value;
                OnPropertyChanged(nameof(Step07UpRegulationTimeMaxValue));
            }
        }

        /// <summary>
        /// Chosen up-regulation time.
        /// </summary>
        private int _Step07UpRegulationTimeCurrentValue;
        public int Step07UpRegulationTimeCurrentValue
        {
            get
            {
                return _Step07UpRegulationTimeCurrentValue;
            }
            set
            {
                if (_Step07UpRegulationTimeCurrentValue == value)
                    return;

                _Step07UpRegulationTimeCurrentValue = value;
                OnPropertyChanged(nameof(Step07UpRegulationTimeCurrentValue));
            }
        }
        #endregion

        #region DownRegulationTime

        /// <summary>
        /// Down-regulation time range and value, kept separate from the up-regulation time.
        /// </summary>
        private int _Step07DownRegulationTimeMinValue;
        public int Step07DownRegulationTimeMinValue
        {
            get
            {
                return _Step07DownRegulationTimeMinValue;
            }
            set
            {
                if (_Step07DownRegulationTimeMinValue == value)
                    return;

                _Step07DownRegulationTimeMinValue = value;
                OnPropertyChanged(nameof(Step07DownRegulationTimeMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the down-regulation time.
        /// </summary>
        private int _Step07DownRegulationTimeMaxValue;
        public int Step07DownRegulationTimeMaxValue
        {
            get
            {
                return _Step07DownRegulationTimeMaxValue;
            }
            set
            {
                if (_Step07DownRegulationTimeMaxValue == value)
                    return;

                _Step07DownRegulationTimeMaxValue = value;
                OnPropertyChanged(nameof(Step07DownRegulationTimeMaxValue));
            }
        }

        /// <summary>
        /// Chosen down-regulation time.
        /// </summary>
        private int _Step07DownRegulationTimeCurrentValue;
        public int Step07DownRegulationTimeCurrentValue
        {
            get
            {
                return _Step07DownRegulationTimeCurrentValue;
            }
            set
            {
                if (_Step07DownRegulationTimeCurrentValue == value)
                    return;

                _Step07DownRegulationTimeCurrentValue = value;
                OnPropertyChanged(nameof(Step07DownRegulationTimeCurrentValue));
            }
        }
        #endregion

        #region LuxDiffForceUpdate

        /// <summary>
        /// The lux difference that forces an update, as minimum, maximum and current value.
        /// </summary>
        private int _Step07LuxDiffForceUpdateMinValue;
        public int Step07LuxDiffForceUpdateMinValue
        {
            get
            {
                return _Step07LuxDiffForceUpdateMinValue;
            }
            set
            {
                if (_Step07LuxDiffForceUpdateMinValue == value)
                    return;

                _Step07LuxDiffForceUpdateMinValue = value;
                OnPropertyChanged(nameof(Step07LuxDiffForceUpdateMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the lux difference.
        /// </summary>
        private int _Step07LuxDiffForceUpdateMaxValue;
        public int Step07LuxDiffForceUpdateMaxValue
        {
            get
            {
                return _Step07LuxDiffForceUpdateMaxValue;
            }
            set
            {
                if (_Step07LuxDiffForceUpdateMaxValue == value)
                    return;

                _Step07LuxDiffForceUpdateMaxValue = value;
                OnPropertyChanged(nameof(Step07LuxDiffForceUpdateMaxValue));
            }
        }

        /// <summary>
        /// Chosen lux difference.
        /// </summary>
        private int _Step07LuxDiffForceUpdateCurrentValue;
        public int Step07LuxDiffForceUpdateCurrentValue
        {
            get
            {
                return _Step07LuxDiffForceUpdateCurrentValue;
            }
            set
            {
                if (_Step07LuxDiffForceUpdateCurrentValue == value)
                    return;

                _Step07LuxDiffForceUpdateCurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxDiffForceUpdateCurrentValue));
            }
        }
        #endregion

        #region ManualModeTimeout

        /// <summary>
        /// Manual mode timeout range and value. The Step10 manual colour mode timeout is a separate
        /// set of properties.
        /// </summary>
        private int _Step07ManualModeTimeoutMinValue;
        public int Step07ManualModeTimeoutMinValue
        {
            get
            {
                return _Step07ManualModeTimeoutMinValue;
            }
            set
            {
                if (_Step07ManualModeTimeoutMinValue == value)
                    return;

                _Step07ManualModeTimeoutMinValue = value;
                OnPropertyChanged(nameof(Step07ManualModeTimeoutMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the manual mode timeout.
        /// </summary>
        private int _Step07ManualModeTimeoutMaxValue;
        public int Step07ManualModeTimeoutMaxValue
        {
            get
            {
                return _Step07ManualModeTimeoutMaxValue;
            }
            set
            {
                if (_Step07ManualModeTimeoutMaxValue == value)
                    return;

                _Step07ManualModeTimeoutMaxValue = value;
                OnPropertyChanged(nameof(Step07ManualModeTimeoutMaxValue));
            }
        }

        /// <summary>
        /// Chosen manual mode timeout.
        /// </summary>
        private int _Step07ManualModeTimeoutCurrentValue;
        public int Step07ManualModeTimeoutCurrentValue
        {
            get
            {
                return _Step07ManualModeTimeoutCurrentValue;
            }
            set
            {
                if (_Step07ManualModeTimeoutCurrentValue == value)
                    return;

                _Step07ManualModeTimeoutCurrentValue = value;
                OnPropertyChanged(nameof(Step07ManualModeTimeoutCurrentValue));
            }
        }
        #endregion

        #region DisableManualWhenOff 

        /// <summary>
        /// Switch for disabling manual mode when off. It is stored alone, with no dependent
        /// properties.
        /// </summary>
        private bool _Step07DisableManualWhenOffCurrentValue;
        public bool Step07DisableManualWhenOffCurrentValue
        {
            get
            {
                return _Step07DisableManualWhenOffCurrentValue;
            }
            set
            {
                if (_Step07DisableManualWhenOffCurrentValue == value)
                    return;

                _Step07DisableManualWhenOffCurrentValue = value;
                OnPropertyChanged(nameof(Step07DisableManualWhenOffCurrentValue));
            }
        }
        #endregion

        #region VirtualOffLevelThreshold 

        /// <summary>
        /// Virtual-off level threshold as minimum, maximum and current value.
        /// </summary>
        private int _Step07VirtualOffLevelThresholdMinValue;
        public int Step07VirtualOffLevelThresholdMinValue
        {
            get
            {
                return _Step07VirtualOffLevelThresholdMinValue;
            }
            set
            {
                if (_Step07VirtualOffLevelThresholdMinValue == value)
                    return;

                _Step07VirtualOffLevelThresholdMinValue = value;
                OnPropertyChanged(nameof(Step07VirtualOffLevelThresholdMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the virtual-off threshold.
        /// </summary>
        private int _Step07VirtualOffLevelThresholdMaxValue;
        public int Step07VirtualOffLevelThresholdMaxValue
        {
            get
            {
                return _Step07VirtualOffLevelThresholdMaxValue;
            }
            set
            {
                if (_Step07VirtualOffLevelThresholdMaxValue == value)
                    return;

                _Step07VirtualOffLevelThresholdMaxValue = value;
                OnPropertyChanged(nameof(Step07VirtualOffLevelThresholdMaxValue));
            }
        }

        /// <summary>
        /// Chosen virtual-off threshold.
        /// </summary>
        private int _Step07VirtualOffLevelThresholdCurrentValue;
        public int Step07VirtualOffLevelThresholdCurrentValue
        {
            get
            {
                return _Step07VirtualOffLevelThresholdCurrentValue;
            }
            set
            {
                if (_Step07VirtualOffLevelThresholdCurrentValue == value)
                    return;

                _Step07VirtualOffLevelThresholdCurrentValue = value;
                OnPropertyChanged(nameof(Step07VirtualOffLevelThresholdCurrentValue));
            }
        }
        #endregion

        #region Hysteresys

        /// <summary>
        /// Hysteresys range and value. The spelling matches the property names that bindings use.
        /// </summary>
        private int _Step07HysteresysMinValue;
        public int Step07HysteresysMinValue
        {
            get
            {
                return _Step07HysteresysMinValue;
            }
            set
            {
                if (_Step07HysteresysMinValue == value)
                    return;

                _Step07HysteresysMinValue = value;
                OnPropertyChanged(nameof(Step07HysteresysMinValue));
            }
        }

        /// <summary>
        /// Upper hysteresys bound.
        /// </summary>
        private int _Step07HysteresysMaxValue;
        public int Step07HysteresysMaxValue
        {
            get
            {
                return _Step07HysteresysMaxValue;
            }
            set
            {
                if (_Step07HysteresysMaxValue == value)
                    return;

                _Step07HysteresysMaxValue = value;
                OnPropertyChanged(nameof(Step07HysteresysMaxValue));
            }
        }

        /// <summary>
        /// Chosen hysteresys.
        /// </summary>
        private int _Step07HysteresysCurrentValue;
        public int Step07HysteresysCurrentValue
        {
            get
            {
                return _Step07HysteresysCurrentValue;
            }
            set
            {
                if (_Step07HysteresysCurrentValue == value)
                    return;

                _Step07HysteresysCurrentValue = value;
                OnPropertyChanged(nameof(Step07HysteresysCurrentValue));
            }
        }
        #endregion

        #region DelayOn 

        /// <summary>
        /// Delay-on range and value. This is separate from the Step13 day and night delays.
        /// </summary>
        private int _Step07DelayOnMinValue;
        public int Step07DelayOnMinValue
        {
            get
            {
                return _Step07DelayOnMinValue;
            }
            set
            {
                if (_Step07DelayOnMinValue == value)
                    return;

                _Step07DelayOnMinValue = value;
                OnPropertyChanged(nameof(Step07DelayOnMinValue));
            }
        }

        /// <summary>
        /// Upper delay-on bound.
        /// </summary>
        private int _Step07DelayOnMaxValue;
        public int Step07DelayOnMaxValue
        {
            get
            {
                return _Step07DelayOnMaxValue;
            }
            set
            {
                if (_Step07DelayOnMaxValue == value)
                    return;

                _Step07DelayOnMaxValue = value;
                OnPropertyChanged(nameof(Step07DelayOnMaxValue));
            }
        }

        /// <summary>
        /// Chosen delay-on.
        /// </summary>
        private int _Step07DelayOnCurrentValue;
        public int Step07DelayOnCurrentValue
        {
            get
            {
                return _Step07DelayOnCurrentValue;
            }
            set
            {
                if (_Step07DelayOnCurrentValue == value)
                    return;

                _Step07DelayOnCurrentValue = value;
                OnPropertyChanged(nameof(Step07DelayOnCurrentValue));
            }
        }
        #endregion

        #region FailState

        /// <summary>
        /// Fail-state range and value, held as ints. The three DimFailState switches further down
        /// are independent of it.
        /// </summary>
        private int _Step07FailStateMinValue;
        public int Step07FailStateMinValue
        {
            get
            {
                return _Step07FailStateMinValue;
            }
            set
            {
                if (_Step07FailStateMinValue == value)
                    return;

                _Step07FailStateMinValue = value;
                OnPropertyChanged(nameof(Step07FailStateMinValue));
            }
        }

        /// <summary>
        /// Upper fail-state bound.
        /// </summary>
        private int _Step07FailStateMaxValue;
        public int Step07FailStateMaxValue
        {
            get
            {
                return _Step07FailStateMaxValue;
            }
            set
            {
                if (_Step07FailStateMaxValue == value)
                    return;

                _Step07FailStateMaxValue = value;
                OnPropertyChanged(nameof(Step07FailStateMaxValue));
            }
        }

        /// <summary>
        /// Chosen fail-state value.
        /// </summary>
        private int _Step07FailStateCurrentValue;
        public int Step07FailStateCurrentValue
        {
            get
            {
                return _Step07FailStateCurrentValue;
            }
            set
            {
                if (_Step07FailStateCurrentValue == value)
                    return;

                _Step07FailStateCurrentValue = value;
                OnPropertyChanged(nameof(Step07FailStateCurrentValue));
            }
        }
        #endregion

        #region LuxCal

        /// <summary>
        /// Lux calibration uses four reference points, four measure points and four level points,
        /// each with minimum, maximum and current value, thirty-six properties in all. Nothing here
        /// links a reference to its measure or orders the points.
        /// </summary>
        private int _Step07LuxCalReference1MinValue;
        public int Step07LuxCalReference1MinValue
        {
            get
            {
                return _Step07LuxCalReference1MinValue;
            }
            set
            {
                if (_Step07LuxCalReference1MinValue == value)
                    return;

                _Step07LuxCalReference1MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference1MinValue));
            }
        }

        /// <summary>
        /// Upper bound of reference 1.
        /// </summary>
        private int _Step07LuxCalReference1MaxValue;
        public int Step07LuxCalReference1MaxValue
        {
            get
            {
                return _Step07LuxCalReference1MaxValue;
            }
            set
            {
                if (_Step07LuxCalReference1MaxValue == value)
                    return;

                _Step07LuxCalReference1MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference1MaxValue));
            }
        }

        /// <summary>
        /// Current reference 1.
        /// </summary>
        private int _Step07LuxCalReference1CurrentValue;
        public int Step07LuxCalReference1CurrentValue
        {
            get
            {
                return _Step07LuxCalReference1CurrentValue;
            }
            set
            {
                if (_Step07LuxCalReference1CurrentValue == value)
                    return;

                _Step07LuxCalReference1CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference1CurrentValue));
            }
        }


        /// <summary>
        /// Reference 2 range and value.
        /// </summary>
        private int _Step07LuxCalReference2MinValue;
        public int Step07LuxCalReference2MinValue
        {
            get
            {
                return _Step07LuxCalReference2MinValue;
            }
            set
            {
                if (_Step07LuxCalReference2MinValue == value)
                    return;

                _Step07LuxCalReference2MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference2MinValue));
            }
        }

        /// <summary>
        /// Upper bound of reference 2.
        /// </summary>
        private int _Step07LuxCalReference2MaxValue;
        public int Step07LuxCalReference2MaxValue
        {
            get
            {
                return _Step07LuxCalReference2MaxValue;
            }
            set
            {
                if (_Step07LuxCalReference2MaxValue == value)
                    return;

                _Step07LuxCalReference2MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference2MaxValue));
            }
        }

        /// <summary>
        /// Current reference 2.
        /// </summary>
        private int _Step07LuxCalReference2CurrentValue;
        public int Step07LuxCalReference2CurrentValue
        {
            get
            {
                return _Step07LuxCalReference2CurrentValue;
            }
            set
            {
                if (_Step07LuxCalReference2CurrentValue == value)
                    return;

                _Step07LuxCalReference2CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference2CurrentValue));
            }
        }


        /// <summary>
        /// Reference 3 range and value.
        /// </summary>
        private int _Step07LuxCalReference3MinValue;
        public int Step07LuxCalReference3MinValue
        {
            get
            {
                return _Step07LuxCalReference3MinValue;
            }
            set
            {
                if (_Step07LuxCalReference3MinValue == value)
                    return;

                _Step07LuxCalReference3MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference3MinValue));
            }
        }

        /// <summary>
        /// Upper bound of reference 3.
        /// </summary>
        private int _Step07LuxCalReference3MaxValue;
        public int Step07LuxCalReference3MaxValue
        {
            get
            {
                return _Step07LuxCalReference3MaxValue;
            }
            set
            {
                if (_Step07LuxCalReference3MaxValue == value)
                    return;

                _Step07LuxCalReference3MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference3MaxValue));
            }
        }

        /// <summary>
        /// Current reference 3.
        /// </summary>
        private int _Step07LuxCalReference3CurrentValue;
        public int Step07LuxCalReference3CurrentValue
        {
            get
            {
                return _Step07LuxCalReference3CurrentValue;
            }
            set
            {
                if (_Step07LuxCalReference3CurrentValue == value)
                    return;

                _Step07LuxCalReference3CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference3CurrentValue));
            }
        }


        /// <summary>
        /// Reference 4 range and value.
        /// </summary>
        private int _Step07LuxCalReference4MinValue;
        public int Step07LuxCalReference4MinValue
        {
            get
            {
                return _Step07LuxCalReference4MinValue;
            }
            set
            {
                if (_Step07LuxCalReference4MinValue == value)
                    return;

                _Step07LuxCalReference4MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference4MinValue));
            }
        }

        /// <summary>
        /// Upper bound of reference 4.
        /// </summary>
        private int _Step07LuxCalReference4MaxValue;
        public int Step07LuxCalReference4MaxValue
        {
            get
            {
                return _Step07LuxCalReference4MaxValue;
            }
            set
            {
                if (_Step07LuxCalReference4MaxValue == value)
                    return;

                _Step07LuxCalReference4MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference4MaxValue));
            }
        }

        /// <summary>
        /// Current reference 4.
        /// </summary>
        private int _Step07LuxCalReference4CurrentValue;
        public int Step07LuxCalReference4CurrentValue
        {
            get
            {
                return _Step07LuxCalReference4CurrentValue;
            }
            set
            {
                if (_Step07LuxCalReference4CurrentValue == value)
                    return;

                _Step07LuxCalReference4CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalReference4CurrentValue));
            }
        }


        /// <summary>
        /// Measure 1 range and value.
        /// </summary>
        private int _Step07LuxCalMeasure1MinValue;
        public int Step07LuxCalMeasure1MinValue
        {
            get
            {
                return _Step07LuxCalMeasure1MinValue;
            }
            set
            {
                if (_Step07LuxCalMeasure1MinValue == value)
                    return;

                _Step07LuxCalMeasure1MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure1MinValue));
            }
        }

        /// <summary>
        /// Upper bound of measure 1.
        /// </summary>
        private int _Step07LuxCalMeasure1MaxValue;
        public int Step07LuxCalMeasure1MaxValue
        {
            get
            {
                return _Step07LuxCalMeasure1MaxValue;
            }
            set
            {
                if (_Step07LuxCalMeasure1MaxValue == value)
                    return;

                _Step07LuxCalMeasure1MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure1MaxValue));
            }
        }

        /// <summary>
        /// Current measure 1.
        /// </summary>
        private int _Step07LuxCalMeasure1CurrentValue;
        public int Step07LuxCalMeasure1CurrentValue
        {
            get
            {
                return _Step07LuxCalMeasure1CurrentValue;
            }
            set
            {
                if (_Step07LuxCalMeasure1CurrentValue == value)
                    return;

                _Step07LuxCalMeasure1CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure1CurrentValue));
            }
        }


        /// <summary>
        /// Measure 2 range and value.
        /// </summary>
        private int _Step07LuxCalMeasure2MinValue;
        public int Step07LuxCalMeasure2MinValue
        {
            get
            {
                return _Step07LuxCalMeasure2MinValue;
            }
            set
            {
                if (_Step07LuxCalMeasure2MinValue == value)
                    return;

                _Step07LuxCalMeasure2MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure2MinValue));
            }
        }

        /// <summary>
        /// Upper bound of measure 2.
        /// </summary>
        private int _Step07LuxCalMeasure2MaxValue;
        public int Step07LuxCalMeasure2MaxValue
        {
            get
            {
                return _Step07LuxCalMeasure2MaxValue;
            }
            set
            {
                if (_Step07LuxCalMeasure2MaxValue == value)
                    return;

                _Step07LuxCalMeasure2MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure2MaxValue));
            }
        }

        /// <summary>
        /// Current measure 2.
        /// </summary>
        private int _Step07LuxCalMeasure2CurrentValue;
        public int Step07LuxCalMeasure2CurrentValue
        {
            get
            {
                return _Step07LuxCalMeasure2CurrentValue;
            }
            set
            {
                if (_Step07LuxCalMeasure2CurrentValue == value)
                    return;

                _Step07LuxCalMeasure2CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure2CurrentValue));
            }
        }


        /// <summary>
        /// Measure 3 range and value.
        /// </summary>
        private int _Step07LuxCalMeasure3MinValue;
        public int Step07LuxCalMeasure3MinValue
        {
            get
            {
                return _Step07LuxCalMeasure3MinValue;
            }
            set
            {
                if (_Step07LuxCalMeasure3MinValue == value)
                    return;

                _Step07LuxCalMeasure3MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure3MinValue));
            }
        }

        /// <summary>
        /// Upper bound of measure 3.
        /// </summary>
        private int _Step07LuxCalMeasure3MaxValue;
        public int Step07LuxCalMeasure3MaxValue
        {
            get
            {
                return _Step07LuxCalMeasure3MaxValue;
            }
            set
            {
                if (_Step07LuxCalMeasure3MaxValue == value)
                    return;

                _Step07LuxCalMeasure3MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure3MaxValue));
            }
        }

        /// <summary>
        /// Current measure 3.
        /// </summary>
        private int _Step07LuxCalMeasure3CurrentValue;
        public int Step07LuxCalMeasure3CurrentValue
        {
            get
            {
                return _Step07LuxCalMeasure3CurrentValue;
            }
            set
            {
                if (_Step07LuxCalMeasure3CurrentValue == value)
                    return;

                _Step07LuxCalMeasure3CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure3CurrentValue));
            }
        }


        /// <summary>
        /// Measure 4 range and value.
        /// </summary>
        private int _Step07LuxCalMeasure4MinValue;
        public int Step07LuxCalMeasure4MinValue
        {
            get
            {
                return _Step07LuxCalMeasure4MinValue;
            }
            set
            {
                if (_Step07LuxCalMeasure4MinValue == value)
                    return;

                _Step07LuxCalMeasure4MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure4MinValue));
            }
        }

        /// <summary>
        /// Upper bound of measure 4.
        /// </summary>
        private int _Step07LuxCalMeasure4MaxValue;
        public int Step07LuxCalMeasure4MaxValue
        {
            get
            {
                return _Step07LuxCalMeasure4MaxValue;
            }
            set
            {
                if (_Step07LuxCalMeasure4MaxValue == value)
                    return;

                _Step07LuxCalMeasure4MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure4MaxValue));
            }
        }

        /// <summary>
        /// Current measure 4.
        /// </summary>
        private int _Step07LuxCalMeasure4CurrentValue;
        public int Step07LuxCalMeasure4CurrentValue
        {
            get
            {
                return _Step07LuxCalMeasure4CurrentValue;
            }
            set
            {
                if (_Step07LuxCalMeasure4CurrentValue == value)
                    return;

                _Step07LuxCalMeasure4CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalMeasure4CurrentValue));
            }
        }


        /// <summary>
        /// Level 1 range and value.
        /// </summary>
        private int _Step07LuxCalLevel1MinValue;
        public int Step07LuxCalLevel1MinValue
        {
            get
            {
                return _Step07LuxCalLevel1MinValue;
            }
            set
            {
                if (_Step07LuxCalLevel1MinValue == value)
                    return;

                _Step07LuxCalLevel1MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel1MinValue));
            }
        }

        /// <summary>
        /// Upper bound of level 1.
        /// </summary>
        private int _Step07LuxCalLevel1MaxValue;
        public int Step07LuxCalLevel1MaxValue
        {
            get
            {
                return _Step07LuxCalLevel1MaxValue;
            }
            set
            {
                if (_Step07LuxCalLevel1MaxValue == value)
                    return;

                _Step07LuxCalLevel1MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel1MaxValue));
            }
        }

        /// <summary>
        /// Current level 1.
        /// </summary>
        private int _Step07LuxCalLevel1CurrentValue;
        public int Step07LuxCalLevel1CurrentValue
        {
            get
            {
                return _Step07LuxCalLevel1CurrentValue;
            }
            set
            {
                if (_Step07LuxCalLevel1CurrentValue == value)
                    return;

                _Step07LuxCalLevel1CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel1CurrentValue));
            }
        }


        /// <summary>
        /// Level 2 range and value.
        /// </summary>
        private int _Step07LuxCalLevel2MinValue;
        public int Step07LuxCalLevel2MinValue
        {
            get
            {
                return _Step07LuxCalLevel2MinValue;
            }
            set
            {
                if (_Step07LuxCalLevel2MinValue == value)
                    return;

                _Step07LuxCalLevel2MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel2MinValue));
            }
        }

        /// <summary>
        /// Upper bound of level 2.
        /// </summary>
        private int _Step07LuxCalLevel2MaxValue;
        public int Step07LuxCalLevel2MaxValue
        {
            get
            {
                return _Step07LuxCalLevel2MaxValue;
            }
            set
            {
                if (_Step07LuxCalLevel2MaxValue == value)
                    return;

                _Step07LuxCalLevel2MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel2MaxValue));
            }
        }

        /// <summary>
        /// Current level 2.
        /// </summary>
        private int _Step07LuxCalLevel2CurrentValue;
        public int Step07LuxCalLevel2CurrentValue
        {
            get
            {
                return _Step07LuxCalLevel2CurrentValue;
            }
            set
            {
                if (_Step07LuxCalLevel2CurrentValue == value)
                    return;

                _Step07LuxCalLevel2CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel2CurrentValue));
            }
        }


        /// <summary>
        /// Level 3 range and value.
        /// </summary>
        private int _Step07LuxCalLevel3MinValue;
        public int Step07LuxCalLevel3MinValue
        {
            get
            {
                return _Step07LuxCalLevel3MinValue;
            }
            set
            {
                if (_Step07LuxCalLevel3MinValue == value)
                    return;

                _Step07LuxCalLevel3MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel3MinValue));
            }
        }

        /// <summary>
        /// Upper bound of level 3.
        /// </summary>
        private int _Step07LuxCalLevel3MaxValue;
        public int Step07LuxCalLevel3MaxValue
        {
            get
            {
                return _Step07LuxCalLevel3MaxValue;
            }
            set
            {
                if (_Step07LuxCalLevel3MaxValue == value)
                    return;

                _Step07LuxCalLevel3MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel3MaxValue));
            }
        }

        /// <summary>
        /// Current level 3.
        /// </summary>
        private int _Step07LuxCalLevel3CurrentValue;
        public int Step07LuxCalLevel3CurrentValue
        {
            get
            {
                return _Step07LuxCalLevel3CurrentValue;
            }
            set
            {
                if (_Step07LuxCalLevel3CurrentValue == value)
                    return;

                _Step07LuxCalLevel3CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel3CurrentValue));
            }
        }


        /// <summary>
        /// Level 4 range and value.
        /// </summary>
        private int _Step07LuxCalLevel4MinValue;
        public int Step07LuxCalLevel4MinValue
        {
            get
            {
                return _Step07LuxCalLevel4MinValue;
            }
            set
            {
                if (_Step07LuxCalLevel4MinValue == value)
                    return;

                _Step07LuxCalLevel4MinValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel4MinValue));
            }
        }

        /// <summary>
        /// Upper bound of level 4.
        /// </summary>
        private int _Step07LuxCalLevel4MaxValue;
        public int Step07LuxCalLevel4MaxValue
        {
            get
            {
                return _Step07LuxCalLevel4MaxValue;
            }
            set
            {
                if (_Step07LuxCalLevel4MaxValue == value)
                    return;

                _Step07LuxCalLevel4MaxValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel4MaxValue));
            }
        }

        /// <summary>
        /// Current level 4, the last lux calibration point.
        /// </summary>
        private int _Step07LuxCalLevel4CurrentValue;
        public int Step07LuxCalLevel4CurrentValue
        {
            get
            {
                return _Step07LuxCalLevel4CurrentValue;
            }
            set
            {
                if (_Step07LuxCalLevel4CurrentValue == value)
                    return;

                _Step07LuxCalLevel4CurrentValue = value;
                OnPropertyChanged(nameof(Step07LuxCalLevel4CurrentValue));
            }
        }

        #endregion

        #region DayLightK

        /// <summary>
        /// The only double-valued group in the class. Its setters use ==, and since NaN never
        /// equals itself, assigning NaN always notifies, even when the value is already NaN.
        /// </summary>
        private double _step07DayLightKMinValue;
        public double Step07DayLightKMinValue
        {
            get
            {
                return _step07DayLightKMinValue;
            }
            set
            {
                if (_step07DayLightKMinValue == value)
                    return;

                _step07DayLightKMinValue = value;
                OnPropertyChanged(nameof(Step07DayLightKMinValue));
            }
        }

        /// <summary>
        /// Upper DayLightK bound, compared exactly as a double.
        /// </summary>
        private double _step07DayLightKMaxValue;
        public double Step07DayLightKMaxValue
        {
            get
            {
                return _step07DayLightKMaxValue;
            }
            set
            {
                if (_step07DayLightKMaxValue == value)
                    return;

                _step07DayLightKMaxValue = value;
                OnPropertyChanged(nameof(Step07DayLightKMaxValue));
            }
        }

        /// <summary>
        /// Chosen DayLightK value. Tiny rounding differences count as changes because the
        /// comparison is exact.
        /// </summary>
        private double _step07DayLightKCurrentValue;
        public double Step07DayLightKCurrentValue
        {
            get
            {
                return _step07DayLightKCurrentValue;
            }
            set
            {
                if (_step07DayLightKCurrentValue == value)
                    return;

                _step07DayLightKCurrentValue = value;
                OnPropertyChanged(nameof(Step07DayLightKCurrentValue));
            }
        }
        #endregion

        #region ZoneCalHigh

        /// <summary>
        /// Zone calibration high as minimum, maximum and current value.
        /// </summary>
        private int _step07ZoneCalHighMinValue;
        public int Step07ZoneCalHighMinValue
        {
            get
            {
                return _step07ZoneCalHighMinValue;
            }
            set
            {
                if (_step07ZoneCalHighMinValue == value)
                    return;

                _step07ZoneCalHighMinValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalHighMinValue));
            }
        }

        /// <summary>
        /// Upper bound of zone calibration high.
        /// </summary>
        private int _step07ZoneCalHighMaxValue;
        public int Step07ZoneCalHighMaxValue
        {
            get
            {
                return _step07ZoneCalHighMaxValue;
            }
            set
            {
                if (_step07ZoneCalHighMaxValue == value)
                    return;

                _step07ZoneCalHighMaxValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalHighMaxValue));
            }
        }

        /// <summary>
        /// Chosen zone calibration high.
        /// </summary>
        private int _step07ZoneCalHighCurrentValue;
        public int Step07ZoneCalHighCurrentValue
        {
            get
            {
                return _step07ZoneCalHighCurrentValue;
            }
            set
            {
                if (_step07ZoneCalHighCurrentValue == value)
                    return;

                _step07ZoneCalHighCurrentValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalHighCurrentValue));
            }
        }
        #endregion

        #region OutputZoneCalMasterLow?

        /// <summary>
        /// Master zone low calibration range and value.
        /// </summary>
        private int _step07ZoneCalMasterLowMinValue;
        public int Step07ZoneCalMasterLowMinValue
        {
            get
            {
                return _step07ZoneCalMasterLowMinValue;
            }
            set
            {
                if (_step07ZoneCalMasterLowMinValue == value)
                    return;

                _step07ZoneCalMasterLowMinValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalMasterLowMinValue));
            }
        }

        /// <summary>
        /// Upper bound of master low.
        /// </summary>
        private int _step07ZoneCalMasterLowMaxValue;
        public int Step07ZoneCalMasterLowMaxValue
        {
            get
            {
                return _step07ZoneCalMasterLowMaxValue;
            }
            set
            {
                if (_step07ZoneCalMasterLowMaxValue == value)
                    return;

                _step07ZoneCalMasterLowMaxValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalMasterLowMaxValue));
            }
        }

        /// <summary>
        /// Chosen master low.
        /// </summary>
        private int _step07ZoneCalMasterLowCurrentValue;
        public int Step07ZoneCalMasterLowCurrentValue
        {
            get
            {
                return _step07ZoneCalMasterLowCurrentValue;
            }
            set
            {
                if (_step07ZoneCalMasterLowCurrentValue == value)
                    return;

                _step07ZoneCalMasterLowCurrentValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalMasterLowCurrentValue));
            }
        }
        #endregion

        #region OutputZoneCalSlave1Low?

        /// <summary>
        /// Slave zone 1 low calibration. It is shown through Step07SettingsZone1CalVisibility,
        /// which this class only stores.
        /// </summary>
        private int _step07ZoneCalSlave1LowMinValue;
        public int Step07ZoneCalSlave1LowMinValue
        {
            get
            {
                return _step07ZoneCalSlave1LowMinValue;
            }
            set
            {
                if (_step07ZoneCalSlave1LowMinValue == value)
                    return;

                _step07ZoneCalSlave1LowMinValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalSlave1LowMinValue));
            }
        }

        /// <summary>
        /// Upper bound of slave 1 low.
        /// </summary>
        private int _step07ZoneCalSlave1LowMaxValue;
        public int Step07ZoneCalSlave1LowMaxValue
        {
            get
            {
                return _step07ZoneCalSlave1LowMaxValue;
            }
            set
            {
                if (_step07ZoneCalSlave1LowMaxValue == value)
                    return;

                _step07ZoneCalSlave1LowMaxValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalSlave1LowMaxValue));
            }
        }

        /// <summary>
        /// Chosen slave 1 low.
        /// </summary>
        private int _step07ZoneCalSlave1LowCurrentValue;
        public int Step07ZoneCalSlave1LowCurrentValue
        {
            get
            {
                return _step07ZoneCalSlave1LowCurrentValue;
            }
            set
            {
                if (_step07ZoneCalSlave1LowCurrentValue == value)
                    return;

                _step07ZoneCalSlave1LowCurrentValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalSlave1LowCurrentValue));
            }
        }
        #endregion

        #region OutputZoneCalSlave2Low?

        private int _step07ZoneCalSlave2LowMinValue;
        public int Step07ZoneCalSlave2LowMinValue
        {
            get
            {
                return _step07ZoneCalSlave2LowMinValue;
            }
            set
            {
                if (_step07ZoneCalSlave2LowMinValue == value)
                    return;

                _step07ZoneCalSlave2LowMinValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalSlave2LowMinValue));
            }
        }

        /// <summary>
        /// Upper bound of slave 2 low.
        /// </summary>
        private int _step07ZoneCalSlave2LowMaxValue;
        public int Step07ZoneCalSlave2LowMaxValue
        {
            get
            {
                return _step07ZoneCalSlave2LowMaxValue;
            }
            set
            {
                if (_step07ZoneCalSlave2LowMaxValue == value)
                    return;

                _step07ZoneCalSlave2LowMaxValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalSlave2LowMaxValue));
            }
        }

        /// <summary>
        /// Chosen slave 2 low.
        /// </summary>
        private int _step07ZoneCalSlave2LowCurrentValue;
        public int Step07ZoneCalSlave2LowCurrentValue
        {
            get
            {
                return _step07ZoneCalSlave2LowCurrentValue;
            }
            set
            {
                if (_step07ZoneCalSlave2LowCurrentValue == value)
                    return;

                _step07ZoneCalSlave2LowCurrentValue = value;
                OnPropertyChanged(nameof(Step07ZoneCalSlave2LowCurrentValue));
            }
        }
        #endregion

        #region LoadTypeRLC

        /// <summary>
        /// Seven load-type switches follow: RLC, LED1 to LED5 and Advanced. They are separate
        /// bools, so nothing here stops several from being true at once.
        /// </summary>
        private bool _step07LoadTypeRLCCurrentValue;
        public bool Step07LoadTypeRLCCurrentValue
        {
            get
            {
                return _step07LoadTypeRLCCurrentValue;
            }
            set
            {
                if (_step07LoadTypeRLCCurrentValue == value)
                    return;

                _step07LoadTypeRLCCurrentValue = value;
                OnPropertyChanged(nameof(Step07LoadTypeRLCCurrentValue));
            }
        }
        #endregion

        #region LoadTypeLED1

        /// <summary>
        /// LED1 load-type switch.
        /// </summary>
        private bool _step07LoadTypeLED1CurrentValue;
        public bool Step07LoadTypeLED1CurrentValue
        {
            get
            {
                return _step07LoadTypeLED1CurrentValue;
            }
            set
            {
                if (_step07LoadTypeLED1CurrentValue == value)
                    return;

                _step07LoadTypeLED1CurrentValue = value;
                OnPropertyChanged(nameof(Step07LoadTypeLED1CurrentValue));
            }
        }
        #endregion

        #region LoadTypeLED2

        /// <summary>
        /// LED2 load-type switch.
        /// </summary>
        private bool _step07LoadTypeLED2CurrentValue;
        public bool Step07LoadTypeLED2CurrentValue
        {
            get
            {
                return _step07LoadTypeLED2CurrentValue;
            }
            set
            {
                if (_step07LoadTypeLED2CurrentValue == value)
                    return;

                _step07LoadTypeLED2CurrentValue = value;
                OnPropertyChanged(nameof(Step07LoadTypeLED2CurrentValue));
            }
        }
        #endregion

        #region LoadTypeLED3

        /// <summary>
        /// LED3 load-type switch.
        /// </summary>
        private bool _step07LoadTypeLED3CurrentValue;
        public bool Step07LoadTypeLED3CurrentValue
        {
            get
            {
                return _step07LoadTypeLED3CurrentValue;
            }
            set
            {
                if (_step07LoadTypeLED3CurrentValue == value)
                    return;

                _step07LoadTypeLED3CurrentValue = value;
                OnPropertyChanged(nameof(Step07LoadTypeLED3CurrentValue));
            }
        }
        #endregion

        #region LoadTypeLED4

        /// <summary>
        /// LED4 load-type switch.
        /// </summary>
        private bool _step07LoadTypeLED4CurrentValue;
        public bool Step07LoadTypeLED4CurrentValue
        {
            get
            {
                return _step07LoadTypeLED4CurrentValue;
            }
            set
            {
                if (_step07LoadTypeLED4CurrentValue == value)
                    return;

                _step07LoadTypeLED4CurrentValue = value;
                OnPropertyChanged(nameof(Step07LoadTypeLED4CurrentValue));
            }
        }
        #endregion

        #region LoadTypeLED5

        /// <summary>
        /// LED5 load-type switch.
        /// </summary>
        private bool _step07LoadTypeLED5CurrentValue;
        public bool Step07LoadTypeLED5CurrentValue
        {
            get
            {
                return _step07LoadTypeLED5CurrentValue;
            }
            set
            {
                if (_step07LoadTypeLED5CurrentValue == value)
                    return;

                _step07LoadTypeLED5CurrentValue = value;
                OnPropertyChanged(nameof(Step07LoadTypeLED5CurrentValue));
            }
        }
        #endregion

        #region LoadTypeAdvanced

        /// <summary>
        /// Advanced load-type switch.
        /// </summary>
        private bool _step07LoadTypeAdvancedCurrentValue;
        public bool Step07LoadTypeAdvancedCurrentValue
        {
            get
            {
                return _step07LoadTypeAdvancedCurrentValue;
            }
            set
            {
                if (_step07LoadTypeAdvancedCurrentValue == value)
                    return;

                _step07LoadTypeAdvancedCurrentValue = value;
                OnPropertyChanged(nameof(Step07LoadTypeAdvancedCurrentValue));
            }
        }
        #endregion

        #region DimFailStateAlwaysOff

        /// <summary>
        /// Three fail-state switches: always off, always on and with memory. Like the load types,
        /// they are independent bools with no exclusivity enforced here.
        /// </summary>
        private bool _step07DimFailStateAlwaysOffCurrentValue;
        public bool Step07DimFailStateAlwaysOffCurrentValue
        {
            get
            {
                return _step07DimFailStateAlwaysOffCurrentValue;
            }
            set
            {
                if (_step07DimFailStateAlwaysOffCurrentValue == value)
                    return;

                _step07DimFailStateAlwaysOffCurrentValue = value;
                OnPropertyChanged(nameof(Step07DimFailStateAlwaysOffCurrentValue));
            }
        }
        #endregion

        #region DimFailStateAlwaysOn

        /// <summary>
        /// Always-on fail-state switch.
        /// </summary>
        private bool _step07DimFailStateAlwaysOnCurrentValue;
        public bool Step07DimFailStateAlwaysOnCurrentValue
        {
            get
            {
                return _step07DimFailStateAlwaysOnCurrentValue;
            }
            set
            {
                if (_step07DimFailStateAlwaysOnCurrentValue == value)
                    return;

                _step07DimFailStateAlwaysOnCurrentValue = value;
                OnPropertyChanged(nameof(Step07DimFailStateAlwaysOnCurrentValue));
            }
        }
        #endregion

        #region DimFailStateWithMemory

        /// <summary>
        /// With-memory fail-state switch.
        /// </summary>
        private bool _step07DimFailStateWithMemoryCurrentValue;
        public bool Step07DimFailStateWithMemoryCurrentValue
        {
            get
            {
                return _step07DimFailStateWithMemoryCurrentValue;
            }
            set
            {
                if (_step07DimFailStateWithMemoryCurrentValue == value)
                    return;

                _step07DimFailStateWithMemoryCurrentValue = value;
                OnPropertyChanged(nameof(Step07DimFailStateWithMemoryCurrentValue));
            }
        }
        #endregion

        #region RelativeMax

        /// <summary>
        /// Relative maximum as minimum, maximum and current value. Nothing keeps it above the
        /// relative minimum.
        /// </summary>
        private int _step07RelativeMaxMinValue;
        public int Step07RelativeMaxMinValue
        {
            get
            {
                return _step07RelativeMaxMinValue;
            }
            set
            {
                if (_step07RelativeMaxMinValue == value)
                    return;

                _step07RelativeMaxMinValue = value;
                OnPropertyChanged(nameof(Step07RelativeMaxMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the relative maximum.
        /// </summary>
        private int _step07RelativeMaxMaxValue;
        public int Step07RelativeMaxMaxValue
        {
            get
            {
                return _step07RelativeMaxMaxValue;
            }
            set
            {
                if (_step07RelativeMaxMaxValue == value)
                    return;

                _step07RelativeMaxMaxValue = value;
                OnPropertyChanged(nameof(Step07RelativeMaxMaxValue));
            }
        }

        /// <summary>
        /// Chosen relative maximum.
        /// </summary>
        private int _step07RelativeMaxCurrentValue;
        public int Step07RelativeMaxCurrentValue
        {
            get
            {
                return _step07RelativeMaxCurrentValue;
            }
            set
            {
                if (_step07RelativeMaxCurrentValue == value)
                    return;

                _step07RelativeMaxCurrentValue = value;
                OnPropertyChanged(nameof(Step07RelativeMaxCurrentValue));
            }
        }
        #endregion

        #region RelativeMin

        /// <summary>
        /// Relative minimum range and value.
        /// </summary>
        private int _step07RelativeMinMinValue;
        public int Step07RelativeMinMinValue
        {
            get
            {
                return _step07RelativeMinMinValue;
            }
            set
            {
                if (_step07RelativeMinMinValue == value)
                    return;

                _step07RelativeMinMinValue = value;
                OnPropertyChanged(nameof(Step07RelativeMinMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the relative minimum.
        /// </summary>
        private int _step07RelativeMinMaxValue;
        public int Step07RelativeMinMaxValue
        {
            get
            {
                return _step07RelativeMinMaxValue;
            }
            set
            {
                if (_step07RelativeMinMaxValue == value)
                    return;

                _step07RelativeMinMaxValue = value;
                OnPropertyChanged(nameof(Step07RelativeMinMaxValue));
            }
        }

        /// <summary>
        /// Chosen relative minimum.
        /// </summary>
        private int _step07RelativeMinCurrentValue;
        public int Step07RelativeMinCurrentValue
        {
            get
            {
                return _step07RelativeMinCurrentValue;
            }
            set
            {
                if (_step07RelativeMinCurrentValue == value)
                    return;

                _step07RelativeMinCurrentValue = value;
                OnPropertyChanged(nameof(Step07RelativeMinCurrentValue));
            }
        }
        #endregion

        #region DisableHWprotection 

        /// <summary>
        /// Switch that disables HW protection. It is stored and notified with no other effect in
        /// this class.
        /// </summary>
        private bool _Step07DisableHWProtectionCurrentValue;
        public bool Step07DisableHWProtectionCurrentValue
        {
            get
            {
                return _Step07DisableHWProtectionCurrentValue;
            }
            set
            {
                if (_Step07DisableHWProtectionCurrentValue == value)
                    return;

                _Step07DisableHWProtectionCurrentValue = value;
                OnPropertyChanged(nameof(Step07DisableHWProtectionCurrentValue));
            }
        }
        #endregion

        #region DimPermitsSaveScene

        /// <summary>
        /// Switch that permits saving a scene.
        /// </summary>
        private bool _Step07DimPermitsSaveSceneCurrentValue;
        public bool Step07DimPermitsSaveSceneCurrentValue
        {
            get
            {
                return _Step07DimPermitsSaveSceneCurrentValue;
            }
            set
            {
                if (_Step07DimPermitsSaveSceneCurrentValue == value)
                    return;

                _Step07DimPermitsSaveSceneCurrentValue = value;
                OnPropertyChanged(nameof(Step07DimPermitsSaveSceneCurrentValue));
            }
        }
        #endregion

        #region DimPermitsChangeScene

        /// <summary>
        /// Switch that permits changing a scene.
        /// </summary>
        private bool _Step07DimPermitsChangeSceneCurrentValue;
        public bool Step07DimPermitsChangeSceneCurrentValue
        {
            get
            {
                return _Step07DimPermitsChangeSceneCurrentValue;
            }
            set
            {
                if (_Step07DimPermitsChangeSceneCurrentValue == value)
                    return;

                _Step07DimPermitsChangeSceneCurrentValue = value;
                OnPropertyChanged(nameof(Step07DimPermitsChangeSceneCurrentValue));
            }
        }
        #endregion

        #region PowerOnLevel

        /// <summary>
        /// Power-on level as minimum, maximum and current value.
        /// </summary>
        private int _Step07PowerOnLevelMinValue;
        public int Step07PowerOnLevelMinValue
        {
            get
            {
                return _Step07PowerOnLevelMinValue;
            }
            set
            {
                if (_Step07PowerOnLevelMinValue == value)
                    return;

                _Step07PowerOnLevelMinValue = value;
                OnPropertyChanged(nameof(Step07PowerOnLevelMinValue));
            }
        }

        /// <summary>
        /// Upper power-on level bound.
        /// </summary>
        private int _Step07PowerOnLevelMaxValue;
        public int Step07PowerOnLevelMaxValue
        {
            get
            {
                return _Step07PowerOnLevelMaxValue;
            }
            set
            {
                if (_Step07PowerOnLevelMaxValue == value)
                    return;

                _Step07PowerOnLevelMaxValue = value;
                OnPropertyChanged(nameof(Step07PowerOnLevelMaxValue));
            }
        }

        /// <summary>
        /// Chosen power-on level.
        /// </summary>
        private int _Step07PowerOnLevelCurrentValue;
        public int Step07PowerOnLevelCurrentValue
        {
            get
            {
                return _Step07PowerOnLevelCurrentValue;
            }
            set
            {
                if (_Step07PowerOnLevelCurrentValue == value)
                    return;

                _Step07PowerOnLevelCurrentValue = value;
                OnPropertyChanged(nameof(Step07PowerOnLevelCurrentValue));
            }
        }
        #endregion

        #region FailDaliLevel

        /// <summary>
        /// DALI fail level range and value.
        /// </summary>
        private int _Step07FailDaliLevelMinValue;
        public int Step07FailDaliLevelMinValue
        {
            get
            {
                return _Step07FailDaliLevelMinValue;
            }
            set
            {
                if (_Step07FailDaliLevelMinValue == value)
                    return;

                _Step07FailDaliLevelMinValue = value;
                OnPropertyChanged(nameof(Step07FailDaliLevelMinValue));
            }
        }

        /// <summary>
        /// Upper DALI fail level bound.
        /// </summary>
        private int _Step07FailDaliLevelMaxValue;
        public int Step07FailDaliLevelMaxValue
        {
            get
            {
                return _Step07FailDaliLevelMaxValue;
            }
            set
            {
                if (_Step07FailDaliLevelMaxValue == value)
                    return;

                _Step07FailDaliLevelMaxValue = value;
                OnPropertyChanged(nameof(Step07FailDaliLevelMaxValue));
            }
        }

        /// <summary>
        /// Chosen DALI fail level.
        /// </summary>
        private int _Step07FailDaliLevelCurrentValue;
        public int Step07FailDaliLevelCurrentValue
        {
            get
            {
                return _Step07FailDaliLevelCurrentValue;
            }
            set
            {
                if (_Step07FailDaliLevelCurrentValue == value)
                    return;

                _Step07FailDaliLevelCurrentValue = value;
                OnPropertyChanged(nameof(Step07FailDaliLevelCurrentValue));
            }
        }
        #endregion

        #region Dali8LowestLevel

        /// <summary>
        /// Dali8 lowest level range and value. It is independent of GlobalLevelMin.
        /// </summary>
        private int _step07Dali8LowestLevelMinValue;
        public int Step07Dali8LowestLevelMinValue
        {
            get
            {
                return _step07Dali8LowestLevelMinValue;
            }
            set
            {
                if (_step07Dali8LowestLevelMinValue == value)
                    return;

                _step07Dali8LowestLevelMinValue = value;
                OnPropertyChanged(nameof(Step07Dali8LowestLevelMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the Dali8 lowest level.
        /// </summary>
        private int _step07Dali8LowestLevelMaxValue;
        public int Step07Dali8LowestLevelMaxValue
        {
            get
            {
                return _step07Dali8LowestLevelMaxValue;
            }
            set
            {
                if (_step07Dali8LowestLevelMaxValue == value)
                    return;

                _step07Dali8LowestLevelMaxValue = value;
                OnPropertyChanged(nameof(Step07Dali8LowestLevelMaxValue));
            }
        }

        /// <summary>
        /// Chosen Dali8 lowest level.
        /// </summary>
        private int _step07Dali8LowestLevelCurrentValue;
        public int Step07Dali8LowestLevelCurrentValue
        {
            get
            {
                return _step07Dali8LowestLevelCurrentValue;
            }
            set
            {
                if (_step07Dali8LowestLevelCurrentValue == value)
                    return;

                _step07Dali8LowestLevelCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8LowestLevelCurrentValue));
            }
        }
        #endregion

        #region Dali8HighestLevel

        /// <summary>
        /// Dali8 highest level range and value.
        /// </summary>
        private int _step07Dali8HighestLevelMinValue;
        public int Step07Dali8HighestLevelMinValue
        {
            get
            {
                return _step07Dali8HighestLevelMinValue;
            }
            set
            {
                if (_step07Dali8HighestLevelMinValue == value)
                    return;

                _step07Dali8HighestLevelMinValue = value;
                OnPropertyChanged(nameof(Step07Dali8HighestLevelMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the Dali8 highest level.
        /// </summary>
        private int _step07Dali8HighestLevelMaxValue;
        public int Step07Dali8HighestLevelMaxValue
        {
            get
            {
                return _step07Dali8HighestLevelMaxValue;
            }
            set
            {
                if (_step07Dali8HighestLevelMaxValue == value)
                    return;

                _step07Dali8HighestLevelMaxValue = value;
                OnPropertyChanged(nameof(Step07Dali8HighestLevelMaxValue));
            }
        }

        /// <summary>
        /// Chosen Dali8 highest level.
        /// </summary>
        private int _step07Dali8HighestLevelCurrentValue;
        public int Step07Dali8HighestLevelCurrentValue
        {
            get
            {
                return _step07Dali8HighestLevelCurrentValue;
            }
            set
            {
                if (_step07Dali8HighestLevelCurrentValue == value)
                    return;

                _step07Dali8HighestLevelCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8HighestLevelCurrentValue));
            }
        }
        #endregion

        #region Dali8FadeRate

        /// <summary>
        /// Dali8 fade rate range and value.
        /// </summary>
        private int _step07Dali8FadeRateMinValue;
        public int Step07Dali8FadeRateMinValue
        {
            get
            {
                return _step07Dali8FadeRateMinValue;
            }
            set
            {
                if (_step07Dali8FadeRateMinValue == value)
                    return;

                _step07Dali8FadeRateMinValue = value;
                OnPropertyChanged(nameof(Step07Dali8FadeRateMinValue));
            }
        }

        /// <summary>
        /// Upper bound of the fade rate.
        /// </summary>
        private int _step07Dali8FadeRateMaxValue;
        public int Step07Dali8FadeRateMaxValue
        {
            get
            {
                return _step07Dali8FadeRateMaxValue;
            }
            set
            {
                if (_step07Dali8FadeRateMaxValue == value)
                    return;

                _step07Dali8FadeRateMaxValue = value;
                OnPropertyChanged(nameof(Step07Dali8FadeRateMaxValue));
            }
        }

        /// <summary>
        /// Chosen fade rate.
        /// </summary>
        private int _step07Dali8FadeRateCurrentValue;
        public int Step07Dali8FadeRateCurrentValue
        {
            get
            {
                return _step07Dali8FadeRateCurrentValue;
            }
            set
            {
                if (_step07Dali8FadeRateCurrentValue == value)
                    return;

                _step07Dali8FadeRateCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8FadeRateCurrentValue));
            }
        }
        #endregion


        /// <summary>
        /// Text label for the lowest Dali8 Tc. Unlike the neighbouring groups, the Tc pairs have
        /// only a minimum and a maximum, with no current value.
        /// </summary>
        private string _step07Dali8LowestTcKelvinLabel;
        public string Step07Dali8LowestTcKelvinLabel
        {
            get
            {
                return _step07Dali8LowestTcKelvinLabel;
            }
            set
            {
                if (_step07Dali8LowestTcKelvinLabel == value)
                    return;

                _step07Dali8LowestTcKelvinLabel = value;
                OnPropertyChanged(nameof(Step07Dali8LowestTcKelvinLabel));
            }
        }

        /// <summary>
        /// Minimum of the lowest Dali8 Tc. It does not feed GlobalColourUserMin, which is the value
        /// the table clamping uses.
        /// </summary>
        private int _step07Dali8LowestTcMinValue;
        public int Step07Dali8LowestTcMinValue
        {
            get
            {
                return _step07Dali8LowestTcMinValue;
            }
            set
            {
                if (_step07Dali8LowestTcMinValue == value)
                    return;

                _step07Dali8LowestTcMinValue = value;
                OnPropertyChanged(nameof(Step07Dali8LowestTcMinValue));
            }
        }

        /// <summary>
        /// Maximum of the lowest Dali8 Tc.
        /// </summary>
        private int _step07Dali8LowestTcMaxValue;
        public int Step07Dali8LowestTcMaxValue
        {
            get
            {
                return _step07Dali8LowestTcMaxValue;
            }
            set
            {
                if (_step07Dali8LowestTcMaxValue == value)
                    return;

                _step07Dali8LowestTcMaxValue = value;
                OnPropertyChanged(nameof(Step07Dali8LowestTcMaxValue));
            }
        }


        /// <summary>
        /// Text label for the highest Dali8 Tc.
        /// </summary>
        private string _step07Dali8HighestTcKelvinLabel;
        public string Step07Dali8HighestTcKelvinLabel
        {
            get
            {
                return _step07Dali8HighestTcKelvinLabel;
            }
            set
            {
                if (_step07Dali8HighestTcKelvinLabel == value)
                    return;

                _step07Dali8HighestTcKelvinLabel = value;
                OnPropertyChanged(nameof(Step07Dali8HighestTcKelvinLabel));
            }
        }

        /// <summary>
        /// Minimum of the highest Dali8 Tc.
        /// </summary>
        private int _step07Dali8HighestTcMinValue;
        public int Step07Dali8HighestTcMinValue
        {
            get
            {
                return _step07Dali8HighestTcMinValue;
            }
            set
            {
                if (_step07Dali8HighestTcMinValue == value)
                    return;

                _step07Dali8HighestTcMinValue = value;
                OnPropertyChanged(nameof(Step07Dali8HighestTcMinValue));
            }
        }

        /// <summary>
        /// Maximum of the highest Dali8 Tc. Nothing here keeps it above the lowest one.
        /// </summary>
        private int _step07Dali8HighestTcMaxValue;
        public int Step07Dali8HighestTcMaxValue
        {
            get
            {
                return _step07Dali8HighestTcMaxValue;
            }
            set
            {
                if (_step07Dali8HighestTcMaxValue == value)
                    return;

                _step07Dali8HighestTcMaxValue = value;
                OnPropertyChanged(nameof(Step07Dali8HighestTcMaxValue));
            }
        }

        #region Dali8LoadLowestLevelFromSignal

        /// <summary>
        /// Five switches choose whether each Dali8 limit is loaded from a signal: lowest level,
        /// highest level, lowest Tc, highest Tc and fade rate. This is the lowest-level switch.
        /// </summary>
        private bool _step07Dali8LoadLowestLevelFromSignalCurrentValue;
        public bool Step07Dali8LoadLowestLevelFromSignalCurrentValue
        {
            get
            {
                return _step07Dali8LoadLowestLevelFromSignalCurrentValue;
            }
            set
            {
                if (_step07Dali8LoadLowestLevelFromSignalCurrentValue == value)
                    return;

                _step07Dali8LoadLowestLevelFromSignalCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8LoadLowestLevelFromSignalCurrentValue));
            }
        }
        #endregion

        #region Dali8LoadHighestLevelFromSignal

        /// <summary>
        /// Highest-level-from-signal switch.
        /// </summary>
        private bool _step07Dali8LoadHighestLevelFromSignalCurrentValue;
        public bool Step07Dali8LoadHighestLevelFromSignalCurrentValue
        {
            get
            {
                return _step07Dali8LoadHighestLevelFromSignalCurrentValue;
            }
            set
            {
                if (_step07Dali8LoadHighestLevelFromSignalCurrentValue == value)
                    return;

                _step07Dali8LoadHighestLevelFromSignalCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8LoadHighestLevelFromSignalCurrentValue));
            }
        }
        #endregion

        #region Dali8LoadLowestTcFromSignal

        /// <summary>
        /// Lowest-Tc-from-signal switch.
        /// </summary>
        private bool _step07Dali8LoadLowestTcFromSignalCurrentValue;
        public bool Step07Dali8LoadLowestTcFromSignalCurrentValue
        {
            get
            {
                return _step07Dali8LoadLowestTcFromSignalCurrentValue;
            }
            set
            {
                if (_step07Dali8LoadLowestTcFromSignalCurrentValue == value)
                    return;

                _step07Dali8LoadLowestTcFromSignalCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8LoadLowestTcFromSignalCurrentValue));
            }
        }
        #endregion

        #region Dali8LoadHighestTcFromSignal

        /// <summary>
        /// Highest-Tc-from-signal switch.
        /// </summary>
        private bool _step07Dali8LoadHighestTcFromSignalCurrentValue;
        public bool Step07Dali8LoadHighestTcFromSignalCurrentValue
        {
            get
            {
                return _step07Dali8LoadHighestTcFromSignalCurrentValue;
            }
            set
            {
                if (_step07Dali8LoadHighestTcFromSignalCurrentValue == value)
                    return;

                _step07Dali8LoadHighestTcFromSignalCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8LoadHighestTcFromSignalCurrentValue));
            }
        }
        #endregion

        #region Dali8LoadFadeRateFromSignal

        /// <summary>
        /// Fade-rate-from-signal switch.
        /// </summary>
        private bool _step07Dali8LoadFadeRateFromSignalCurrentValue;
        public bool Step07Dali8LoadFadeRateFromSignalCurrentValue
        {
            get
            {
                return _step07Dali8LoadFadeRateFromSignalCurrentValue;
            }
            set
            {
                if (_step07Dali8LoadFadeRateFromSignalCurrentValue == value)
                    return;

                _step07Dali8LoadFadeRateFromSignalCurrentValue = value;
                OnPropertyChanged(nameof(Step07Dali8LoadFadeRateFromSignalCurrentValue));
            }
        }
        #endregion

        #region Step07SelectedDimmingCurveCurrentValue
        /// <summary>
        /// Backing field for the chosen curve. It starts at the enum's zero value.
        /// </summary>
        private DimmingCurve _step07selectedDimmingCurveCurrentValue;

        /// <summary>
        /// The chosen dimming curve. Step07CustomPointsVisibility is derived from it.
        /// </summary>
        public DimmingCurve Step07SelectedDimmingCurveCurrentValue
        {
            get
            {
                return _step07selectedDimmingCurveCurrentValue;
            }
            set
            {
                if (_step07selectedDimmingCurveCurrentValue == value)
                    return;

                _step07selectedDimmingCurveCurrentValue = value;
                // The derived visibility is notified before the curve itself, so both refresh in
                // one change. Without this line the custom points area would not react to a new
                // curve.
                OnPropertyChanged(nameof(Step07CustomPointsVisibility));
                OnPropertyChanged(nameof(Step07SelectedDimmingCurveCurrentValue));
            }
        }

        #endregion

        #region Step07SelectedAngleTypeCurrentValue
        /// <summary>
        /// Backing field for the chosen angle type.
        /// </summary>
        private AngleType _step07SelectedAngleTypeCurrentValue;

        /// <summary>
        /// The chosen angle type. No other property depends on it.
        /// </summary>
        public AngleType Step07SelectedAngleTypeCurrentValue
        {
            get
            {
                return _step07SelectedAngleTypeCurrentValue;
            }
            set
            {
                if (_step07SelectedAngleTypeCurrentValue == value)
                    return;

                _step07SelectedAngleTypeCurrentValue = value;
                OnPropertyChanged(nameof(Step07SelectedAngleTypeCurrentValue));
            }
        }

        #endregion


        #region Step07CustomPoints

        /// <summary>
        /// Backing field for the custom curve points.
        /// </summary>
        private ObservableCollection<CustomPoints> _Step07ObsCustomPoints;
        public ObservableCollection<CustomPoints> Step07ObsCustomPoints
        {
            get
            {
                return _Step07ObsCustomPoints;
            }
            set
            {
                // object.Equals means only a different collection instance is notified. Item edits
                // rely on the collection's own events.
                if (object.Equals(_Step07ObsCustomPoints, value))
                    return;

                _Step07ObsCustomPoints = value;
                OnPropertyChanged(nameof(Step07ObsCustomPoints));
            }
        }

        /// <summary>
        /// Derived on each read: Visible only for DimmingCurve.Custom, otherwise Collapsed. It is
        /// refreshed by the curve setter, not stored.
        /// </summary>
        public Visibility Step07CustomPointsVisibility
        {
            get
            {
                return Step07SelectedDimmingCurveCurrentValue == DimmingCurve.Custom ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #endregion

        #region RampTime

        /// <summary>
        /// Ramp time as minimum, maximum and current value.
        /// </summary>
        private int _Step07RampTimeMinValue;
        public int Step07RampTimeMinValue
        {
            get
            {
                return _Step07RampTimeMinValue;
            }
            set
            {
                if (_Step07RampTimeMinValue == value)
                    return;

                _Step07RampTimeMinValue = value;
                OnPropertyChanged(nameof(Step07RampTimeMinValue));
            }
        }

        /// <summary>
        /// Upper ramp time bound.
        /// </summary>
        private int _Step07RampTimeMaxValue;
        public int Step07RampTimeMaxValue
        {
            get
            {
                return _Step07RampTimeMaxValue;
            }
            set
            {
                if (_Step07RampTimeMaxValue == value)
                    return;

                _Step07RampTimeMaxValue = value;
                OnPropertyChanged(nameof(Step07RampTimeMaxValue));
            }
        }

        /// <summary>
        /// Chosen ramp time.
        /// </summary>
        private int _Step07RampTimeCurrentValue;
        public int Step07RampTimeCurrentValue
        {
            get
            {
                return _Step07RampTimeCurrentValue;
            }
            set
            {
                if (_Step07RampTimeCurrentValue == value)
                    return;

                _Step07RampTimeCurrentValue = value;
                OnPropertyChanged(nameof(Step07RampTimeCurrentValue));
            }
        }
        #endregion

        #region SoftStartS1

        /// <summary>
        /// Soft start has five stages, S1 to S5, each with minimum, maximum and current value. The
        /// stages are stored independently and in no enforced order.
        /// </summary>
        private int _Step07SoftStartS1MinValue;
        public int Step07SoftStartS1MinValue
        {
            get
            {
                return _Step07SoftStartS1MinValue;
            }
            set
            {
                if (_Step07SoftStartS1MinValue == value)
                    return;

                _Step07SoftStartS1MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS1MinValue));
            }
        }

        /// <summary>
        /// Upper bound of soft start S1.
        /// </summary>
        private int _Step07SoftStartS1MaxValue;
        public int Step07SoftStartS1MaxValue
        {
            get
            {
                return _Step07SoftStartS1MaxValue;
            }
            set
            {
                if (_Step07SoftStartS1MaxValue == value)
                    return;

                _Step07SoftStartS1MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS1MaxValue));
            }
        }

        /// <summary>
        /// Current soft start S1.
        /// </summary>
        private int _Step07SoftStartS1CurrentValue;
        public int Step07SoftStartS1CurrentValue
        {
            get
            {
                return _Step07SoftStartS1CurrentValue;
            }
            set
            {
                if (_Step07SoftStartS1CurrentValue == value)
                    return;

                _Step07SoftStartS1CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS1CurrentValue));
            }
        }
        #endregion

        #region SoftStartS2

        /// <summary>
        /// Soft start S2 range and value.
        /// </summary>
        private int _Step07SoftStartS2MinValue;
        public int Step07SoftStartS2MinValue
        {
            get
            {
                return _Step07SoftStartS2MinValue;
            }
            set
            {
                if (_Step07SoftStartS2MinValue == value)
                    return;

                _Step07SoftStartS2MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS2MinValue));
            }
        }

        /// <summary>
        /// Upper bound of S2.
        /// </summary>
        private int _Step07SoftStartS2MaxValue;
        public int Step07SoftStartS2MaxValue
        {
            get
            {
                return _Step07SoftStartS2MaxValue;
            }
            set
            {
                if (_Step07SoftStartS2MaxValue == value)
                    return;

                _Step07SoftStartS2MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS2MaxValue));
            }
        }

        /// <summary>
        /// Current S2.
        /// </summary>
        private int _Step07SoftStartS2CurrentValue;
        public int Step07SoftStartS2CurrentValue
        {
            get
            {
                return _Step07SoftStartS2CurrentValue;
            }
            set
            {
                if (_Step07SoftStartS2CurrentValue == value)
                    return;

                _Step07SoftStartS2CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS2CurrentValue));
            }
        }
        #endregion

        #region SoftStartS3

        /// <summary>
        /// Soft start S3 range and value.
        /// </summary>
        private int _Step07SoftStartS3MinValue;
        public int Step07SoftStartS3MinValue
        {
            get
            {
                return _Step07SoftStartS3MinValue;
            }
            set
            {
                if (_Step07SoftStartS3MinValue == value)
                    return;

                _Step07SoftStartS3MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS3MinValue));
            }
        }

        /// <summary>
        /// Upper bound of S3.
        /// </summary>
        private int _Step07SoftStartS3MaxValue;
        public int Step07SoftStartS3MaxValue
        {
            get
            {
                return _Step07SoftStartS3MaxValue;
            }
            set
            {
                if (_Step07SoftStartS3MaxValue == value)
                    return;

                _Step07SoftStartS3MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS3MaxValue));
            }
        }

        /// <summary>
        /// Current S3.
        /// </summary>
        private int _Step07SoftStartS3CurrentValue;
        public int Step07SoftStartS3CurrentValue
        {
            get
            {
                return _Step07SoftStartS3CurrentValue;
            }
            set
            {
                if (_Step07SoftStartS3CurrentValue == value)
                    return;

                _Step07SoftStartS3CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS3CurrentValue));
            }
        }
        #endregion

        #region SoftStartS4

        /// <summary>
        /// Soft start S4 range and value.
        /// </summary>
        private int _Step07SoftStartS4MinValue;
        public int Step07SoftStartS4MinValue
        {
            get
            {
                return _Step07SoftStartS4MinValue;
            }
            set
            {
                if (_Step07SoftStartS4MinValue == value)
                    return;

                _Step07SoftStartS4MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS4MinValue));
            }
        }

        /// <summary>
        /// Upper bound of S4.
        /// </summary>
        private int _Step07SoftStartS4MaxValue;
        public int Step07SoftStartS4MaxValue
        {
            get
            {
                return _Step07SoftStartS4MaxValue;
            }
            set
            {
                if (_Step07SoftStartS4MaxValue == value)
                    return;

                _Step07SoftStartS4MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS4MaxValue));
            }
        }

        /// <summary>
        /// Current S4.
        /// </summary>
        private int _Step07SoftStartS4CurrentValue;
        public int Step07SoftStartS4CurrentValue
        {
            get
            {
                return _Step07SoftStartS4CurrentValue;
            }
            set
            {
                if (_Step07SoftStartS4CurrentValue == value)
                    return;

                _Step07SoftStartS4CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS4CurrentValue));
            }
        }
        #endregion

        #region SoftStartS5

        /// <summary>
        /// Soft start S5 range and value.
        /// </summary>
        private int _Step07SoftStartS5MinValue;
        public int Step07SoftStartS5MinValue
        {
            get
            {
                return _Step07SoftStartS5MinValue;
            }
            set
            {
                if (_Step07SoftStartS5MinValue == value)
                    return;

                _Step07SoftStartS5MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS5MinValue));
            }
        }

        /// <summary>
        /// Upper bound of S5.
        /// </summary>
        private int _Step07SoftStartS5MaxValue;
        public int Step07SoftStartS5MaxValue
        {
            get
            {
                return _Step07SoftStartS5MaxValue;
            }
            set
            {
                if (_Step07SoftStartS5MaxValue == value)
                    return;

                _Step07SoftStartS5MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS5MaxValue));
            }
        }

        /// <summary>
        /// Current S5.
        /// </summary>
        private int _Step07SoftStartS5CurrentValue;
        public int Step07SoftStartS5CurrentValue
        {
            get
            {
                return _Step07SoftStartS5CurrentValue;
            }
            set
            {
                if (_Step07SoftStartS5CurrentValue == value)
                    return;

                _Step07SoftStartS5CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStartS5CurrentValue));
            }
        }
        #endregion

        #region SoftStopS1

        /// <summary>
        /// Soft stop mirrors soft start with its own five stages, S1 to S5.
        /// </summary>
        private int _Step07SoftStopS1MinValue;
        public int Step07SoftStopS1MinValue
        {
            get
            {
                return _Step07SoftStopS1MinValue;
            }
            set
            {
                if (_Step07SoftStopS1MinValue == value)
                    return;

                _Step07SoftStopS1MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS1MinValue));
            }
        }

        /// <summary>
        /// Upper bound of soft stop S1.
        /// </summary>
        private int _Step07SoftStopS1MaxValue;
        public int Step07SoftStopS1MaxValue
        {
            get
            {
                return _Step07SoftStopS1MaxValue;
            }
            set
            {
                if (_Step07SoftStopS1MaxValue == value)
                    return;

                _Step07SoftStopS1MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS1MaxValue));
            }
        }

        /// <summary>
        /// Current soft stop S1.
        /// </summary>
        private int _Step07SoftStopS1CurrentValue;
        public int Step07SoftStopS1CurrentValue
        {
            get
            {
                return _Step07SoftStopS1CurrentValue;
            }
            set
            {
                if (_Step07SoftStopS1CurrentValue == value)
                    return;

                _Step07SoftStopS1CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS1CurrentValue));
            }
        }
        #endregion

        #region SoftStopS2

        /// <summary>
        /// Soft stop S2 range and value.
        /// </summary>
        private int _Step07SoftStopS2MinValue;
        public int Step07SoftStopS2MinValue
        {
            get
            {
                return _Step07SoftStopS2MinValue;
            }
            set
            {
                if (_Step07SoftStopS2MinValue == value)
                    return;

                _Step07SoftStopS2MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS2MinValue));
            }
        }

        /// <summary>
        /// Upper bound of soft stop S2.
        /// </summary>
        private int _Step07SoftStopS2MaxValue;
        public int Step07SoftStopS2MaxValue
        {
            get
            {
                return _Step07SoftStopS2MaxValue;
            }
            set
            {
                if (_Step07SoftStopS2MaxValue == value)
                    return;

                _Step07SoftStopS2MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS2MaxValue));
            }
        }

        /// <summary>
        /// Current soft stop S2.
        /// </summary>
        private int _Step07SoftStopS2CurrentValue;
        public int Step07SoftStopS2CurrentValue
        {
            get
            {
                return _Step07SoftStopS2CurrentValue;
            }
            set
            {
                if (_Step07SoftStopS2CurrentValue == value)
                    return;

                _Step07SoftStopS2CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS2CurrentValue));
            }
        }
        #endregion

        #region SoftStopS3

        /// <summary>
        /// Soft stop S3 range and value.
        /// </summary>
        private int _Step07SoftStopS3MinValue;
        public int Step07SoftStopS3MinValue
        {
            get
            {
                return _Step07SoftStopS3MinValue;
            }
            set
            {
                if (_Step07SoftStopS3MinValue == value)
                    return;

                _Step07SoftStopS3MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS3MinValue));
            }
        }

        /// <summary>
        /// Upper bound of soft stop S3.
        /// </summary>
        private int _Step07SoftStopS3MaxValue;
        public int Step07SoftStopS3MaxValue
        {
            get
            {
                return _Step07SoftStopS3MaxValue;
            }
            set
            {
                if (_Step07SoftStopS3MaxValue == value)
                    return;

                _Step07SoftStopS3MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS3MaxValue));
            }
        }

        /// <summary>
        /// Current soft stop S3.
        /// </summary>
        private int _Step07SoftStopS3CurrentValue;
        public int Step07SoftStopS3CurrentValue
        {
            get
            {
                return _Step07SoftStopS3CurrentValue;
            }
            set
            {
                if (_Step07SoftStopS3CurrentValue == value)
                    return;

                _Step07SoftStopS3CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS3CurrentValue));
            }
        }
        #endregion

        #region SoftStopS4

        /// <summary>
        /// Soft stop S4 range and value.
        /// </summary>
        private int _Step07SoftStopS4MinValue;
        public int Step07SoftStopS4MinValue
        {
            get
            {
                return _Step07SoftStopS4MinValue;
            }
            set
            {
                if (_Step07SoftStopS4MinValue == value)
                    return;

                _Step07SoftStopS4MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS4MinValue));
            }
        }

        /// <summary>
        /// Upper bound of soft stop S4.
        /// </summary>
        private int _Step07SoftStopS4MaxValue;
        public int Step07SoftStopS4MaxValue
        {
            get
            {
                return _Step07SoftStopS4MaxValue;
            }
            set
            {
                if (_Step07SoftStopS4MaxValue == value)
                    return;

                _Step07SoftStopS4MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS4MaxValue));
            }
        }

        /// <summary>
        /// Current soft stop S4.
        /// </summary>
        private int _Step07SoftStopS4CurrentValue;
        public int Step07SoftStopS4CurrentValue
        {
            get
            {
                return _Step07SoftStopS4CurrentValue;
            }
            set
            {
                if (_Step07SoftStopS4CurrentValue == value)
                    return;

                _Step07SoftStopS4CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS4CurrentValue));
            }
        }
        #endregion

        #region SoftStopS5

        /// <summary>
        /// Soft stop S5 range and value.
        /// </summary>
        private int _Step07SoftStopS5MinValue;
        public int Step07SoftStopS5MinValue
        {
            get
            {
                return _Step07SoftStopS5MinValue;
            }
            set
            {
                if (_Step07SoftStopS5MinValue == value)
                    return;

                _Step07SoftStopS5MinValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS5MinValue));
            }
        }

        /// <summary>
        /// Upper bound of soft stop S5.
        /// </summary>
        private int _Step07SoftStopS5MaxValue;
        public int Step07SoftStopS5MaxValue
        {
            get
            {
                return _Step07SoftStopS5MaxValue;
            }
            set
            {
                if (_Step07SoftStopS5MaxValue == value)
                    return;

                _Step07SoftStopS5MaxValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS5MaxValue));
            }
        }

        /// <summary>
        /// Current soft stop S5.
        /// </summary>
        private int _Step07SoftStopS5CurrentValue;
        public int Step07SoftStopS5CurrentValue
        {
            get
            {
                return _Step07SoftStopS5CurrentValue;
            }
            set
            {
                if (_Step07SoftStopS5CurrentValue == value)
                    return;

                _Step07SoftStopS5CurrentValue = value;
                OnPropertyChanged(nameof(Step07SoftStopS5CurrentValue));
            }
        }
        #endregion


        #region Step07SettingsVisibility

        /// <summary>
        /// Fourteen visibility switches for sections of the settings page. This class never
        /// computes them from the work mode; they hold whatever a caller assigns.
        /// Visibility.Visible is the enum's zero value, so every section starts visible.
        /// </summary>
        private Visibility _step07SettingsDali8Visibility;
        public Visibility Step07SettingsDali8Visibility
        {
            get
            {
                return _step07SettingsDali8Visibility;
            }
            set
            {
                if (_step07SettingsDali8Visibility == value)
                    return;

                _step07SettingsDali8Visibility = value;
                OnPropertyChanged(nameof(Step07SettingsDali8Visibility));
            }
        }


        /// <summary>
        /// DALI section visibility, stored as assigned.
        /// </summary>
        private Visibility _step07SettingsDaliVisibility;
        public Visibility Step07SettingsDaliVisibility
        {
            get
            {
                return _step07SettingsDaliVisibility;
            }
            set
            {
                if (_step07SettingsDaliVisibility == value)
                    return;

                _step07SettingsDaliVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsDaliVisibility));
            }
        }


        /// <summary>
        /// Smart Dupline section visibility.
        /// </summary>
        private Visibility _step07SettingsSmartDuplineVisibility;
        public Visibility Step07SettingsSmartDuplineVisibility
        {
            get
            {
                return _step07SettingsSmartDuplineVisibility;
            }
            set
            {
                if (_step07SettingsSmartDuplineVisibility == value)
                    return;

                _step07SettingsSmartDuplineVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsSmartDuplineVisibility));
            }
        }


        /// <summary>
        /// Widup section visibility.
        /// </summary>
        private Visibility _step07SettingsWidupVisibility;
        public Visibility Step07SettingsWidupVisibility
        {
            get
            {
                return _step07SettingsWidupVisibility;
            }
            set
            {
                if (_step07SettingsWidupVisibility == value)
                    return;

                _step07SettingsWidupVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsWidupVisibility));
            }
        }


        /// <summary>
        /// 10 V section visibility.
        /// </summary>
        private Visibility _step07Settings10VVisibility;
        public Visibility Step07Settings10VVisibility
        {
            get
            {
                return _step07Settings10VVisibility;
            }
            set
            {
                if (_step07Settings10VVisibility == value)
                    return;

                _step07Settings10VVisibility = value;
                OnPropertyChanged(nameof(Step07Settings10VVisibility));
            }
        }


        /// <summary>
        /// Visibility of the basic dimmer or digital section.
        /// </summary>
        private Visibility _step07SettingsBasicDimmerOrDigitalVisibility;
        public Visibility Step07SettingsBasicDimmerOrDigitalVisibility
        {
            get
            {
                return _step07SettingsBasicDimmerOrDigitalVisibility;
            }
            set
            {
                if (_step07SettingsBasicDimmerOrDigitalVisibility == value)
                    return;

                _step07SettingsBasicDimmerOrDigitalVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsBasicDimmerOrDigitalVisibility));
            }
        }


        /// <summary>
        /// Speed section visibility.
        /// </summary>
        private Visibility _step07SettingsSpeedVisibility;
        public Visibility Step07SettingsSpeedVisibility
        {
            get
            {
                return _step07SettingsSpeedVisibility;
            }
            set
            {
                if (_step07SettingsSpeedVisibility == value)
                    return;

                _step07SettingsSpeedVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsSpeedVisibility));
            }
        }


        /// <summary>
        /// Algorithm section visibility.
        /// </summary>
        private Visibility _step07SettingsAlgorithmVisibility;
        public Visibility Step07SettingsAlgorithmVisibility
        {
            get
            {
                return _step07SettingsAlgorithmVisibility;
            }
            set
            {
                if (_step07SettingsAlgorithmVisibility == value)
                    return;

                _step07SettingsAlgorithmVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsAlgorithmVisibility));
            }
        }


        /// <summary>
        /// Virtual-off section visibility.
        /// </summary>
        private Visibility _step07SettingsVirtualOffVisibility;
        public Visibility Step07SettingsVirtualOffVisibility
        {
            get
            {
                return _step07SettingsVirtualOffVisibility;
            }
            set
            {
                if (_step07SettingsVirtualOffVisibility == value)
                    return;

                _step07SettingsVirtualOffVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsVirtualOffVisibility));
            }
        }


        /// <summary>
        /// Lux calibration section visibility. It covers the thirty-six calibration properties
        /// above but does not change them.
        /// </summary>
        private Visibility _step07SettingsLuxCalVisibility;
        public Visibility Step07SettingsLuxCalVisibility
        {
            get
            {
                return _step07SettingsLuxCalVisibility;
            }
            set
            {
                if (_step07SettingsLuxCalVisibility == value)
                    return;

                _step07SettingsLuxCalVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsLuxCalVisibility));
            }
        }


        /// <summary>
        /// Visibility of the zone calibration section as a whole. It is separate from the per-zone
        /// switches that follow.
        /// </summary>
        private Visibility _step07SettingsZoneCalVisibility;
        public Visibility Step07SettingsZoneCalVisibility
        {
            get
            {
                return _step07SettingsZoneCalVisibility;
            }
            set
            {
                if (_step07SettingsZoneCalVisibility == value)
                    return;

                _step07SettingsZoneCalVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsZoneCalVisibility));
            }
        }


        /// <summary>
        /// Visibility of the zone 1 calibration part.
        /// </summary>
        private Visibility _step07SettingsZone1CalVisibility;
        public Visibility Step07SettingsZone1CalVisibility
        {
            get
            {
                return _step07SettingsZone1CalVisibility;
            }
            set
            {
                if (_step07SettingsZone1CalVisibility == value)
                    return;

                _step07SettingsZone1CalVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsZone1CalVisibility));
            }
        }


        /// <summary>
        /// Visibility of the zone 2 calibration part.
        /// </summary>
        private Visibility _step07SettingsZone2CalVisibility;
        public Visibility Step07SettingsZone2CalVisibility
        {
            get
            {
                return _step07SettingsZone2CalVisibility;
            }
            set
            {
                if (_step07SettingsZone2CalVisibility == value)
                    return;

                _step07SettingsZone2CalVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsZone2CalVisibility));
            }
        }


        /// <summary>
        /// Colour section visibility, the last of the fourteen switches and, like the others, only
        /// stored and notified.
        /// </summary>
        private Visibility _step07SettingsColourVisibility;
        public Visibility Step07SettingsColourVisibility
        {
            get
            {
                return _step07SettingsColourVisibility;
            }
            set
            {
                if (_step07SettingsColourVisibility == value)
                    return;

                _step07SettingsColourVisibility = value;
                OnPropertyChanged(nameof(Step07SettingsColourVisibility));
            }
        }

        #endregion

        #endregion
    }
}
