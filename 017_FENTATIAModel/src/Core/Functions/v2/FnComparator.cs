/*
 * Builds and exposes a comparator function on top of FnBase. OnSetupFunction creates the function
 * node, its properties, seven signals and the default options. Every option and group getter then
 * looks its value up in the OptionManager singleton by the node's UId, so setup has to run before
 * any of them is read. Dynamic settings are cached in a private field, filled either by
 * StoreDynamicSettings or lazily from the option values. UpdateOutputSignalLabelUnitAndResolution
 * copies those settings into the signal properties of four of the signals.
 */
namespace FENTATIA.Model.Core.Functions.v2
{
    using System.Collections.Generic;
    using static FENTATIA.Common.Resolution;
    using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
    using FENTATIA.Model.Core.Signals;
    using FENTATIA.Model.Parameters.v2;
    using FENTATIA.Model.Project;
    using FENTATIA.ObjectModel.Interfaces;
    using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
    using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
    using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
    using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
    using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
    using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
    using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using FENTATIA.Model.WebApi.Note;

    public class FnComparator : FnBase
    {
        /// <summary>
        /// Backing node for RawFunction, assigned by OnSetupFunction or by the RawFunction setter;
        /// every signal and option getter dereferences it.
        /// </summary>
        private Function _function;

        public FnComparator(IFunction fun = null, int? id = null) : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get => _function;
            // The as cast leaves the field null when the value is not a Function, and later
            // getters would then throw on RawFunction.UId.
            protected set => _function = value as Function;
        }

