using System;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Measurement;
using static FENTATIA.Common.LogSignal;
using static FENTATIA.Common.Resolution;
using static FENTATIA.Common.WhenInvalidAction;

namespace FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty
{
    /// <summary>
    /// Main option of a signal: its identity and tags, its type flags, its unit, resolution, range,
    /// default and offset, its work mode and its log settings. It starts from the DefaultSettings
    /// of the signal's object type (see SignalPropertyHelper).
    /// </summary>
    public class SignalProperty : SignalOptionBase
    {
        public const string SysName = "SignalProperty";

        /// <summary>
        /// Signal classes of the inputs and outputs of a module (the "signal classes 1-7").
        /// </summary>
        public const int SIG_CLASS_INPUT = 1;
        public const int SIG_CLASS_OUTPUT = 6;

        /// <summary>
        /// Flags of the kind of a signal and of how its editors behave. The low word holds the kind
        /// (digital, output, analog, state, bits, ...), the high word the fields the editor locks or
        /// shows as labels. Names of other generations stand as aliases of the bit that means the
        /// same thing to their callers. The bits 017's raw ObjectTypes defaults carry are theirs; the
        /// others (Counter, Demand, Enum, the alarm, log, string, up/down and real-time bits) are chosen.
        /// </summary>
        [Flags]
        public enum SignalTypeEnum
        {
            None = 0,
            /// <summary>No kind and no locked field: the flags of a signal no template describes.</summary>
            GeneralMask = None,

            Counter = 0x1,
            InputCounter = Counter,
            Equation = Counter,

            Digital = 0x2,
            DigitalInput = Digital,
            InputDigital = Digital,
            DI = Digital,
            Bool = Digital,
            Boolean = Digital,
            BoolInput = Digital,
            Binary = Digital,
            Discrete = Digital,
            LeverMomentary = Digital,
            DigitalState = Digital,
            TYPE_IN = Digital,
            SIGTYPE_CONTACT = Digital,
            IOCalc = Digital,

            /// <summary>Input of a bus device (DALI-2 instances, gateways, control gear).</summary>
            InputFromDevice = 0x4,
            BiInputDigital = InputFromDevice,
            Accumulator = InputFromDevice,
            Controlgear = InputFromDevice,
            DailMaster = InputFromDevice,
            OnOffGw = InputFromDevice,
            UniqueDaliGw = InputFromDevice,
            GM = InputFromDevice,

            Demand = 0x8,
            Dmd = Demand,
            InputDemand = Demand,
            Complex = Demand,

            /// <summary>Counter with a scaling factor: the resolution field is labelled so.</summary>
            CounterIndex = 0x10,

            Output = 0x20,
            DigitalOutput = Output,
            OutputDigital = Output,
            BiOutputDigital = Output,
            BoolOutput = Output,
            DigitalCommand = Output,
            DiscreteAo = Output,
            LeverMomentaryAo = Output,
            TYPE_OUT = Output,
            Regulator = Output,
            PantographMixed = Output,
            Dclcom = Output,

            Analog = 0x40,
            AnalogInput = Analog,
            AnalogOutput = Analog,
            InputAnalog = Analog,
            OutputAnalog = Analog,
            AnlgInput = Analog,
            AnlgOutput = Analog,
            DowlineAnlgInput = Analog,
            DowlineAnlgOutput = Analog,
            AI = Analog,
            Mom = Analog,
            Electric = Analog,
            Variable = Analog,
            ScalableInput = Analog,
            Diagnostic = Analog,
            Read = Analog,
            Write = Analog,
            Cal = Analog,
            Display = Analog,
            CollectSampleOnRequest = Analog,

            State = 0x80,
            Multistate = State,
            StateContainer = State,
            ScalableOutput = State,
            SpecificOutput = State,
            DigitInput = State,
            NetFunction = State,
            MoreThanOneStateReference = State,

            BitMap = 0x100,
            Flag = BitMap,
            Packed = BitMap,
            M_0100 = BitMap,
            /// <summary>The log flyouts' input enum group: one tests Flag, the other InputEnum.</summary>
            InputEnum = BitMap,

            Enum = 0x200,
            EnumOutput = Enum,
            BiOutputEnum = Enum,
            Semantic = Enum,
            Seq = Enum,
            /// <summary>States fixed by an enumeration: none can be added or removed.</summary>
            ExpressionMultistate = Enum,

            BitFlagNoLogAlarm = 0x400,

            String = 0x800,
            ResolutionIsString = String,

