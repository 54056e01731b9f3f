/*
 * Base class for predefined functions. Each one wraps an IFunction that it either adopts from the
 * constructor argument or builds itself through OnSetupFunction. It also exposes the status and
 * enable signals that derived classes supply. A set of static builders creates the function's
 * items. Each builder sets a signal filter (allowed count, direction, accepted modalities, one
 * root modality and an exclusion list) and maps root modalities to the options offered for the
 * signals linked under them. The shared helpers and the installation are fetched through their
 * GetInstance accessors each time a property is read, so no instance holds its own copy.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public abstract class FnBase
    {
        /// <summary>
        /// The wrapped model function. Derived classes must assign it in OnSetupFunction when the
        /// constructor receives null, otherwise it stays unset for every later member.
        /// </summary>
        public abstract IFunction RawFunction { get; protected set; }

        /// <summary>
        /// Instance-level access to the identifier helper; it returns the same object GetInstance
        /// returns, exactly like the static HelperUid below.
        /// </summary>
        internal UniqueIdentifierHelper UIdHelper
        {
            get { return UniqueIdentifierHelper.GetInstance(); }
        }

        /// <summary>
        /// Static twin of UIdHelper, usable from the static builders where no instance exists.
        /// </summary>
        internal static UniqueIdentifierHelper HelperUid
        {
            get { return UniqueIdentifierHelper.GetInstance(); }
        }

        /// <summary>
        /// Resolved on every read through GetInstance, so code always sees whatever installation
        /// the singleton currently returns.
        /// </summary>
        protected static Model.Installation.Installation CurInstallation
        {
            get { return Model.Installation.Installation.GetInstance(); }
        }

        /// <summary>
        /// SetupFunction is executed only when the Function is letf to null abnd shuold be newly instntiated
        /// </summary>
        protected abstract void OnSetupFunction();

        /// <summary>
        /// OnSetupFunction is a virtual call made from the base constructor. It runs before the
        /// derived constructor body, so the override must not rely on fields that the derived
        /// constructor sets.
        /// </summary>
        public FnBase(IFunction fun = null)
        {
            if (fun == null)
                OnSetupFunction();
            else
                this.RawFunction = fun;
        }

        /// <summary>
        /// Reads RawFunction into a local and does nothing else with it.
        /// </summary>
        internal void RefreshAdditionalUid()
        {
            IFunction f = this.RawFunction;
        }

        /// <summary>
        /// Each derived function must supply its status signal; the range setters below read it
        /// through this property.
        /// </summary>
        public abstract ISignal SignalStatus { get;}
        //Default is Null for dedicated function, but should be overriden on Fx_Predefined_platform 
        public virtual ISignal SignalEnable { get { return null; } }

        /// <summary>
        /// The range of the status signal's value (the counter's or the PID input's scale), which the
        /// wizards set from the linked signal's unit; a status signal with no analogue info has none.
        /// </summary>
        public void UpdateStateOptionsMinRange(double minValue)
        {
            // Only applies when the status signal is a Signal whose AnalogInfo is an
            // OptionAnalogueSignal. A non-Signal, null or digital status leaves everything
            // untouched without an error.
            if ((SignalStatus as Signal)?.AnalogInfo is OptionAnalogueSignal info) info.Min_Value = minValue;
        }

        /// <summary>
        /// Counterpart of the minimum setter with the same pattern match. It changes only Max_Value
        /// and does not check it against the current minimum.
        /// </summary>
        public void UpdateStateOptionsMaxRange(double maxValue)
        {
            if ((SignalStatus as Signal)?.AnalogInfo is OptionAnalogueSignal info) info.Max_Value = maxValue;
        }

        #region Common FunctionItems
        #region Generic Installation
        /// <summary>
        /// An informational item, not a signal item: it carries a family and a text but no signal
        /// filter or options.
        /// </summary>
        internal static FunctionItem GetFunctionItemBase_Override(Function f, int idx, string name)
        {
            var fOverride = new FunctionItemInfo(f, idx, name)
            {
                Family = ElementFamilies.FunctionItem__OverrideInformation,
                Info = "TEST Override Information"
            };
            return fOverride;
        }

        /// <summary>
        /// Builds the high-override input item, which accepts 0 to 10 input signals.
        /// </summary>
        internal static FunctionItem GetFunctionItemBase_OverrideHigh(Function f, int idx, string name, FunctionItem fiMaster = null)
        {
            var fOverride = new FunctionItemSignal(f, idx, name)
            {
                Family = ElementFamilies.FunctionItem__Signals__OverrideHigh
            };

            // A minimum of zero makes the item optional; up to ten signals can be linked.
            fOverride.SignalsToFilter.MinNumOfSignals = 0;
            fOverride.SignalsToFilter.MaxNumOfSignals = 10;
            fOverride.SignalsToFilter.Direction = SignalDirections.Input;

            // Links master and slave both ways: the new item points to the master and is appended
            // to the master's slave list. Calling this twice with the same master appends two
            // slaves.
            if (fiMaster != null)
            {
                fOverride.MasterItem = fiMaster;
                fiMaster.SlaveItems.Add(fOverride);
            }

            // The second argument true on the predefined-function status and diagnostic criteria
            // is passed through as given. The other criteria use the default.
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            // Candidate signals come from the real digital input root, minus the interface,
            // temperature and carpark-counter modalities excluded below.
            fOverride.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // For each root modality, the options list starts empty and only the invert option is
            // added. The same layout is repeated for the real digital input and diagnostic roots
            // below.
            fOverride.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined,  new List<Model.Options.Option>() );
            fOverride.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted)
                );

            fOverride.OptionsByRootMode.Add(SignalModalities.In_Real_Digital,  new List<Model.Options.Option>() );
            fOverride.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted)
                );

            fOverride.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital,  new List<Model.Options.Option>() );
            fOverride.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted)
                );

            return fOverride;
        }

        /// <summary>
        /// Same filter and options as the high override, differing only in the family. Here the
        /// master link is set before the filter, which does not change the result because the two
        /// steps touch different members.
        /// </summary>
        internal static FunctionItem GetFunctionItemBase_OverrideLow(Function f, int idx, string name, FunctionItem fiMaster = null)
        {

            var fOverride = new FunctionItemSignal(f, idx, name)
            {
                Family = ElementFamilies.FunctionItem__Signals__OverrideLow
            };

            if (fiMaster != null)
            {
                fOverride.MasterItem = fiMaster;
                fiMaster.SlaveItems.Add(fOverride);
            }

            // Same limits as the high override: optional, at most ten input signals.
            fOverride.SignalsToFilter.MinNumOfSignals = 0;
            fOverride.SignalsToFilter.MaxNumOfSignals = 10;
            fOverride.SignalsToFilter.Direction = SignalDirections.Input;
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fOverride.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            fOverride.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fOverride.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Invert is the only option offered under each of the three root modalities, as in the
            // high-override builder.
            fOverride.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined,  new List<Model.Options.Option>() );
            fOverride.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted)
                );

            fOverride.OptionsByRootMode.Add(SignalModalities.In_Real_Digital,  new List<Model.Options.Option>() );
            fOverride.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted)
                );

            fOverride.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital,  new List<Model.Options.Option>() );
            fOverride.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted)
                );

            return fOverride;
        }

        /// <summary>
        /// Builds a signal item that also carries a minute range parameter. With the defaults the
        /// range runs from 0 to 59 minutes with current value 0. A call with minResetValue 5 and
        /// currentResetValue 10 gives 5 to 59, starting at 10. The upper bound is fixed at 59.
        /// </summary>
        internal static FunctionItemSignalWithTwoIntRange GetFunctionItemBase_DisableAutomatism(Function f, int idx, string name, int parameterModbusOffset = 0, int minResetValue = 00, int currentResetValue = 0, string systemName="automation_enable_delay")
        {
            // The range label and RangeOne's Name both come from the same localized text. The
            // parameter system name defaults to the given systemName and is stored as an unsigned
            // integer.
            var fTotalCycles = new FunctionItemSignalWithTwoIntRange(f, idx, name, ModelLabels.DisableTimeoutMin.Localize(), 
                                                                     minResetValue, 59, MeasureUnits.Minutes, currentResetValue)
            {
                Family = ElementFamilies.FunctionItem__Signals__DisableAutomatis,
                RangeOne = { ParameterSystemName =  systemName, ParameterDataFormat = ParameterDataType.unsignedInt, Name = ModelLabels.DisableTimeoutMin.Localize() }
            };
            // ResetUId runs after the object initializer, so it sees RangeOne with its system
            // name, format and name already set.
            fTotalCycles.RangeOne.ResetUId();
            // Shows the range in a time editor and files it under the timer-status parameter
            // group.
            fTotalCycles.RangeOne.EditorType = ParameterEditorTypes.Time;
            fTotalCycles.RangeOne.ParGroupCategory = ParameterGroupCategory.TimerStatus;
            // The signal filter matches the override items: up to ten optional inputs from the
            // real digital root, with the same criteria and exclusions.
            fTotalCycles.SignalsToFilter.MinNumOfSignals = 0;
            fTotalCycles.SignalsToFilter.MaxNumOfSignals = 10;
            fTotalCycles.SignalsToFilter.Direction = SignalDirections.Input;
            fTotalCycles.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fTotalCycles.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fTotalCycles.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            fTotalCycles.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fTotalCycles.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            fTotalCycles.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fTotalCycles.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fTotalCycles.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fTotalCycles.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fTotalCycles.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Options are keyed by root modality. Each entry holds the push-consumed mode, set to
            // EventToggle, and the invert option. The real digital root itself gets no entry; the
            // push-button and switch modalities get their own entries.
            fTotalCycles.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Model.Options.Option>());
            fTotalCycles.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fTotalCycles.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            fTotalCycles.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Model.Options.Option>());
            fTotalCycles.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fTotalCycles.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Push buttons get the push-consumed option with its fourth flag set to true. The
            // status, diagnostic and switch entries pass false in that position. All other flags
            // match.
            fTotalCycles.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Model.Options.Option>());
            fTotalCycles.OptionsByRootMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            fTotalCycles.OptionsByRootMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fTotalCycles.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Switch, new List<Model.Options.Option>());
            fTotalCycles.OptionsByRootMode[SignalModalities.In_Real_Digital_Switch].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fTotalCycles.OptionsByRootMode[SignalModalities.In_Real_Digital_Switch].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fTotalCycles;
        }

        /// <summary>
        /// Builds the output feedback item. It holds up to 50 digital outputs, such as LEDs and
        /// relays. Motor, dimmer and carpark display outputs are excluded.
        /// </summary>
        /// <summary>
        /// A signal item of the given family and direction, open to the signals under one root modality.
        /// </summary>
        internal static FunctionItemSignal GetFunctionItemBase_Signals(Function f, int idx, string name, ElementFamilies family, SignalDirections direction, int maxNumOfSignals, SignalModalities rootModality)
        {
            // Builds a generic signal item with no criteria or exclusions. Its candidates come
            // from the given root modality alone, limited to 0 to maxNumOfSignals. FunctionId ties
            // the filter to f, so f must not be null.
            var fItem = new FunctionItemSignal(f, idx, name)
            {
                Family = family,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = maxNumOfSignals, Direction = direction, FunctionId = f.UId }
            };
            fItem.SignalsToFilter.AddRootModality(rootModality);
            return fItem;
        }

        /// <summary>
        /// Builds the output feedback item: up to 50 optional outputs from the real digital output
        /// root, plus the LED and relay criteria below.
        /// </summary>
        internal static FunctionItem GetFunctionItemBase_Feedback(Function f, int idx, string name)
        {
            // ExcludeUsedOutputs is set so the filter can leave out outputs already taken.
            // FunctionId ties the filter to the owning function.
            var fFb = new FunctionItemSignal(f, idx, name)
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Feedback,
                SignalsToFilter =
                {
                    ExcludeUsedOutputs = true,
                    MinNumOfSignals = 0, MaxNumOfSignals = 50, Direction = SignalDirections.Output, FunctionId = f.UId
                }
            };
            fFb.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fFb.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fFb.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            fFb.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fFb.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            // Motor, rotation, dimmer (including the hidden one) and carpark display outputs are
            // excluded from the root.
            fFb.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fFb.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            fFb.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            fFb.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Hidden);
            fFb.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Invert is the only option offered for feedback outputs.
            fFb.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Model.Options.Option>());
            fFb.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fFb;
        }

        /// <summary>
        /// Builds a calendar parameter item. Only the standard calendar flag starts true; the
        /// roller, level and car-heating calendar flags start false. Name is set both through the
        /// constructor and the initializer, and the system name defaults to the given
        /// paramSystemName.
        /// </summary>
        internal static FunctionItemValuedCalendarV2 GetFunctionItemBase_Scheduler(Function f, int pos, string name, bool isContinuousSelection = false,
                                                                        bool isSteadySelectionEnabled = true, string paramSystemName = "scheduler")
        {

            var fSchedulerCalendar = new FunctionItemValuedCalendarV2(f, pos, name)
            {
                Family = ElementFamilies.FunctionItem__Calendar,
                ParameterSystemName = paramSystemName,
                Name = name,
                StandardCalendar = { CurrentValue = true },
                OnlyForRoller = { CurrentValue = false },
                LevelCalendar = { CurrentValue = false },
                CarHeatingCalendar = { CurrentValue = false }
            };
            // ResetUId is called once all initializer values have been assigned.
            fSchedulerCalendar.ResetUId();
            return fSchedulerCalendar;
        }

        /// <summary>
        /// Builds a state input item that accepts up to ten optional status or diagnostic signals
        /// from predefined functions.
        /// </summary>
        internal static FunctionItem GetFunctionItemBase_FunctionStateSetNumber(Function f, int idx, string name)
        {

            var fFbStateNumber = new FunctionItemSignal(f, idx, name)
            {
                Family = ElementFamilies.FunctionItem__Signals,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 10,
                    MinNumOfSignals = 0,
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId
                }
            };
            // Both criteria pass true as their second argument. Rollerblind status signals and
            // scheduler tilting and level signals are then excluded from the matches.
            fFbStateNumber.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, true);
            fFbStateNumber.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            fFbStateNumber.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind);
            fFbStateNumber.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Rollerblind_NoTilt);
            fFbStateNumber.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            fFbStateNumber.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Level);

            // Both root modalities get an empty options list, so no per-signal options are offered
            // for this item.
            fFbStateNumber.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Model.Options.Option>());
            fFbStateNumber.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Model.Options.Option>());
            return fFbStateNumber;
        }

        /// <summary>
        /// Configures an existing item for analogue selection. It does not set the direction, and
        /// it sets FunctionId and ExcludeUsedOutputs only when a value is passed. The count
        /// defaults to 0 to 10.
        /// </summary>
        protected static void SetSignalsToFilterForAnalog(FunctionItemSignal fi, SignalModalities firstToShow, SignalModalities? secondToShow=null, 
            int min = 0, int max = 10, int? fxId = null, bool? excludeUsedOutputs = null, bool? showOnlySpecifyModalities = null)
        {

            if (excludeUsedOutputs.HasValue)
                fi.SignalsToFilter.ExcludeUsedOutputs = excludeUsedOutputs.Value;
            if (fxId != null)
                fi.SignalsToFilter.FunctionId = fxId.Value;
            fi.SignalsToFilter.MinNumOfSignals = min;
            fi.SignalsToFilter.MaxNumOfSignals = max;
            // Starts with ShowOnlySpecifyModalities set to true. The branch below may overwrite it
            // with the caller's value.
            fi.SignalsToFilter.ShowOnlySpecifyModalities = true;
            fi.SignalsToFilter.AddSignalCriteria(firstToShow);

            // An optional second modality is added as another criterion, for example an item
            // offering two kinds of analogue sensor.
            if (secondToShow != null)
                fi.SignalsToFilter.AddSignalCriteria(secondToShow.Value);

            // When the caller passes showOnlySpecifyModalities, its value decides the flag and no
            // analogue criterion is added. Otherwise the flag stays true and the real analogue
            // input criterion is added with its second argument set to true.
            if (showOnlySpecifyModalities != null)
                fi.SignalsToFilter.ShowOnlySpecifyModalities = showOnlySpecifyModalities.Value;
            else
                fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue, true);  //Analogue inputs can be assigned also to SW_Digital so on this rule we need to choose carefully the Modality(ies)

            // Adds an empty options entry for the real analogue input root.
            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Analogue, new List<Model.Options.Option>());
        }

        


        #endregion
        #endregion



    }
}