        /// <summary>
        /// The node is fetched first because property creation, signal creation and option setup
        /// all read RawFunction and its UId.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            // function node
            _function = Function.GetInstance("FxComparator", id);

            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnComparator);

            // signals
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnComparatorMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnComparatorState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnComparatorCustom1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnComparatorAnalogOut);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnComparatorInput);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnComparatorRefHigh);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnComparatorRefLow);

            // set default options
            ComparatorOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
            => Icon.Content.Value;

        /// <summary>
        /// Reads Status.State.CurrentValue through the OptionManager lookup, so a missing or
        /// mistyped Status option makes this throw a NullReferenceException.
        /// </summary>
        protected override string OnGetLiveStatusString()
            => ComparatorEnum.GetStateString(Status.State.CurrentValue);


        protected override IDictionary<int, string> OnGetListState()
            => ComparatorEnum.GetMapState();


        protected override BaseAction OnGetAction(BaseAction act)
            => ActionHelper.GetActionComparator(act);

        protected override string OnGetActionText(BaseAction act)
            => ComparatorEnum.GetActionString(0, act);

        protected override BaseLink OnGeDefaultLinkCommandPush()
            => ComparatorEnum.GeDefaultLinkCommandPush();

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
            => ComparatorEnum.GeDefaultLinkCommandSwitch();

        protected override BaseLink OnGeDefaultLinkCommandValue()
            => ComparatorEnum.GeDefaultLinkCommandValue();


        protected override BaseLink OnGeDefaultLinkOutputDigital()
            => ComparatorEnum.GeDefaultLinkOutputDigital();


        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
            => ComparatorEnum.GetDefaultLinkFeedbacks();

        protected override void OnUpdateLocalCalendar(string json)
            => RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.Comparator);

        /// <summary>
        /// A null JObject yields a fresh ActionComparator. Otherwise the object is written back to
        /// JSON text and deserialized into the typed action.
        /// </summary>
        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
            => jo == null ? new ActionComparator() : JsonConvert.DeserializeObject<ActionComparator>(jo.ToString());




        // function signals
        public ISignal SigMain => RawFunction.SignalList["000"];
        /// <summary>
        /// Each signal getter indexes SignalList by a fixed string key rather than by signal type,
        /// so these keys must match the entries created in OnSetupFunction.
        /// </summary>
        public ISignal SigState => RawFunction.SignalList["001"];
        public ISignal SigCustom1 => RawFunction.SignalList["002"];
        public ISignal SigAnalogOutput => RawFunction.SignalList["003"];
        public ISignal SigInput => RawFunction.SignalList["004"];
        public ISignal SigRefHigh => RawFunction.SignalList["005"];
        public ISignal SigRefLow => RawFunction.SignalList["006"];

        // store dynamic settings
        public void StoreDynamicSettings(string label, int res, double min, double max, double amin, double amax, bool externalOn)
        {
            // The cache is created on first use and then every field is overwritten, including
            // AnaMin and AnaMax. Once set, OnGetDynamicSettings returns these values instead of
            // reading the options.
            if (_DynamicSettings == null) _DynamicSettings = new DynamicSettingsComparator();
            _DynamicSettings.LabelUnit = label;
            _DynamicSettings.Resolution = res;
            _DynamicSettings.LimitMin = min;
            _DynamicSettings.LimitMax = max;
            _DynamicSettings.AnaMin = amin;
            _DynamicSettings.AnaMax = amax;
            _DynamicSettings.ExternalOn = externalOn;
        }

        // override get dynamic settings
        private DynamicSettingsComparator _DynamicSettings;
        /// <summary>
        /// Builds the cache from the options only when it is still null. Later calls return the
        /// same object even if the options have since changed, unless StoreDynamicSettings
        /// overwrites it.
        /// </summary>
        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsComparator();
                // Only LabelUnit, Resolution, the limits and ExternalOn are filled here. AnaMin
                // and AnaMax keep whatever the new DynamicSettingsComparator starts with.
                _DynamicSettings.LabelUnit = LabelUnit.Content.Value;
                _DynamicSettings.Resolution = Resolution.Content.Value;
                _DynamicSettings.LimitMin = RefMin.Content.Value;
                _DynamicSettings.LimitMax = RefMax.Content.Value;
                // The stored int is treated as a bit set. For example, a value that includes the
                // External bit gives ExternalOn = true whatever other bits are set.
                ComparatorEnum.ConfigFlagEnum flags = (ComparatorEnum.ConfigFlagEnum)ConfigFlags.Content.Value;
                _DynamicSettings.ExternalOn = flags.HasFlag(ComparatorEnum.ConfigFlagEnum.External);
            }
            return _DynamicSettings;
        }

        // function options
        public ComparatorStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as ComparatorStatus;
        /// <summary>
        /// Each option getter repeats the OptionManager lookup on every access and uses an as cast,
        /// so an absent option or one of another type returns null instead of throwing here.
        /// </summary>
        public ComparatorAction Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as ComparatorAction;
        public FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;
        public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;
        public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;
        public FunctionOptionString LabelUnit => OptionManager.Instance.Get(RawFunction.UId, "LabelUnit") as FunctionOptionString;
        public FunctionOptionInt Resolution => OptionManager.Instance.Get(RawFunction.UId, "Resolution") as FunctionOptionInt;
        public FunctionOptionDouble RefMax => OptionManager.Instance.Get(RawFunction.UId, "RefMax") as FunctionOptionDouble;
        public FunctionOptionDouble InDef => OptionManager.Instance.Get(RawFunction.UId, "InDef") as FunctionOptionDouble;
        public FunctionOptionDouble RefMin => OptionManager.Instance.Get(RawFunction.UId, "RefMin") as FunctionOptionDouble;
        public FunctionOptionInt ConfigFlags => OptionManager.Instance.Get(RawFunction.UId, "ConfigFlags") as FunctionOptionInt;
        public FunctionOptionInt SignalModeInput => OptionManager.Instance.Get(RawFunction.UId, "SignalModeInput") as FunctionOptionInt;
        public FunctionOptionInt SignalModeReferenceHigh => OptionManager.Instance.Get(RawFunction.UId, "SignalModeReferenceHigh") as FunctionOptionInt;
        public FunctionOptionInt SignalModeReferenceLow => OptionManager.Instance.Get(RawFunction.UId, "SignalModeReferenceLow") as FunctionOptionInt;
        public FunctionOptionInt OutputValueLow => OptionManager.Instance.Get(RawFunction.UId, "OutputValueLow") as FunctionOptionInt;
        public FunctionOptionInt OutputValueHigh => OptionManager.Instance.Get(RawFunction.UId, "OutputValueHigh") as FunctionOptionInt;
        public RtcActivities RtcLocal => OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities;
        public FunctionOptionInt CustomOptions => OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt;

        // group options
        public LocalGroupOptions LocalInputs => OptionManager.Instance.Get(RawFunction.UId, "LocalInputs") as LocalGroupOptions;
        public LocalGroupOptions LocalCommands => OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions;
        public LocalGroupOptions LocalOutputs => OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions;
        public LocalGroupOptions LocalFeedbacks => OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;
        public LocalGroupOptions LocalComparator => OptionManager.Instance.Get(RawFunction.UId, "LocalComparator") as LocalGroupOptions;


        /// <summary>
        /// The groups are returned in a fixed order: inputs, commands, outputs, feedbacks, then the
        /// comparator group.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
            => new List<LocalGroupOptions> { LocalInputs, LocalCommands, LocalOutputs, LocalFeedbacks, LocalComparator };


        /// <summary>
        /// Publishes three options to the API: Status as read-only, annotated with the state and
        /// flag notes, Action with its action note, and RtcLocal as a calendar.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> noteStateFlag = new List<Note.NoteEnum>();
            noteStateFlag.Add(Note.NoteEnum.FxComparatorState);
            noteStateFlag.Add(Note.NoteEnum.FxComparatorFlag);

            List<ApiElements> optionsList = new List<ApiElements>();
            optionsList.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteStateFlag));
            optionsList.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxComparatorAction));
            optionsList.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar));
            return optionsList;
        }


        public void UpdateOutputSignalLabelUnitAndResolution()
        {
            // The call ensures _DynamicSettings is non-null before the blocks below dereference
            // it. Its return value is ignored because the field itself is read.
            OnGetDynamicSettings();
            SignalProperty prop = null;

            // The analog output takes its range from AnaMin and AnaMax, which are set only through
            // StoreDynamicSettings.
            prop = OptionManager.Instance.GetSignalPropertyByOwnerId(SigAnalogOutput.UId);
            if (prop != null)
            {
                prop.LabelUnit.Value = _DynamicSettings.LabelUnit;
                // The cached int resolution is cast straight to ResolutionEnum, so it must already
                // hold a value that the enum defines.
                prop.Resolution.Value = (ResolutionEnum)_DynamicSettings.Resolution;
                prop.ValueMax.Value = _DynamicSettings.AnaMax;
                prop.ValueMin.Value = _DynamicSettings.AnaMin;
            }

            // The input label is read from the LabelUnit option rather than from the cache. After
            // StoreDynamicSettings with a different label, the input can therefore carry a
            // different unit than the other signals.
            prop = OptionManager.Instance.GetSignalPropertyByOwnerId(SigInput.UId);
            if (prop != null)
            {
                prop.LabelUnit.Value = LabelUnit.Content.Value;
                prop.Resolution.Value = (ResolutionEnum)_DynamicSettings.Resolution;
                // The input range uses the cached LimitMin and LimitMax. Without
                // StoreDynamicSettings these equal RefMin and RefMax at the time the cache was
                // built.
                prop.ValueMax.Value = _DynamicSettings.LimitMax;
                prop.ValueMin.Value = _DynamicSettings.LimitMin;
            }

            // The high reference range is read live from the RefMax and RefMin options, not from
            // the cached limits.
            prop = OptionManager.Instance.GetSignalPropertyByOwnerId(SigRefHigh.UId);
            if (prop != null)
            {
                prop.LabelUnit.Value = _DynamicSettings.LabelUnit;
                prop.Resolution.Value = (ResolutionEnum)_DynamicSettings.Resolution;
                prop.ValueMax.Value = RefMax.Content.Value;
                prop.ValueMin.Value = RefMin.Content.Value;
            }

            // The low reference gets exactly the same label, resolution and range as the high
            // reference, so both accept values over RefMin to RefMax.
            prop = OptionManager.Instance.GetSignalPropertyByOwnerId(SigRefLow.UId);
            if (prop != null)
            {
                prop.LabelUnit.Value = _DynamicSettings.LabelUnit;
                prop.Resolution.Value = (ResolutionEnum)_DynamicSettings.Resolution;
                prop.ValueMax.Value = RefMax.Content.Value;
                prop.ValueMin.Value = RefMin.Content.Value;
            }
        }
    }
}