            Alarm = 0x1000,
            DigitalAlarm = Alarm,
            SIGTYPE_REVELATION = Alarm,
            BoolMem = Alarm,

            UpCounter = 0x2000,
            DownCounter = 0x4000,

            /// <summary>Logged in real time from creation (see EnableRealTimeByDefault).</summary>
            StateRealTime = 0x8000,
            WriteMem = StateRealTime,
            FloatMem = StateRealTime,
            CollectSampleOnChange = StateRealTime,
            CollectSampleOnApply = StateRealTime,

            LockedResolutionZero = 0x10000,
            UseScalingFactorLogSetting = 0x20000,
            AnalinkUserLabelVisible = UseScalingFactorLogSetting,
            LockedValueMinViewSelect = 0x40000,
            AnalinkUserMinVisible = LockedValueMinViewSelect,
            LockedValueMaxViewSelect = 0x80000,
            LockedValueDefaultViewSelect = 0x100000,
            OffsetLocked = 0x200000,
            Offset = OffsetLocked,
            OffsetOutput = OffsetLocked,
            WhenInvalidIsDisabled = 0x400000,
            LabelUnitIsLockedForMeasure = 0x800000,
            WorkModeDependant = 0x1000000,
            Work = WorkModeDependant,
            Online = 0x2000000,
            Custom1 = 0x4000000,
            CustomLua = 0x8000000,
            UnlockedMin = 0x10000000,
            UnlockedMax = 0x20000000,
            UnlockedDefault = 0x40000000,
            Offline = UnlockedDefault,
            BitFlagNoLogEvent = unchecked((int)0x80000000),

            /// <summary>The value page of the editor: label and unit, minimum, maximum and default.</summary>
            DefaultPageMask = UseScalingFactorLogSetting | LockedValueMinViewSelect | LockedValueMaxViewSelect | LockedValueDefaultViewSelect,
            ResolutionPageMask = LockedResolutionZero,
            DefaultObjSigEnergy = Analog | WorkModeDependant,
        }

        /// <summary>
        /// Classes of alarm and intruder signals (the test flags of a signal apply to these).
        /// </summary>
        public enum SignalClassEnum
        {
            None = 0,
            Input = SIG_CLASS_INPUT,
            Generic = 2,
            Function = 4,
            Output = SIG_CLASS_OUTPUT,
            House = 8,
            Alarm = 9,
            Trouble = 10,
        }

        /// <summary>
        /// Classes of the digital signals of a Modbus device.
        /// </summary>
        public enum BinarySignalClassEnum
        {
            SwitchFromBit = SIG_CLASS_INPUT,
            PushButtMom = 5,
            OutDigital = SIG_CLASS_OUTPUT,
        }

        /// <summary>
        /// Classes of the analogue signals of a Modbus device.
        /// </summary>
        public enum AnalogSignalClassEnum
        {
            CursorBit = 2,
        }

        /// <summary>
        /// Work modes of a universal input, compared with the WorkMode asset's value.
        /// </summary>
        public static class WorkModeEnum
        {
            public const int DIGITAL_MODE = 1;
        }

        #region PrimaryAsset Constants
        public const string AssetIdentity = "Identity";
        public const string AssetModality = "Modality";
        public const string AssetIcon = "Icon";
        public const string AssetVarName = "VarName";
        public const string AssetVarType = "VarType";
        public const string AssetVarIndex = "VarIndex";
        public const string AssetOrdinal = "Ordinal";
        public const string AssetSigClass = "SigClass";
        public const string AssetTypeFlag = "TypeFlag";
        public const string AssetLabelUnit = "LabelUnit";
        public const string AssetWhenInvalid = "WhenInvalid";
        public const string AssetResolution = "Resolution";
        public const string AssetValueMin = "ValueMin";
        public const string AssetValueMax = "ValueMax";
        public const string AssetValueDefault = "ValueDefault";
        public const string AssetValueOffset = "ValueOffset";
        public const string AssetValueCheck = "ValueCheck";
        public const string AssetWorkMode = "WorkMode";
        public const string AssetMultiplier = "Multiplier";
        public const string AssetDupChannel = "DupChannel";
        public const string AssetDupGroup = "DupGroup";
        public const string AssetPriority = "Priority";
        public const string AssetLogSetting = "LogSetting";
        public const string AssetLogAvgTime = "LogAvgTime";
        public const string AssetLogEventDelta = "LogEventDelta";
        public const string AssetLogRelationship = "LogRelationship";
        public const string AssetEnableRealTime = "EnableRealTime";
        public const string AssetPhaseId = "PhaseId";
        public const string AssetDctVarName = "DctVarName";
        public const string AssetBitMask = "BitMask";
        public const string AssetStateLabel = "StateLabel";
        public const string AssetIdRef = "IdRef";
        #endregion

        #region PrimaryAsset Properties
        public AssetString Identity => GetManagedAsset(AssetIdentity) as AssetString;
        public AssetString Modality => GetManagedAsset(AssetModality) as AssetString;
        public AssetString Icon => GetManagedAsset(AssetIcon) as AssetString;
        public AssetString VarName => GetManagedAsset(AssetVarName) as AssetString;
        public AssetString VarType => GetManagedAsset(AssetVarType) as AssetString;
        public AssetString VarIndex => GetManagedAsset(AssetVarIndex) as AssetString;
        public AssetInt Ordinal => GetManagedAsset(AssetOrdinal) as AssetInt;
        public AssetInt SigClass => GetManagedAsset(AssetSigClass) as AssetInt;
        public AssetEnum<SignalTypeEnum> TypeFlag => GetManagedAsset(AssetTypeFlag) as AssetEnum<SignalTypeEnum>;
        public AssetString LabelUnit => GetManagedAsset(AssetLabelUnit) as AssetString;
        public AssetEnum<WhenInvalidActions> WhenInvalid => GetManagedAsset(AssetWhenInvalid) as AssetEnum<WhenInvalidActions>;
        public AssetEnum<ResolutionEnum> Resolution => GetManagedAsset(AssetResolution) as AssetEnum<ResolutionEnum>;
        public AssetDouble ValueMin => GetManagedAsset(AssetValueMin) as AssetDouble;
        public AssetDouble ValueMax => GetManagedAsset(AssetValueMax) as AssetDouble;
        public AssetDouble ValueDefault => GetManagedAsset(AssetValueDefault) as AssetDouble;
        public AssetDouble ValueOffset => GetManagedAsset(AssetValueOffset) as AssetDouble;
        public AssetDouble ValueCheck => GetManagedAsset(AssetValueCheck) as AssetDouble;
        public AssetInt WorkMode => GetManagedAsset(AssetWorkMode) as AssetInt;
        /// <summary>
        /// Factor from the raw value to the shown one (1/3600 shows seconds as hours).
        /// </summary>
        public AssetDouble Multiplier => GetManagedAsset(AssetMultiplier) as AssetDouble;
        /// <summary>
        /// Dupline channel and group the compilation gives the signal (255 and 0: none).
        /// </summary>
        public AssetInt DupChannel => GetManagedAsset(AssetDupChannel) as AssetInt;
        public AssetInt DupGroup => GetManagedAsset(AssetDupGroup) as AssetInt;
        public AssetInt Priority => GetManagedAsset(AssetPriority) as AssetInt;
        public AssetEnum<LogSignalSettings> LogSetting => GetManagedAsset(AssetLogSetting) as AssetEnum<LogSignalSettings>;
        public AssetInt LogAvgTime => GetManagedAsset(AssetLogAvgTime) as AssetInt;
        public AssetDouble LogEventDelta => GetManagedAsset(AssetLogEventDelta) as AssetDouble;
        public AssetString LogRelationship => GetManagedAsset(AssetLogRelationship) as AssetString;
        public AssetBool EnableRealTime => GetManagedAsset(AssetEnableRealTime) as AssetBool;
        /// <summary>
        /// Phase of the module group the signal belongs to (1 for signals outside a group).
        /// </summary>
        public AssetInt PhaseId => GetManagedAsset(AssetPhaseId) as AssetInt;
        // Name of the driver variable a DCT signal reads, and the bit it takes of it (-1: the whole variable).
        public AssetString DctVarName => GetManagedAsset(AssetDctVarName) as AssetString;
        public AssetInt BitMask => GetManagedAsset(AssetBitMask) as AssetInt;
        // Labels of a state signal's values, and the UId of the register signal a bit signal is taken from (-1: none).
        public SpecificAsset.AssetStateLabel StateLabel => GetManagedAsset(AssetStateLabel) as SpecificAsset.AssetStateLabel;
        public AssetInt IdRef => GetManagedAsset(AssetIdRef) as AssetInt;
        public void AddStateMap(System.Collections.Generic.IDictionary<int, string> map, int def = 0) => StateLabel.AddStateMap(map, def);
        #endregion

        /// <summary>
        /// The editors accept any value from -1e15 up to just under 1e15.
        /// </summary>
        private const double ValueLimit = 1e15;

        public SignalProperty(int id, int ownerId) : base(id, ownerId, SysName, "")
        {
            AddManagedAsset(new AssetString(AssetIdentity, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetModality, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetIcon, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetVarName, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetVarType, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetVarIndex, true, true, string.Empty));
            AddManagedAsset(new AssetInt(AssetOrdinal, true, false));
            AddManagedAsset(new AssetInt(AssetSigClass, true, true));
            AddManagedAsset(new AssetEnum<SignalTypeEnum>(AssetTypeFlag, true));
            AddManagedAsset(new AssetString(AssetLabelUnit, true, true, string.Empty));
            AddManagedAsset(new AssetEnum<WhenInvalidActions>(AssetWhenInvalid, true));
            AddManagedAsset(new AssetEnum<ResolutionEnum>(AssetResolution, true));
            AddManagedAsset(new AssetDouble(AssetValueMin, true, true, -ValueLimit, ValueLimit, 0));
            AddManagedAsset(new AssetDouble(AssetValueMax, true, true, -ValueLimit, ValueLimit, 1));
            AddManagedAsset(new AssetDouble(AssetValueDefault, true, true, -ValueLimit, ValueLimit, 0));
            AddManagedAsset(new AssetDouble(AssetValueOffset, true, true, -ValueLimit, ValueLimit, 0));
            AddManagedAsset(new AssetDouble(AssetValueCheck, true, true, -ValueLimit, ValueLimit, 1));
            AddManagedAsset(new AssetInt(AssetWorkMode, true, true));
            AddManagedAsset(new AssetDouble(AssetMultiplier, true, true, -ValueLimit, ValueLimit, 1));
            AddManagedAsset(new AssetInt(AssetDupChannel, true, false, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDupGroup, true, false, 0, int.MaxValue, 0));
            AddManagedAsset(new AssetInt(AssetPriority, true, true));
            AddManagedAsset(new AssetEnum<LogSignalSettings>(AssetLogSetting, true));
            AddManagedAsset(new AssetInt(AssetLogAvgTime, true, true));
            AddManagedAsset(new AssetDouble(AssetLogEventDelta, true, true, 0, ValueLimit, 1));
            AddManagedAsset(new AssetString(AssetLogRelationship, true, true, string.Empty));
            AddManagedAsset(new AssetBool(AssetEnableRealTime, true, true, false));
            AddManagedAsset(new AssetInt(AssetPhaseId, true, true, 0, int.MaxValue, 1));
            AddManagedAsset(new AssetString(AssetDctVarName, true, true, string.Empty));
            AddManagedAsset(new AssetInt(AssetBitMask, true, true, -1, int.MaxValue, -1));
            AddManagedAsset(new SpecificAsset.AssetStateLabel(AssetStateLabel, true));
            AddManagedAsset(new AssetInt(AssetIdRef, true, true, -1, int.MaxValue, -1));
            SetDefaults(new DefaultSettings());
        }

        /// <summary>
        /// The settings last taken as defaults; Reset goes back to them.
        /// </summary>
        private DefaultSettings _defaults;

        /// <summary>
        /// Takes the settings of the signal's object type as defaults and as values. A null
        /// settings object leaves the option as it is.
        /// </summary>
        public void SetDefaults(DefaultSettings settings)
        {
            if (settings == null)
                return;

            _defaults = settings;
            Identity.SetDefault(settings.Identity ?? string.Empty);
            Modality.SetDefault(settings.Modality ?? string.Empty);
            Icon.SetDefault(settings.Icon ?? string.Empty);
            VarName.SetDefault(settings.SignalVarName ?? string.Empty);
            VarType.SetDefault(settings.SignalVarType ?? string.Empty);
            VarIndex.SetDefault(settings.SignalVarIndex ?? string.Empty);
            Ordinal.SetDefault(0, int.MaxValue, settings.Ordinal);
            SigClass.SetDefault(0, int.MaxValue, settings.SigClass);
            TypeFlag.SetDefault(int.MinValue, int.MaxValue, settings.TypeFlag);
            LabelUnit.SetDefault(settings.LabelUnit ?? string.Empty);
            WhenInvalid.SetDefault(0, int.MaxValue, settings.WhenInvalid);
            Resolution.SetDefault(0, int.MaxValue, settings.Resolution);
            ValueMin.SetDefault(-ValueLimit, ValueLimit, settings.ValueMin, MeasureUnitSystemNames.None);
            ValueMax.SetDefault(-ValueLimit, ValueLimit, settings.ValueMax, MeasureUnitSystemNames.None);
            ValueDefault.SetDefault(-ValueLimit, ValueLimit, settings.ValueDefault, MeasureUnitSystemNames.None);
            ValueOffset.SetDefault(-ValueLimit, ValueLimit, settings.ValueOffset, MeasureUnitSystemNames.None);
            ValueCheck.SetDefault(-ValueLimit, ValueLimit, settings.ValueCheck, MeasureUnitSystemNames.None);
            WorkMode.SetDefault(0, int.MaxValue, settings.WorkMode);
            Priority.SetDefault(0, int.MaxValue, settings.Priority);
            LogSetting.SetDefault(0, int.MaxValue, settings.LogSetting);
            LogAvgTime.SetDefault(0, int.MaxValue, settings.LogAvgTime);
            LogEventDelta.SetDefault(0, ValueLimit, settings.logEventDelta, MeasureUnitSystemNames.None);
            LogRelationship.SetDefault(settings.LogRelationship ?? string.Empty);
            EnableRealTime.SetDefault(EnableRealTimeByDefault());
        }

        /// <summary>
        /// Signals flagged StateRealTime are logged in real time from their creation.
        /// </summary>
        public bool EnableRealTimeByDefault()
        {
            return TypeFlag.Value.HasFlag(SignalTypeEnum.StateRealTime);
        }

        /// <summary>
        /// Step of the value editors for the signal's resolution (1 for whole numbers, 0.1 for one
        /// decimal, ...).
        /// </summary>
        public double GetIncrement()
        {
            return GetResulutionStep((int)Resolution.Value);
        }

        /// <summary>
        /// Back to the settings of the signal's object type.
        /// </summary>
        protected override void Init()
        {
            SetDefaults(_defaults);
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SignalPropertyJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Identity = Identity.Value,
                Modality = Modality.Value,
                Icon = Icon.Value,
                VarName = VarName.Value,
                VarType = VarType.Value,
                VarIndex = VarIndex.Value,
                Ordinal = Ordinal.Value,
                SigClass = SigClass.Value,
                TypeFlag = (int)TypeFlag.Value,
                LabelUnit = LabelUnit.Value,
                WhenInvalid = (int)WhenInvalid.Value,
                Resolution = (int)Resolution.Value,
                ValueMin = ValueMin.Value,
                ValueMax = ValueMax.Value,
                ValueDefault = ValueDefault.Value,
                ValueOffset = ValueOffset.Value,
                ValueCheck = ValueCheck.Value,
                WorkMode = WorkMode.Value,
                Priority = Priority.Value,
                LogSetting = (int)LogSetting.Value,
                LogAvgTime = LogAvgTime.Value,
                LogEventDelta = LogEventDelta.Value,
                LogRelationship = LogRelationship.Value,
                EnableRealTime = EnableRealTime.Value,
                PhaseId = PhaseId.Value,
                Multiplier = Multiplier.Value,
                DupChannel = DupChannel.Value,
                DupGroup = DupGroup.Value
            };
        }

        /// <summary>
        /// Applies a content written by OnGetSerializedParameter (a snapshot); the ids stay.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var js = JsonConvert.DeserializeObject<SignalPropertyJson>(info.SerializedContent);
            if (js == null)
                return;

            Identity.Value = js.Identity;
            Modality.Value = js.Modality;
            Icon.Value = js.Icon;
            VarName.Value = js.VarName;
            VarType.Value = js.VarType;
            VarIndex.Value = js.VarIndex;
            Ordinal.Value = js.Ordinal;
            SigClass.Value = js.SigClass;
            TypeFlag.Value = (SignalTypeEnum)js.TypeFlag;
            LabelUnit.Value = js.LabelUnit;
            WhenInvalid.Value = (WhenInvalidActions)js.WhenInvalid;
            Resolution.Value = (ResolutionEnum)js.Resolution;
            ValueMin.Value = js.ValueMin;
            ValueMax.Value = js.ValueMax;
            ValueDefault.Value = js.ValueDefault;
            ValueOffset.Value = js.ValueOffset;
            ValueCheck.Value = js.ValueCheck;
            WorkMode.Value = js.WorkMode;
            Priority.Value = js.Priority;
            LogSetting.Value = (LogSignalSettings)js.LogSetting;
            LogAvgTime.Value = js.LogAvgTime;
            LogEventDelta.Value = js.LogEventDelta;
            LogRelationship.Value = js.LogRelationship;
            EnableRealTime.Value = js.EnableRealTime;
            PhaseId.Value = js.PhaseId;
            Multiplier.Value = js.Multiplier;
            DupChannel.Value = js.DupChannel;
            DupGroup.Value = js.DupGroup;
        }
    }
}
