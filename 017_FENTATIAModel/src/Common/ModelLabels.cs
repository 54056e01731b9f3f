/*
 * Defines ModelLabels, one closed set of names covering function parameters, runtime states,
 * wizard and discovery progress texts, colours, months, dimming curves and DALI option bits. No
 * member is given an explicit number, so each value is its position counted from zero:
 * HysteresysPerc is 0, and each later member is one more than the one declared before it. Some
 * members carry a TextValue attribute with a literal string and some carry a TextTableKey
 * attribute that names an entry of TextTableKey.IDs. Only Address carries both, and the rest carry
 * neither. The enum holds no logic of its own, only these names and their attached attribute
 * arguments.
 */
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using FENTATIA.ObjectModel;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// The enum has no explicit underlying type and no [Flags], so it is int-based and its members
    /// are consecutive integers, not bits. OR-ing two labels gives just another number that can
    /// equal an unrelated member: DelayOff (2) | Thresold (1) is 3, which is DelayOn. A field of
    /// this type that is never assigned holds 0 and reads as HysteresysPerc, so a default cannot be
    /// told apart from a deliberate choice of the first member.
    /// </summary>
    public enum ModelLabels
    {
        /// <summary>
        /// HysteresysPerc is member 0. DisablePIRModulesDuringDayTime, PirModuleProperties,
        /// GuideLightProperties, MailOptions, AllAddressMails, ArmingTimerSec and DisarmingTimerSec
        /// have a TextValue with this same argument, so that string on its own identifies none of
        /// these eight members.
        /// </summary>
        [TextValue("")]
        HysteresysPerc,
        /// <summary>
        /// Thresold, DelayOff and DelayOn are 1, 2 and 3. Because values are positional, inserting
        /// a member anywhere above the end shifts every member below it by one, and any number
        /// already stored for those members then names a different label. ToString and Enum.Parse
        /// use the identifiers exactly as spelled here, so renaming a member changes the text
        /// produced for it and breaks parsing of text written earlier.
        /// </summary>
        Thresold,
        DelayOff,
        DelayOn,
        DisableAutomationTimeout,
        TimeoutMin,
        SchedulerOf,
        /// <summary>
        /// AutoEscapeTimerMin has the value 7. AutoescapeTimerMin and AutoEscapeTimerMin2, declared
        /// further down, are separate members with their own later values. The first two differ
        /// only in letter case, so a case-sensitive Enum.Parse returns a different member for each
        /// spelling, and a comparison that ignores case cannot tell them apart.
        /// </summary>
        AutoEscapeTimerMin,
        ShortTimeMin,
        LongTimeMin,
        /// <summary>
        /// The C suffix is the only place these untagged members record a unit. TemperatureLow and
        /// TemperatureHigh, declared much later, are different members with different values and
        /// carry no suffix.
        /// </summary>
        TemperatureLowC,
        TemperatureHighC,
        /// <summary>
        /// PendingACK through DeactivatedWithoutMovement sit among timing and threshold parameters.
        /// The type does not separate state names from setting names, so code that accepts only one
        /// kind has to list the members it allows.
        /// </summary>
        PendingACK,
        Alarm,
        PreAlarm,
        Warning,
        AllArmed,
        Armed,
        Arming,
        DeactivatedWithMovement,
        DeactivatedWithoutMovement,
        /// <summary>
        /// DisarmingTimeSec and ArmingTimeSec are not the same members as ArmingTimerSec and
        /// DisarmingTimerSec further down. Those differ by one letter, carry a TextValue and have
        /// other values, so choose by the exact identifier.
        /// </summary>
        DisarmingTimeSec,
        ArmingTimeSec,
        FlashingTimeSec,
        FlashingSiren,
        SirenTimeSec,
        NightLevelThresholdLux,
        NightThreshold,
        /// <summary>
        /// Both the Hysteresis and the Hysteresys spellings occur in this enum, for example
        /// HysteresysValueForNightAndDayThresholdsSetInPercentage later on. Each spelling is its
        /// own member, so a search or parse has to use the exact one.
        /// </summary>
        HysteresisValueForNightThresholdsSetInPer,
        CloudFilterSec,
        TurnOnInNightCondition,
        SwitchTheLightOnAtNightTime,
        SwitchTheLightOFFAtDayTime,
        TurnOffOnDayCondition,
        DisablePIRDuringDayTime,
        /// <summary>
        /// An attribute never changes a value. DisablePIRDuringDayTime is 34, this tagged member is
        /// 35 and EnergySaveTimeout below it is 36.
        /// </summary>
        [TextValue("")]
        DisablePIRModulesDuringDayTime,
        EnergySaveTimeout,
        EnergySaveDelay,
        AllowPirToSwitchOn,
        ActionOnPirMov,
        MaxLuxForConstantLight,
        /// <summary>
        /// Memory, AlwaysOn, AlwaysOff and ConstantLight are consecutive. A range test from Memory
        /// to ConstantLight covers exactly these four, and a member inserted between them would
        /// widen that test without any error.
        /// </summary>
        Memory,
        AlwaysOn,
        AlwaysOff,
        ConstantLight,
        AllowToChangeScene,
        AllowToSaveScene,
        EnableHWShortCircuitProtection,
        RampTime,
        LoadType,
        SerialTime,
        IsSequence,
        IsTiltEnable,
        IsSafeStateUp,
        EnableFullUpDown,
        /// <summary>
        /// The wind members here use MS and Sec suffixes. StrongWindDelayMin, WeakWindDelayMin,
        /// WindThersholdOffMeterSec and WindThresholdOnMeterSec, declared later, are distinct
        /// members for other units, and their values do not follow on from these.
        /// </summary>
        StrongWindThresholdMS,
        StrongWindDelaySec,
        WeakWindThresholdMS,
        WeakWindDelaySec,
        EventLowSpeedOff,
        EventLowSpeedOn,
        SequenceReset,
        SequenceRecycle,
        ThresoldDegrees,
        DelaySec,
        OverTemperatureAction,
        UnderTemperatureAction,
        OffsetValueDegrees,
        ReferencePerc,
        AntifreezeDegrees,
        UseCommonSetpoints,
        /// <summary>
        /// The T members are declared from 3 down to 1, first for Cool and then for Heat.
        /// CoolT1Degrees therefore has the highest value of its three, and CoolT1Degrees + 1 is
        /// HeatT3Degrees, not CoolT2Degrees.
        /// </summary>
        CoolT3Degrees,
        CoolT2Degrees,
        CoolT1Degrees,
        HeatT3Degrees,
        HeatT2Degrees,
        HeatT1Degrees,
        OverHeatAction,
        UnderHeatAction,
        OverCoolAction,
        UnderCoolAction,
        ShowTSystem,
        /// <summary>
        /// Delta1Degrees through Delta4Degrees run upward, so Delta1Degrees + (n - 1) gives the nth
        /// one for n from 1 to 4. For example, n = 3 gives Delta1Degrees + 2, which is
        /// Delta3Degrees.
        /// </summary>
        Delta1Degrees,
        Delta2Degrees,
        Delta3Degrees,
        Delta4Degrees,
        /// <summary>
        /// Within each pair the Off member comes before the On member: CoolOffPercentage is one
        /// less than CoolOnPercentage, and HeatOffPercentage is one less than HeatOnPercentage.
        /// </summary>
        CoolOffPercentage,
        CoolOnPercentage,
        HeatOffPercentage,
        HeatOnPercentage,
        /// <summary>
        /// PidParameterK1 to K3 are ascending and adjacent. ProportionalCoefficient,
        /// IntegralCoefficient and DerivativeCoefficient, declared later, are separate members in a
        /// different order, with MaxIntegralError between them.
        /// </summary>
        PidParameterK1,
        PidParameterK2,
        PidParameterK3,
        HeatHighLimitDegrees,
        HeatLowLimitDegrees,
        CoolHighLimitDegrees,
        CoolLowLimitDegrees,
        CoolTimeOn,
        CoolTimeOff,
        HeatTimeOn,
        HeatTimeOff,
        CoolSafeMode,
        HeatSafeMode,
        HeatingThresholdDegrees,
        CoolingThresholdDegrees,
        Interval,
        /// <summary>
        /// The argument "On" given to eOn is also given to On, which is declared much later and has
        /// another value, so the text alone does not say which member it came from. eOff, tagged
        /// "Off", and the untagged Off are likewise two separate members.
        /// </summary>
        [TextValue("On")]
        eOn,
        EveryChange,
        StartWithOn,
        StartWithOff,
        [TextValue("Off")]
        eOff,
        IntervalType,
        DelayType,
        OscillatorType,
        TOn,
        Options,
        TOff,
        TOnSec,
        TOffSec,
        AutoescapeTimerMin,
        EnableFullOpenClose,
        Fixed,
        NotAvailable,
        LowTemperatureAction,
        HighTemperatureAction,
        Delay,
        AutoEscapeTimerMin2,
        ReverseMotorTimeSec,
        MotorDirection,
        RunningMotorTimeSec,
        InputType,
        /// <summary>
        /// NormalyOpen comes directly before NormalyClose, and Anticlockwise directly before
        /// Clockwise. Within each pair the second is the first + 1.
        /// </summary>
        NormalyOpen,
        NormalyClose,
        ReleModule,
        Anticlockwise,
        Clockwise,
        /// <summary>
        /// The CurveAt members are declared in the order 10, 30, 70, 50, 90, 0, 5 percent.
        /// Comparing their enum values therefore does not sort them by percentage, and
        /// CurveAt0PercentVolt is not the lowest of the seven.
        /// </summary>
        Curve,
        CurveAt10PercentVolt,
        CurveAt30PercentVolt,
        CurveAt70PercentVolt,
        CurveAt50PercentVolt,
        CurveAt90PercentVolt,
        CurveAt0PercentVolt,
        CurveAt5PercentVolt,
        AutoFeedback,
        /// <summary>
        /// Low, Med and High are not adjacent: Filter and TestButtonTimeout sit between Low and
        /// Med. A range test from Low to High also matches those two members.
        /// </summary>
        Low,
        Filter,
        TestButtonTimeout,
        Med,
        High,
        AutoFeedbackOn,
        AutoFeedbackOff,
        OnBlinking,
        OffBlinking,
        GuideLight,
        GuideLightOn,
        GuideLightOff,
        AvailableModes,
        /// <summary>
        /// Push, Switch and Pir are separate members from PushMode and from AvailableModes and
        /// AvailableMode, even where the names overlap.
        /// </summary>
        Push,
        Switch,
        Pir,
        PushMode,
        TransferMode,
        SmartDuplineTransferMode,
        DuplineTransferMode,
        Inverted,
        NegativeLogic,
        PositiveLogic,
        ForceEvent,
        Force,
        NotForce,
        EnableInPrearming,
        DisableInPrearming,
        Flashing,
        /// <summary>
        /// False comes directly before True, so True is False + 1. Neither member is 0 or 1, so
        /// casting a bool or a 0/1 integer to this enum does not yield False or True.
        /// </summary>
        False,
        True,
        AllowRestartSequence,
        /// <summary>
        /// Disabled comes directly before Enabled, the same order as NegativeLogic/PositiveLogic
        /// and Force/NotForce above. EnabledLowerCase and DisabledLowerCase, near the end, are
        /// separate members, declared in the opposite order.
        /// </summary>
        Disabled,
        Enabled,
        LongClickActivation,
        ShortClick,
        LongClick,
        ShortClickMode,
        LongClickMode,
        LongActivationSec,
        VeryLongActivationSec,
        EnergySaveTimerReload,
        TempAutomatismDisable,
        FilterDelay,
        Percentage,
        EventOff,
        EventOn,
        DisableTheRechargeLogic,
        EnableTheRechargeLogic,
        NotRecharge,
        Recharge,
        WindThersholdOffMeterSec,
        WindThresholdOnMeterSec,
        PulsesWeight,
        AnalogueVoltOptions,
        MeasureUnit,
        UserRange,
        ValueRangeVolt,
        /// <summary>
        /// Of the Options and ModuleProperties members around here, only PirModuleProperties and
        /// GuideLightProperties carry a TextValue. The rest have no attribute.
        /// </summary>
        [TextValue("")]
        PirModuleProperties,
        [TextValue("")]
        GuideLightProperties,
        AnalogueLuxmeterOptions,
        AnalogueThermistorOptions,
        AnalogueOptions,
        AnaloguePotentiometerOptions,
        AnalogueTemperatureOptions,
        AnalogueHumidityOptions,
        DimmerModuleProperties,
        TemdisModuleProperties,
        ReleModuleProperties,
        WhiteGuideLight,
        /// <summary>
        /// PhoneNumber, the two Modbus master members and SMSOptions are adjacent.
        /// ModuleModbusRtuOptions, ModuleModbusGroupsOptions and ModuleModbusTcpIpOptions, declared
        /// later, are different members that carry TextTableKey attributes.
        /// </summary>
        PhoneNumber,
        ModbusMasterRTU,
        ModbusMasterTCPIP,
        SMSOptions,
        FlashingTimeMin,
        AvailableMode,
        TiltMotorTimeSec,
        IsFullTiltEnable,
        EventLowSpeedTiltOff,
        EventLowSpeedTiltOn,
        ForceConditionsDisabled,
        ForceConditionsEnabled,
        EventOnTilt,
        EventOffTilt,
        DisableTimeoutMin,
        /// <summary>
        /// ScenarioAtNightTimePercentage and ScenarioAdNightTimePercentage differ by one letter but
        /// are two members with consecutive values.
        /// </summary>
        ScenarioAtNightTimePercentage,
        ScenarioAdNightTimePercentage,
        ScenarioAdDayTimePercentage,
        ScenarioPercentage,
        DimmerPercentage,
        /// <summary>
        /// SoftSceneStop comes before SoftSceneStart, tagged "SS_Stop" and "SS_Start". The
        /// per-scene SoftSceneStartS1 to SoftSceneStopS5 members are declared much later and are
        /// independent of these two.
        /// </summary>
        [TextValue("SS_Stop")]
        SoftSceneStop,
        [TextValue("SS_Start")]
        SoftSceneStart,
        OnEsTimerAllDay,
        OnEsTimerDay,
        OnEsTimerNight,
        HysteresysValueForNightAndDayThresholdsSetInPercentage,
        LightLevelAtTheBeginningOfTheNightTime,
        EventOnNightBegin,
        LightLevelAtTheEndOfTheNightTime,
        EventOnNightEnd,
        VoltageVolt,
        OutChUsed,
        InChUsed,
        LiveConsumption,
        CurrentMA,
        ConsumptionMA,
        /// <summary>
        /// Address is the only member with both attributes: TextValue with "ADR" and TextTableKey
        /// with Short_Address. Any reader of one attribute sees its own argument, so the two can
        /// yield different strings for the same member.
        /// </summary>
        [TextValue("ADR")]
        [TextTableKey(TextTableKey.IDs.Short_Address)]
        Address,
        OnlyForRollerblindWithTilt,
        /// <summary>
        /// From NetworkAndModuleDiscovery to Modules, each member carries a TextTableKey whose IDs
        /// name is spelled differently from the member. For example, MerginingNetworksData uses
        /// Mergin_the_selected_networks_s_data, so the key can only be found through the attribute,
        /// not derived from the identifier.
        /// </summary>
        [TextTableKey(TextTableKey.IDs.Network_And_Module_Discovery)]
        NetworkAndModuleDiscovery,
        [TextTableKey(TextTableKey.IDs.Searching_Submasters)]
        SearchingSubmasters,
        [TextTableKey(TextTableKey.IDs.Searching_Modules)]
        SearchingModules,
        [TextTableKey(TextTableKey.IDs.Automatic_merge_of_discovered_modules)]
        AutomaticMergingModules,
        [TextTableKey(TextTableKey.IDs.User_matching_of_discovered_modules)]
        UserMatchingModules,
        [TextTableKey(TextTableKey.IDs.Apply_changes)]
        ApplyingChanges,
        [TextTableKey(TextTableKey.IDs.Mergin_the_selected_networks_s_data)]
        MerginingNetworksData,
        [TextTableKey(TextTableKey.IDs.Mergin_the_selected_modules_data)]
        MerginingModulesData,
        [TextTableKey(TextTableKey.IDs.Networks)]
        Networks,
        [TextTableKey(TextTableKey.IDs.Found)]
        Found,
        [TextTableKey(TextTableKey.IDs.Networks_no_item)]
        NetworksNoIt,
        [TextTableKey(TextTableKey.IDs.Synchronizing_the)]
        SynchronizingThe,
        [TextTableKey(TextTableKey.IDs.the_selected_networks)]
        NetworksSynchronized,
        [TextTableKey(TextTableKey.IDs.Modules)]
        Modules,
        /// <summary>
        /// OverrideThresoldDegrees and HysteresysForOverrideThresholdPerc have later unit-less
        /// counterparts, HysteresysForOverrideThreshold and HysteresysForMaxTemperature, which are
        /// distinct members.
        /// </summary>
        OverrideThresoldDegrees,
        HysteresysForOverrideThresholdPerc,
        MaxValue,
        MinValue,
        DefaultValue,
        ShortPulseChange,
        LongPulseChange,
        VeryLongPulse,
        HysteresysForMaxTemperaturePerc,
        MinCelsius,
        MaxCelsius,
        AnaloguePercentage,
        SafetyPositionIsFullyWrapped,
        EnableFullyUpAndDownCommands,
        OverwriteOtherAutomations,
        WantedPositionWhenItStopsRaining,
        WantedPositionWhenItStartsRaining,
        /// <summary>
        /// These alarm-state names follow the earlier PendingACK group but are not adjacent to it,
        /// so no single value range covers both groups.
        /// </summary>
        WaitingForAResetAndWasInAlarm,
        InAlarmInAtLeastOneZone,
        Disarming,
        ArmingWithOneSensorActive,
        ArmedInAtLeastOneZone,
        ArmedInAllTheZones,
        ArmingInAtLeastOneZone,
        /// <summary>
        /// Diagnostic through DelayOnTimer mix value names (LuxValue, WindValue, TemperatureValue)
        /// with system-name labels. The declaration order carries no grouping beyond what the
        /// identifiers say.
        /// </summary>
        Diagnostic,
        FunctionState,
        Set,
        EnergySaveTimer,
        LuxValue,
        DiagnosticFlag,
        AutogalroTianableTimer,
        LuxIntervalSystemName,
        ResetTimer,
        SirenTimer,
        WindValue,
        MovementPosition,
        WindIntervalSystemName,
        TemperatureIntervalSystemName,
        TemperatureValue,
        MovementValue,
        TiltValue,
        DelayOffTimer,
        DelayOnTimer,
        TimerType,
        EnergyMeterOptions,
        AlarmState,
        SirenTOffSec,
        SirenTOnSec,
        ThresoldActive,
        ThresoldDeactive,
        OutputWhenComparatorIsOff,
        OutputWhenComparatorIsOn,
        AllNumbers,
        CheckInboundSMSForPassword,
        MakeDialupBeforeSendingSms,
        EraseSmsOnSimcardByRestart,
        /// <summary>
        /// MailOptions and AllAddressMails take the TextValue argument already noted at
        /// HysteresysPerc. They come right after the SMS members CheckInboundSMSForPassword through
        /// EraseSmsOnSimcardByRestart.
        /// </summary>
        [TextValue("")]
        MailOptions,
        [TextValue("")]
        AllAddressMails,
        /// <summary>
        /// SharedT1Degrees to SharedT3Degrees ascend, the opposite of the CoolT and HeatT Degrees
        /// members above. Offset arithmetic valid for one of these groups does not carry over to
        /// the other.
        /// </summary>
        SharedT1Degrees,
        SharedT2Degrees,
        SharedT3Degrees,
        DeltaDegrees,
        OverTemperatureThreshold,
        UnderTemperatureThreshold,
        Temperature,
        CurtainPosition,
        TiltingPosition,
        EventReport,
        HistoryReport,
        WorkModality,
        TemperatureRoom,
        TemperatureSystem,
        TemperatureExternal,
        HeatThresoldActive,
        CoolThresoldActive,
        ControlType,
        Reference1,
        Reference2,
        ActiveOutput,
        Scheduler,
        UseAsLevelCalendar,
        AnalogueInputValue,
        ProportionalValue,
        IntegrativeValue,
        DerivativeValue,
        EnablePid,
        BandCeliusDegree,
        InvalidState,
        DimmerLux,
        ScenarioAdNightTimeLux,
        ScenarioAdDayTimeLux,
        /// <summary>
        /// Three members share the OutputStatusIfDuplineBusIsFaulty stem: this one with Percentage,
        /// and the Degree and unsuffixed ones declared further down. Each has its own value.
        /// </summary>
        OutputStatusIfDuplineBusIsFaultyPercentage,
        /// <summary>
        /// ThresoldLux uses the identifier spelling Thresold, while its key is
        /// TextTableKey.IDs.Threshold_lux. The attribute has to be read to reach the key.
        /// </summary>
        [TextTableKey(TextTableKey.IDs.Threshold_lux)]
        ThresoldLux,
        LuxSet,
        /// <summary>
        /// CoolT3 to HeatT1 repeat the order of the Degrees members declared above, without the
        /// suffix. They are new members, and CoolT3 is not equal to CoolT3Degrees.
        /// </summary>
        CoolT3,
        CoolT2,
        CoolT1,
        HeatT3,
        HeatT2,
        HeatT1,
        OffsetValue,
        Max,
        Min,
        Band,
        Antifreeze,
        TemperatureLow,
        TemperatureHigh,
        OutputStatusIfDuplineBusIsFaultyDegree,
        OutputStatusIfDuplineBusIsFaulty,
        Feedback,
        Hysteresys,
        EnableHysteresysAsOffsetValue,
        CO2Options,
        EnableClickCommand,
        IsResetCommandEnabled,
        RollerBindWindowWorkMode,
        /// <summary>
        /// The roller blind command labels with Short_ and Long_ prefixes are not sorted by prefix:
        /// Long_ members come before Short_ ones, and both kinds appear again below. A prefix check
        /// on ToString is the only simple way to split them.
        /// </summary>
        Long_StartTiltTo100AndReverse,
        Long_StartMovementTo0AndReverse,
        Long_StartMovementTo0,
        Long_StartMovementTo100,
        NoAction,
        Short_StepTiltTo100,
        Short_StepTiltTo0,
        Short_ResetpositionTo0,
        Short_ResetPositionTo100,
        Short_FullPositionTo100,
        Short_StepPositionTo100,
        Short_FullTiltTo0,
        Short_FullTiltTo100,
        Short_FullTiltTo100AndReverse,
        Short_FullPositionTo0,
        Short_FullPositionTo0AndReverse,
        Short_StepPositionTo0,
        Short_FullTiltTo0Stop,
        Short_FullTiltTo100Stop,
        Long_StartMovementTo0Stop,
        Long_StartMovementTo100Stop,
        Long_FullTiltTo0Stop,
        Long_FullTiltTo100Stop,
        Long_FullTiltTo0,
        Long_FullTiltTo100,
        DownRunningMotorTimeSec,
        UpRunningMotorTimeSec,
        Short_MovementToXXYY,
        Short_MovementToXX,
        /// <summary>
        /// Stop is tagged with TextTableKey Stop. The W variants that follow are separate members
        /// from the plain Short_ and Long_ position commands above.
        /// </summary>
        [TextTableKey(TextTableKey.IDs.Stop)]
        Stop,
        Short_ResetpositionWTo0,
        Short_ResetPositionWTo100,
        Short_FullPositionWTo0,
        Short_FullPositionWTo100,
        Short_FullPositionWTo0AndReverse,
        Short_StepPositionWTo0,
        Short_StepPositionWTo100,
        Long_StartMovementWTo0Stop,
        Long_StartMovementWTo100Stop,
        Long_StartMovementWTo0AndReverse,
        Long_StartMovementWTo0,
        Long_StartMovementWTo100,
        ActiveStep,
        /// <summary>
        /// The TextValue arguments here include units in the text, "(sec)" and "(lux)", that the
        /// identifier Level does not contain.
        /// </summary>
        [TextValue("Step Delay (sec)")]
        StepDelaySec,
        UseOnlyTwoSignals,
        MovementAndTilt,
        [TextValue("Level (lux)")]
        Level,
        Short,
        EventToggle,
        ShortRise,
        Long,
        VeryLong,
        EnergySave,
        EnableStopAutomations,
        EnableIntelligentSequence,
        /// <summary>
        /// ArmingTimerSec and DisarmingTimerSec take the TextValue argument already noted at
        /// HysteresysPerc and are distinct from ArmingTimeSec and DisarmingTimeSec near the top.
        /// </summary>
        [TextValue("")]
        ArmingTimerSec,
        [TextValue("")]
        DisarmingTimerSec,
        AdjustmentState,
        UsingThisCalendarForCommandAndDisableSignals,
        PirRetriggersOnlyIfDimmerIsOff,
        NetworkFullWarningPart1,
        NetworkFullWarningPart2,
        ManualHeat,
        ManualCool,
        EnableRetriggerEnergySave,
        RecycleDelay,
        RelativeMaxPercentage,
        RelativeMinPercentage,
        HeatingSetpointValue,
        CoolingSetpointValue,
        /// <summary>
        /// The DimmerInterface members are declared in the order 1, 3, 2, 4. DimmerInterface1 + 1
        /// is therefore DimmerInterface3, and interface numbers cannot be computed by adding an
        /// offset.
        /// </summary>
        DimmerInterface1,
        DimmerInterface3,
        DimmerInterface2,
        DimmerInterface4,
        Off,
        S1,
        ToggleOffS1,
        S2,
        S4,
        S3,
        FullPercentage,
        S5,
        SelectDimmerInterface,
        T1,
        T2,
        T3,
        Text,
        PowerOnLevel,
        FailDaliLevel,
        VeryLongPulseChange,
        NumberOfCurvePoints,
        MaxInput,
        MinInput,
        AvgOffsetConverted,
        DiffABInput,
        StartFromMaxValue,
        EnableScale,
        EnableRestore,
        IsRolloverEnabled,
        IntervalTimeMin,
        DeltaValue,
        RolloverEvent,
        FeedbackStatus,
        ResetValue,
        DeltaTimeMin,
        EnableRollOver,
        HysteresysForMaxTemperature,
        HysteresysForOverrideThreshold,
        SystemTemperatureFunctionAlwaysActive,
        ManualHeatOffset,
        /// <summary>
        /// The Heat and Cool offset captions contain the degree sign "°". Any text written from
        /// these arguments has to use an encoding that can carry that character.
        /// </summary>
        [TextValue("Heat T1 offset (°C)")]
        HeatT1Offset,
        [TextValue("Heat T2 offset (°C)")]
        HeatT2Offset,
        [TextValue("Heat T3 offset (°C)")]
        HeatT3Offset,
        ManualCoolOffset,
        [TextValue("Cool T1 offset (°C)")]
        CoolT1Offset,
        [TextValue("Cool T2 offset (°C)")]
        CoolT2Offset,
        [TextValue("Cool T3 offset (°C)")]
        CoolT3Offset,
        SetpointValue,
        /// <summary>
        /// The coefficients are declared as Derivative, MaxIntegralError, Integral and
        /// Proportional. The order is not P, I, D, so do not index into them by position.
        /// </summary>
        DerivativeCoefficient,
        MaxIntegralError,
        IntegralCoefficient,
        ProportionalCoefficient,
        SamplingTimeSec,
        MaximumOutputValue,
        MinimumOutputValue,
        MinimumAnalogueInput,
        MaximumAnalogueInput,
        InputOffset,
        DefaultOut,
        AnaloguePidValue,
        AnaloguePidInputValue,
        ResetMode,
        Reset0,
        Reset100,
        LinearizedMinOutputValue,
        LinearizedMaxOutputValue,
        ResetOutput,
        SetValuesAreLinkedTogether,
        CoolOutValue,
        HeatOutValue,
        /// <summary>
        /// OutputMinRange and OutputMaxRange carry spaced captions. RecalcOutputRangeMax and
        /// RecalcOutputRangeMin below are declared Max first.
        /// </summary>
        [TextValue("Minimum output value")]
        OutputMinRange,
        [TextValue("Maximum output value")]
        OutputMaxRange,
        ErrorValue,
        WorkHoursLimitMin,
        /// <summary>
        /// Unlike the spaced captions elsewhere, the TextValue arguments of the WorkHourSetting
        /// members and WorkHoursLimitHour are strings ending in ".txt". Keep them byte for byte
        /// when editing.
        /// </summary>
        [TextValue("wh_setting_min.txt")]
        WorkHourSettingMinute,
        [TextValue("wh_setting_hours_1.00.txt")]
        WorkHourSettingHour60,
        [TextValue("wh_setting_hours_1.txt")]
        WorkHourSettingHour100,
        ExternalRange,
        ErrorState,
        RecallOutputRange,
        /// <summary>
        /// NumOutputToActivate and NumOutputIfError carry the same text as their identifiers, and
        /// so do ResetValueMin, ResetValueHour, Toggle and Multiplier below. For these, ToString
        /// and the attribute give identical strings.
        /// </summary>
        [TextValue("NumOutputToActivate")]
        NumOutputToActivate,
        [TextValue("NumOutputIfError")]
        NumOutputIfError,
        [TextValue("Instant priority update")]
        InstantPriorityUpdate,
        [TextValue("External min range")]
        ExternalMinRange,
        [TextValue("External max range")]
        ExternalMaxRange,
        [TextValue("Input Range Min")]
        InputRangeMin,
        [TextValue("Input Range Max")]
        InputRangeMax,
        [TextValue("Fail State")]
        FailState,
        [TextValue("wh_limit_hours.txt")]
        WorkHoursLimitHour,
        [TextValue("Recalc output Range Max")]
        RecalcOutputRangeMax,
        [TextValue("Recalc output Range Min")]
        RecalcOutputRangeMin,
        [TextValue("Toggle")]
        Toggle,
        [TextValue("On")]
        On,
        WarningLimit,
        [TextValue("Work Hours Counter")]
        WorkHourCounter,
        [TextValue("Average Offset")]
        AvgOffset,
        [TextValue("Control Mode")]
        ControlMode,
        AlarmStatus,
        [TextValue("ResetValueMin")]
        ResetValueMin,
        [TextValue("Function code")]
        FunctionCode,
        [TextValue("Number of word")]
        NumberOfWord,
        [TextValue("Multiplier")]
        Multiplier,
        [TextValue("ResetValueHour")]
        ResetValueHour,
        DimmerPercentageZone2,
        DimmerPercentageZone1,
        SetupFlags,
        MaxRefPercentage,
        RefZone2Percentage,
        RefZone1Percentage,
        LightLevel,
        /// <summary>
        /// LightLevel is untagged, while LightLevelAtDayTime and LightLevelAtNightTime carry
        /// captions with a "(%)" unit.
        /// </summary>
        [TextValue("Light Level at day time (%)")]
        LightLevelAtDayTime,
        [TextValue("Light Level at night time (%)")]
        LightLevelAtNightTime,
        DeviceId,
        DownRegulationTimeSec,
        SetDuplineChannel,
        Scenario2,
        Scenario1,
        UseAutoScenarios,
        LuxLevelOff,
        LuxLevelOn,
        RunningTimeUp,
        RunningTimeDown,
        LuxLevelDownLux,
        LuxLevelUpLux,
        TemperatureClose,
        TemperatureOpen,
        RoomTemperature,
        RoomTemperatureAndFloorMonitoring,
        FloorTemperature,
        FloorMinTemperature,
        FloorMaxTemperature,
        HeatSafety,
        TemperatureRangeMin,
        TemperatureRangeMax,
        TemperatureSetpoint,
        HeatOutputPercentageOnSensorFail,
        AntifreezeTemperature,
        EnergySaveTemperatureSetpoint,
        EnergySaveTemperatureRangeMax,
        EnergySaveTemperatureRangeMin,
        PositiveIncrementsOnly,
        HeatingEnergySaveSetpointValue,
        CoolingEnergySaveSetpointValue,
        EnergyMeter,
        GlassSwitch,
        IsTiltingBlinds,
        StrongWindDelayMin,
        WeakWindDelayMin,
        DownWhenMinus,
        UpWhenGreater,
        ForAtLeastMin,
        TemperatureFloor,
        TemperatureSet,
        ActiveTemperatureSet,
        UpFilterTimeMin,
        DownFilterTimeMin,
        CloseWhenHigher,
        OpenWhenLower,
        CloseFilterTimeMin,
        OpenFilterTimeMin,
        UpWhenMinus,
        DownWhenGreater,
        Custom,
        /// <summary>
        /// The LED and RLC curve members here are declared in a different order from the
        /// DimmingCurve members at the end of the enum. Their positions do not correspond.
        /// </summary>
        LedUkWiredTraling,
        LedBeWiredLeading,
        Led3WiredOsramLeading,
        Led2RlcLeadingWiredPhilips,
        Led1Wired,
        RlcTrailingWired,
        /// <summary>
        /// These curve members run from Min60Max150 down to Min20Max150, while the later
        /// DimmingCurve block starts at Min30 and then goes 20, 25, 35 up to 60. No fixed offset
        /// converts a member of one block into its counterpart in the other.
        /// </summary>
        Min60Max150,
        Min55Max150,
        Min50Max150,
        Min45Max150,
        Min40Max150,
        Min35Max150,
        Min30Max150,
        Min25Max150,
        Min20Max150,
        /// <summary>
        /// The order here is Trailing, Leading, Auto, but the later AngleType members run Auto,
        /// TrailingEdge, LeadingEdge. Map between the two sets by name, not by position.
        /// </summary>
        Trailing,
        Leading,
        Auto,
        SignalWithoutCannel1,
        SignalWithoutCannel2,
        OutputRanges,
        /// <summary>
        /// IntegerSigned, IntegerUnsigned, FloatSinglePrec and FloatDoublePrec are adjacent, so
        /// IntegerSigned + k for k from 0 to 3 walks them in that order.
        /// </summary>
        IntegerSigned,
        IntegerUnsigned,
        FloatSinglePrec,
        FloatDoublePrec,
        ForceOutputUpdate,
        FaultOutputs,
        ServiceOutputs,
        AvailableOutputs,
        ConnectedOutputs,
        OutputsActivated,
        OutputsToActivate,
        DataType,
        ModbusMap,
        ModbusRegister,
        BacnetMap,
        WirelessParams,
        InvalidDepthLenght,
        /// <summary>
        /// ValidateConfiguration through OccupiedOutputChannels carry TextTableKey attributes,
        /// except OutputOffset and Ok, which carry none.
        /// </summary>
        [TextTableKey(TextTableKey.IDs.Validate_configuration)]
        ValidateConfiguration,
        [TextTableKey(TextTableKey.IDs.Abort_by_user)]
        AbortByUser,
        [TextTableKey(TextTableKey.IDs.Inizializing_structures)]
        InizializingStructures,
        [TextTableKey(TextTableKey.IDs.Saving_configuration)]
        SavingConfiguration,
        [TextTableKey(TextTableKey.IDs.Validation_error)]
        ValidationError,
        OutputOffset,
        [TextTableKey(TextTableKey.IDs.Calculate_channels)]
        CalculateChannels,
        Ok,
        [TextTableKey(TextTableKey.IDs.Full_module_address)]
        FullModuleAddress,
        [TextTableKey(TextTableKey.IDs.Full_input_channels)]
        FullInputChannels,
        [TextTableKey(TextTableKey.IDs.Full_output_channels)]
        FullOutputChannels,
        [TextTableKey(TextTableKey.IDs.Max_current_exceeded)]
        MaxCurrentExceeded,
        [TextTableKey(TextTableKey.IDs.Calculate_groups)]
        CalculateGroups,
        [TextTableKey(TextTableKey.IDs.Occupied_module_address)]
        OccupiedModuleAddress,
        [TextTableKey(TextTableKey.IDs.Occupied_input_channels)]
        OccupiedInputChannels,
        [TextTableKey(TextTableKey.IDs.Occupied_output_channels)]
        OccupiedOutputChannels,
        [TextTableKey(TextTableKey.IDs.Out)]
        Out,
        [TextTableKey(TextTableKey.IDs.In)]
        In,
        [TextTableKey(TextTableKey.IDs.Module_ModbusRtu_options)]
        ModuleModbusRtuOptions,
        [TextTableKey(TextTableKey.IDs.Module_ModbusGroups_options)]
        ModuleModbusGroupsOptions,
        [TextTableKey(TextTableKey.IDs.Module_ModbusTcpIp_options)]
        ModuleModbusTcpIpOptions,
        [TextTableKey(TextTableKey.IDs.DCT_Service_unavailable)]
        DctServiceUnavailable,
        /// <summary>
        /// Each colour member carries a TextTableKey of the same name. The colours are not in any
        /// numeric order, so a colour cannot be derived from an index.
        /// </summary>
        [TextTableKey(TextTableKey.IDs.Purple)]
        Purple,
        [TextTableKey(TextTableKey.IDs.White)]
        White,
        [TextTableKey(TextTableKey.IDs.Yellow)]
        Yellow,
        [TextTableKey(TextTableKey.IDs.Pink)]
        Pink,
        [TextTableKey(TextTableKey.IDs.Cyano)]
        Cyano,
        [TextTableKey(TextTableKey.IDs.Orange)]
        Orange,
        [TextTableKey(TextTableKey.IDs.Blue)]
        Blue,
        [TextTableKey(TextTableKey.IDs.Green)]
        Green,
        [TextTableKey(TextTableKey.IDs.Red)]
        Red,
        /// <summary>
        /// WarningLimitReached carries TextTableKey.IDs.Warning, while the Warning member near the
        /// top carries no attribute. The key alone does not lead back to the member named Warning.
        /// </summary>
        [TextTableKey(TextTableKey.IDs.Default_output_status_use_threshold_value)]
        DefaultOutputStatusValued,
        [TextTableKey(TextTableKey.IDs.Error_output)]
        ErrorOutput,
        [TextTableKey(TextTableKey.IDs.Warning)]
        WarningLimitReached,
        WorkHoursLimit,
        [TextTableKey(TextTableKey.IDs.Error_Driver_DCT_not_valid)]
        DriverDctNotValid,
        WorkingTimeLimit,
        SetpointValueHeating,
        SetpointValueCooling,
        MessageTextOldDriverWarning,
        ResponseMessageTextOldDriverWarning,
        [TextTableKey(TextTableKey.IDs.Calculating_sb_2_data_for_Cpy24_file)]
        CalculatingSb2Cpy24Data,
        [TextTableKey(TextTableKey.IDs.Downloading_Cpy_configuration)]
        DownloadingCPYConfiguration,
        [TextTableKey(TextTableKey.IDs.Founds)]
        Founds,
        [TextTableKey(TextTableKey.IDs.submasters)]
        Submasters,
        ConfigurationNotCompiled,
        ShwebInfoEmptyInConfiguration,
        /// <summary>
        /// January to December are adjacent and in calendar order, so the month number is value -
        /// January + 1. For March that is 2 + 1 = 3, and December gives 11 + 1 = 12.
        /// </summary>
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December,
        [TextValue("Ref zone master percentage")]
        RefZoneMasterPercentage,
        [TextValue("Start on light level")]
        StartOnLevel,
        [TextValue("Start from percentage")]
        StartFromPercentage,
        [TextValue("Lux calibrated")]
        LuxCalibrated,
        [TextValue("Lux ref")]
        LuxRef,
        [TextValue("Lux ref percentage")]
        LuxRefPercentage,
        [TextValue("Output status if dimmer is faulty")]
        OutputStatusIfDimmerIsFaulty,
        [TextValue("Up regulation time sec")]
        UpRegulationTimeSec,
        [TextValue("Virtual off light level")]
        VirtualOffLightLevel,
        [TextValue("Output status if lux meter is faulty")]
        OutputStatusIfLuxMeterIsFaulty,
        [TextValue("Virtual off cloud filter sec")]
        VirtualOffCloudFilterSec,
        [TextValue("Virtual off hysteresys %")]
        VirtualOffHysteresysPerc,
        [TextValue("Offset")]
        Offset,
        [TextValue("Lux Diff for force update")]
        LuxDiffForceUpdate,
        [TextValue("Action on Energy Save")]
        ActionOnEnergySave,
        [TextValue("Dimmer preset")]
        Dimmer,
        [TextValue("Set % preset")]
        SetPercentage,
        [TextValue("Set lux preset")]
        SetLux,
        [TextValue("Near Presence Action")]
        NearPresenceAction,
        [TextValue("Manual Mode Timeout")]
        ManualModeTimeout,
        [TextValue("Disable Manual When Off")]
        DisableManualWhenOff,
        [TextValue("Pir Movement Only When Off")]
        PirMovementOnlyWhenOff,
        /// <summary>
        /// The calibration members are grouped by kind: references 1 to 4, then outputs 1 to 4,
        /// then measures 1 to 4. CalPoint1_reference + 4 is CalPoint1_output, not
        /// CalPoint2_reference.
        /// </summary>
        [TextValue("Cal. Point 1: Reference(%)")]
        CalPoint1_reference,
        [TextValue("Cal. Point 2: Reference(%)")]
        CalPoint2_reference,
        [TextValue("Cal. Point 3: Reference(%)")]
        CalPoint3_reference,
        [TextValue("Cal. Point 4: Reference(%)")]
        CalPoint4_reference,
        [TextValue("Cal. Point 1: Output(%)")]
        CalPoint1_output,
        [TextValue("Cal. Point 2: Output(%)")]
        CalPoint2_output,
        [TextValue("Cal. Point 3: Output(%)")]
        CalPoint3_output,
        [TextValue("Cal. Point 4: Output(%)")]
        CalPoint4_output,
        [TextValue("Cal. Point 1: Measure(%)")]
        CalPoint1_measure,
        [TextValue("Cal. Point 2: Measure(%)")]
        CalPoint2_measure,
        [TextValue("Cal. Point 3: Measure(%)")]
        CalPoint3_measure,
        [TextValue("Cal. Point 4: Measure(%)")]
        CalPoint4_measure,
        MessageTextOldConstantLightWarning,
        ResponseMessageTextOldConstantLightWarning,
        PowVoltageDropError,
        DuplineVoltageDrop,
        BaseHolderFault,
        LocalButtonFault,
        CalibrationError,
        CrossTalkError,
        SensorElementDamaged,
        [TextValue("Dpo Timeout (sec)")]
        DpoTimeoutSec,
        [TextValue("Entry exit max counter")]
        MaxEntryExitCounter,
        [TextValue("Entry max counter")]
        MaxEntryCounter,
        [TextValue("Exit max counter")]
        MaxExitCounter,
        /// <summary>
        /// The three OverwriteEntry/Exit counters share the same one-space TextValue argument, so
        /// their attribute text does not distinguish them.
        /// </summary>
        [TextValue(" ")]
        OverwriteEntryExitCounter,
        [TextValue(" ")]
        OverwriteEntryCounter,
        [TextValue(" ")]
        OverwriteExitCounter,
        [TextValue("Total Zone Bays")]
        TotalZoneBays,
        [TextValue("Cars In Transit")]
        CarsInTransit,
        [TextValue("Over Total Available")]
        OverTotalAvailable,
        [TextValue("Overwrite value")]
        OverwriteValue,
        /// <summary>
        /// OverWriteAvailableBays, OverWriteCarInTransit and OverWriteOverTotalAvailable all carry
        /// "Overwritten". Text produced from the attribute cannot be mapped back to one of them.
        /// </summary>
        [TextValue("Overwritten")]
        OverWriteAvailableBays,
        [TextValue("Overwritten")]
        OverWriteCarInTransit,
        [TextValue("Overwritten")]
        OverWriteOverTotalAvailable,
        [TextValue("K (Daylight)")]
        DayLight_K,
        [TextValue("Date")]
        SystemFunctionTime,
        [TextValue("Time")]
        SystemFunctionDate,
        [TextValue("New Driver Warning")]
        MessageTextNewDriverWarning,
        [TextValue("Changed Driver Warning")]
        ResponseMessageTextChangedDriverWarning,
        [TextValue("Manual Adjustment Step")]
        ManualAdjustmentStep,
        [TextValue("Manual Adjustment Time")]
        ManualAdjustmentTime,
        [TextValue("Pre-down Limit")]
        PreDownLimit,
        [TextValue("Pre-Down Timeout (sec)")]
        PreDownTimeoutSec,
        [TextValue("Reset and revert")]
        Short_ResetAndRevert,
        [TextValue("Enable Colour Temperature Control")]
        EnableColorTemperatureControl,
        [TextValue("Enable Lux Control")]
        EnableLuxControl,
        [TextValue("Enable Slave Zone 1")]
        EnableSlaveZone1,
        [TextValue("Enable Slave Zone 2")]
        EnableSlaveZone2,
        [TextValue("Scene 2 Level Set")]
        Scene2LevelSet,
        [TextValue("Scene 3 Level Set")]
        Scene3LevelSet,
        [TextValue("Scene 4 Level Set")]
        Scene4LevelSet,
        [TextValue("Scene 5 Level Set")]
        Scene5LevelSet,
        [TextValue("Scene 2 Color Set")]
        Scene2ColorSet,
        [TextValue("Scene 3 Color Set")]
        Scene3ColorSet,
        [TextValue("Scene 4 Color Set")]
        Scene4ColorSet,
        [TextValue("Scene 5 Color Set")]
        Scene5ColorSet,
        [TextValue("Scene 2 Option Set")]
        Scene2Option,
        [TextValue("Scene 3 Option Set")]
        Scene3Option,
        [TextValue("Scene 4 Option Set")]
        Scene4Option,
        [TextValue("Scene 5 Option Set")]
        Scene5Option,
        /// <summary>
        /// The eleven LightDaliOptionSetBit members are adjacent from Bit0 to Bit10, and each
        /// caption ends in the same digits. LightDaliOptionSetBit0 + n gives Bitn for n from 0 to
        /// 10, for example + 4 gives Bit4.
        /// </summary>
        [TextValue("LightDaliOptionSet Bit 0")]
        LightDaliOptionSetBit0,
        [TextValue("LightDaliOptionSet Bit 1")]
        LightDaliOptionSetBit1,
        [TextValue("LightDaliOptionSet Bit 2")]
        LightDaliOptionSetBit2,
        [TextValue("LightDaliOptionSet Bit 3")]
        LightDaliOptionSetBit3,
        [TextValue("LightDaliOptionSet Bit 4")]
        LightDaliOptionSetBit4,
        [TextValue("LightDaliOptionSet Bit 5")]
        LightDaliOptionSetBit5,
        [TextValue("LightDaliOptionSet Bit 6")]
        LightDaliOptionSetBit6,
        [TextValue("LightDaliOptionSet Bit 7")]
        LightDaliOptionSetBit7,
        [TextValue("LightDaliOptionSet Bit 8")]
        LightDaliOptionSetBit8,
        [TextValue("LightDaliOptionSet Bit 9")]
        LightDaliOptionSetBit9,
        [TextValue("LightDaliOptionSet Bit 10")]
        LightDaliOptionSetBit10,
        /// <summary>
        /// The group members cover bit ranges 0-1, 2-3-4, 5-6-7 and 8-9-10, which appear in both
        /// the identifiers and the captions. They follow directly after Bit10.
        /// </summary>
        [TextValue("LightDaliOptionSetGroup Bit 0-1")]
        LightDaliOptionSetGroupBit01,
        [TextValue("LightDaliOptionSetGroup Bit 2-3-4")]
        LightDaliOptionSetGroupBit234,
        [TextValue("LightDaliOptionSetGroup Bit 5-6-7")]
        LightDaliOptionSetGroupBit567,
        [TextValue("LightDaliOptionSetGroup Bit 8-9-10")]
        LightDaliOptionSetGroupBit8910,
        /// <summary>
        /// RtcTime comes first, then RtcColor1K to RtcColor16K in ascending order. RtcColor1K + (n
        /// - 1) gives RtcColornK for n from 1 to 16, for example n = 5 is RtcColor1K + 4.
        /// </summary>
        [TextValue("Rtc Time")]
        RtcTime,
        [TextValue("Rtc Color 1K")]
        RtcColor1K,
        [TextValue("Rtc Color 2K")]
        RtcColor2K,
        [TextValue("Rtc Color 3K")]
        RtcColor3K,
        [TextValue("Rtc Color 4K")]
        RtcColor4K,
        [TextValue("Rtc Color 5K")]
        RtcColor5K,
        [TextValue("Rtc Color 6K")]
        RtcColor6K,
        [TextValue("Rtc Color 7K")]
        RtcColor7K,
        [TextValue("Rtc Color 8K")]
        RtcColor8K,
        [TextValue("Rtc Color 9K")]
        RtcColor9K,
        [TextValue("Rtc Color 10K")]
        RtcColor10K,
        [TextValue("Rtc Color 11K")]
        RtcColor11K,
        [TextValue("Rtc Color 12K")]
        RtcColor12K,
        [TextValue("Rtc Color 13K")]
        RtcColor13K,
        [TextValue("Rtc Color 14K")]
        RtcColor14K,
        [TextValue("Rtc Color 15K")]
        RtcColor15K,
        [TextValue("Rtc Color 16K")]
        RtcColor16K,
        /// <summary>
        /// OptionsSet is tagged "Option Set". OptionSet, declared among the Action1 members, has
        /// the same argument, so the two differ only by identifier and value.
        /// </summary>
        [TextValue("Level Set (%)")]
        LevelSet,
        [TextValue("Color Set (K)")]
        ColorSet,
        [TextValue("Option Set")]
        OptionsSet,
        /// <summary>
        /// From RoomPresenceOn to RtcOff the members come in On/Off pairs, On first. The Off member
        /// of each pair is therefore the On member + 1.
        /// </summary>
        [TextValue("Room Presence On")]
        RoomPresenceOn,
        [TextValue("Room Presence Off")]
        RoomPresenceOff,
        [TextValue("Day Time On")]
        DayTimeOn,
        [TextValue("Day Time Off")]
        DayTimeOff,
        [TextValue("Night Time On")]
        NightTimeOn,
        [TextValue("Night Time Off")]
        NightTimeOff,
        [TextValue("Rtc On")]
        RtcOn,
        [TextValue("Rtc Off")]
        RtcOff,
        [TextValue("And or or")]
        AndorOr,
        [TextValue("Enable this automations")]
        EnableAutomations,
        [TextValue("Toggle off last on dimmer mode")]
        ToggleOffLastOnDimmerMode,
        [TextValue("Toggle off last on constant mode")]
        ToggleOffLastOnConstantMode,
        [TextValue("Reload Energy Save Timer")]
        ReloadEnergySaveTimer,
        [TextValue("Hold Energy Save Timer")]
        HoldEnergySaveTimer,
        [TextValue("Release Energy Save Timer")]
        ReleaseEnergySaveTimer,
        [TextValue("Toggle Dimmer/Constant mode")]
        ToggleDimmerConstantMode,
        [TextValue("Reload Return to Constant mode when off")]
        ReloadReturnToConstantModeWhenOff,
        [TextValue("Toggle Auto colour Yes/No")]
        ToggleAutoColorModeYesNo,
        [TextValue("Reload Return to Auto colour mode timeout")]
        ReloadReturnToAutoColorModeTimeout,
        [TextValue("Return to Auto colour mode when off")]
        ReturnToAutoColorModeWhenOff,
        /// <summary>
        /// The thresholds are declared in the order DayOn, DayOff, NightOn, NightOff, and the
        /// delays repeat that same order. DayOnThreshold + 4 is DayOnDelay.
        /// </summary>
        [TextValue("Day on threshold")]
        DayOnThreshold,
        [TextValue("Day off threshold")]
        DayOffThreshold,
        [TextValue("Night on threshold")]
        NightOnThreshold,
        [TextValue("Night off threshold")]
        NightOffThreshold,
        [TextValue("Day on delay")]
        DayOnDelay,
        [TextValue("Day off delay")]
        DayOffDelay,
        [TextValue("Night on delay")]
        NightOnDelay,
        [TextValue("Night off delay")]
        NightOffDelay,
        [TextValue("Light Off")]
        LightOff,
        [TextValue("Light On")]
        LightOn,
        [TextValue("Refresh timeout")]
        RefreshTimeout,
        [TextValue("Disable Timeout")]
        DisableTimeoutHhMmSs,
        [TextValue("Level set Day On")]
        LevelSetDayOn,
        [TextValue("Level set Day Off")]
        LevelSetDayOff,
        [TextValue("Level set Night On")]
        LevelSetNightOn,
        [TextValue("Level set Night Off")]
        LevelSetNightOff,
        /// <summary>
        /// The colour and option members alternate by phase: the colour for DayOn, then the option
        /// for DayOn, and so on. This differs from the Level set members above, which are all
        /// declared together.
        /// </summary>
        [TextValue("Colour Set Day On")]
        ColorSetDayOn,
        [TextValue("Option Set Day On")]
        OptionDayOn,
        [TextValue("Colour Set Day Off")]
        ColorSetDayOff,
        [TextValue("Option set Day Off")]
        OptionDayOff,
        [TextValue("Colour Set Night On")]
        ColorSetNightOn,
        [TextValue("Option Set Night On")]
        OptionNightOn,
        [TextValue("Colour Set Night Off")]
        ColorSetNightOff,
        [TextValue("Option Set Night Off")]
        OptionNightOff,
        [TextValue("Level Set Room Presence On")]
        RoomPresenceOnLevelSet,
        [TextValue("Colour Room Presence On")]
        RoomPresenceOnColor,
        [TextValue("Option Set Room Presence On")]
        RoomPresenceOnOptionsSet,
        [TextValue("Level Set Room Presence Off")]
        RoomPresenceOffLevelSet,
        [TextValue("Colour Room Presence Off")]
        RoomPresenceOffColor,
        [TextValue("Option Set Room Presence Off")]
        RoomPresenceOffOptionsSet,
        [TextValue("Level Set")]
        EnergySaveTimerLevelSet,
        [TextValue("Colour")]
        EnergySaveTimerColorSet,
        [TextValue("Option")]
        EnergySaveTimerOptionsSet,
        [TextValue("Enable Automation Day On")]
        EnableAutomationDayOn,
        [TextValue("Enable Automation Day Off")]
        EnableAutomationDayOff,
        [TextValue("Enable Automation Night On")]
        EnableAutomationNightOn,
        [TextValue("Enable Automation Night Off")]
        EnableAutomationNightOff,
        /// <summary>
        /// Action1 has five members because OptionSet, tagged "Option Set", sits between
        /// Action1ColorSet and Action1OptionSet. Position arithmetic that starts from
        /// Action1DelaySec is therefore off by one for later actions.
        /// </summary>
        [TextValue("Action1 Delay Sec")]
        Action1DelaySec,
        [TextValue("Action1 Color Set")]
        Action1ColorSet,
        [TextValue("Option Set")]
        OptionSet,
        [TextValue("Action1 Option Set")]
        Action1OptionSet,
        [TextValue("Action1 Level Set")]
        Action1LevelSet,
        /// <summary>
        /// From Action2 to Action16, each action is four members in the order DelaySec, ColorSet,
        /// OptionSet, LevelSet. ActionnDelaySec equals Action2DelaySec + 4 × (n - 2), so
        /// Action5DelaySec is Action2DelaySec + 12.
        /// </summary>
        [TextValue("Action2 Delay sec")]
        Action2DelaySec,
        [TextValue("Action2 Colour Set")]
        Action2ColorSet,
        [TextValue("Action2 Option Set")]
        Action2OptionSet,
        [TextValue("Action2 Level Set")]
        Action2LevelSet,
        [TextValue("Action3 Delay sec")]
        Action3DelaySec,
        [TextValue("Action3 Colour Set")]
        Action3ColorSet,
        [TextValue("Action3 Option Set")]
        Action3OptionSet,
        [TextValue("Action3 Level Set")]
        Action3LevelSet,
        [TextValue("Action4 Delay sec")]
        Action4DelaySec,
        [TextValue("Action4 Color set")]
        Action4ColorSet,
        [TextValue("Action4 Option Set")]
        Action4OptionSet,
        [TextValue("Action4 Level Set")]
        Action4LevelSet,
        [TextValue("Action5 Delay sec")]
        Action5DelaySec,
        [TextValue("Action5 Colour Set")]
        Action5ColorSet,
        [TextValue("Action5 Option Set")]
        Action5OptionSet,
        [TextValue("Action5 Level Set")]
        Action5LevelSet,
        [TextValue("Action6 Delay sec")]
        Action6DelaySec,
        [TextValue("Action6 Colour Set")]
        Action6ColorSet,
        [TextValue("Action6 Option Set")]
        Action6OptionSet,
        [TextValue("Action6 Level Set")]
        Action6LevelSet,
        [TextValue("Action7 Delay sec")]
        Action7DelaySec,
        [TextValue("Action7 Color set")]
        Action7ColorSet,
        [TextValue("Action7 Option Set")]
        Action7OptionSet,
        [TextValue("Action7 Level Set")]
        Action7LevelSet,
        [TextValue("Action8 Delay sec")]
        Action8DelaySec,
        [TextValue("Action8 Color Set")]
        Action8ColorSet,
        [TextValue("Action8 Option Set")]
        Action8OptionSet,
        [TextValue("Action8 Level Set")]
        Action8LevelSet,
        [TextValue("Action9 Delay sec")]
        Action9DelaySec,
        [TextValue("Action9 Color Set")]
        Action9ColorSet,
        [TextValue("Action9 Option Set")]
        Action9OptionSet,
        [TextValue("Action9 Level Set")]
        Action9LevelSet,
        [TextValue("Action10 Delay sec")]
        Action10DelaySec,
        [TextValue("Action10 Color Set")]
        Action10ColorSet,
        [TextValue("Action10 Option Set")]
        Action10OptionSet,
        [TextValue("Action10 Level Set")]
        Action10LevelSet,
        [TextValue("Action11 Delay sec")]
        Action11DelaySec,
        [TextValue("Action11 Color Set")]
        Action11ColorSet,
        [TextValue("Action11 Option Set")]
        Action11OptionSet,
        [TextValue("Action11 Level Set")]
        Action11LevelSet,
        [TextValue("Action12 Delay sec")]
        Action12DelaySec,
        [TextValue("Action12 Color Set")]
        Action12ColorSet,
        [TextValue("Action12 Option Set")]
        Action12OptionSet,
        [TextValue("Action12 Level Set")]
        Action12LevelSet,
        [TextValue("Action13 Delay sec")]
        Action13DelaySec,
        [TextValue("Action13 Color Set")]
        Action13ColorSet,
        [TextValue("Action13 Option Set")]
        Action13OptionSet,
        [TextValue("Action13 Level Set")]
        Action13LevelSet,
        [TextValue("Action14 Delay sec")]
        Action14DelaySec,
        [TextValue("Action14 Color Set")]
        Action14ColorSet,
        [TextValue("Action14 Option Set")]
        Action14OptionSet,
        [TextValue("Action14 Level Set")]
        Action14LevelSet,
        [TextValue("Action15 Delay sec")]
        Action15DelaySec,
        [TextValue("Action15 Color Set")]
        Action15ColorSet,
        [TextValue("Action15 Option Set")]
        Action15OptionSet,
        [TextValue("Action15 Level Set")]
        Action15LevelSet,
        [TextValue("Action16 Delay sec")]
        Action16DelaySec,
        [TextValue("Action16 Color Set")]
        Action16ColorSet,
        [TextValue("Action16 Option Set")]
        Action16OptionSet,
        [TextValue("Action16 Level Set")]
        Action16LevelSet,
        [TextValue("Activity")]
        Activity,
        [TextValue("Raise Colour Set")]
        RaiseColorSet,
        [TextValue("Fall Colour Set")]
        FallColorSet,
        [TextValue("Raise Options Set")]
        RaiseOptionsSet,
        [TextValue("Fall Options Set")]
        FallOptionsSet,
        [TextValue("Raise Level Set")]
        RaiseLevelSet,
        [TextValue("Fall Level Set")]
        FallLevelSet,
        [TextValue("Raise Enable Automation")]
        RaiseEnableAutomation,
        [TextValue("Fall Enable Automation")]
        FallEnableAutomation,
        [TextValue("Manual Colour Mode Timeout")]
        ManualColorModeTimeout,
        [TextValue("Rain sensor")]
        RainSensor,
        [TextValue("Manual Target")]
        ManualTarget,
        [TextValue("Auto Target")]
        AutoTarget,
        [TextValue("Corridor Light Level Set (%)")]
        CorridorLightLevelSet,
        [TextValue("Corridor Light Color (K)")]
        CorridorLightColor,
        [TextValue("Dimmer Control Mode Timeout")]
        DimmerControlModeTimeout,
        [TextValue("Dali curve")]
        DaliCurve,
        [TextValue("SmartLight Output level State (%)")]
        SmartLightOutputLevelState,
        [TextValue("SmartLight Output colour State (K)")]
        SmartLightOutputColourState,
        [TextValue("Lux Threshold")]
        LuxThreshold,
        [TextValue("Lux Measured")]
        LuxMeasured,
        [TextValue("Slave Zone 1 Output Value")]
        SlaveZone1OutputValue,
        [TextValue("Slave Zone 2 Output Value")]
        SlaveZone2OutputValue,
        [TextValue("Output Level If Dali Faulty")]
        OutputLevelIfDaliFaulty,
        /// <summary>
        /// SoftSceneStartS1 to S5 are adjacent, followed by SoftSceneStopS1 to S5. SoftSceneStartS1
        /// + 5 is SoftSceneStopS1.
        /// </summary>
        [TextValue("Scene 1 Soft Scene Start")]
        SoftSceneStartS1,
        [TextValue("Scene 2 Soft Scene Start")]
        SoftSceneStartS2,
        [TextValue("Scene 3 Soft Scene Start")]
        SoftSceneStartS3,
        [TextValue("Scene 4 Soft Scene Start")]
        SoftSceneStartS4,
        [TextValue("Scene 5 Soft Scene Start")]
        SoftSceneStartS5,
        [TextValue("Scene 1 Soft Scene Stop")]
        SoftSceneStopS1,
        [TextValue("Scene 2 Soft Scene Stop")]
        SoftSceneStopS2,
        [TextValue("Scene 3 Soft Scene Stop")]
        SoftSceneStopS3,
        [TextValue("Scene 4 Soft Scene Stop")]
        SoftSceneStopS4,
        [TextValue("Scene 5 Soft Scene Stop")]
        SoftSceneStopS5,
        /// <summary>
        /// Scene1's level, colour and option members come here, after the Scene2 to Scene5 members
        /// declared earlier. Scene1 cannot be reached from Scene2LevelSet by subtracting one.
        /// </summary>
        [TextValue("Scene 1 Level Set")]
        Scene1LevelSet,
        [TextValue("Scene 1 Colour Set")]
        Scene1ColorSet,
        [TextValue("Scene 1 Option")]
        Scene1Option,
        [TextValue("Valid Level")]
        ValidLevel,
        [TextValue("Lowest")]
        Lowest,
        [TextValue("Highest")]
        Highest,
        [TextValue("Adjustment time(ms)")]
        AdjustmentTime,
        [TextValue("Toggle Auto Colour Mode")]
        ToggleAutoColourMode,
        [TextValue("Hold Return toConstant mode timeout")]
        HoldReturnToConstantModeTimeout,
        [TextValue("Hold Return to auto colour mode timeout")]
        HoldReturnToAutoColourModeTimeout,
        [TextValue("Set Constant Mode off/on")]
        SetConstantMode,
        [TextValue("Reset Constant Mode on/off")]
        ResetConstantMode,
        [TextValue("Set Auto Colour Mode off/on")]
        SetAutoColourMode,
        [TextValue("Reset Auto Colour Mode on/off")]
        ResetAutoColourMode,
        /// <summary>
        /// Manual, OnUp, OnDown, Adjustment, Error and Disconnected have captions identical to
        /// their identifiers.
        /// </summary>
        [TextValue("Manual")]
        Manual,
        [TextValue("OnUp")]
        OnUp,
        [TextValue("OnDown")]
        OnDown,
        [TextValue("Adjustment")]
        Adjustment,
        [TextValue("Error")]
        Error,
        [TextValue("Disconnected")]
        Disconnected,
        [TextValue("Reset Event")]
        ResetEvent,
        [TextValue("Work Hour Set")]
        WorkHourSet,
        [TextValue("People Filter Enabled")]
        PeopleFilterEnabled,
        [TextValue("Output Status")]
        OutputStatus,
        [TextValue("AntiTailgating Enabled")]
        AntiTailgatingEnabled,
        /// <summary>
        /// Both Modbus timeout captions state seconds. They are distinct from the ModbusMasterRTU
        /// and ModbusMasterTCPIP members near the top.
        /// </summary>
        [TextValue("Modbus master timeout (sec)")]
        ModbusMasterTimeout,
        [TextValue("Modbus slave timeout (sec)")]
        ModbusSlaveTimeout,
        // Labels of the DALI light option bits, the dimmer colour sets and the calendar's smart-light actions.
        B01_Enable,
        /// <summary>
        /// The single-bit members after B01_Enable run from B04 to B13 in ascending order. The
        /// combined-bit members that follow use names listing several B numbers.
        /// </summary>
        B04_TDO1_OK_light,
        B05_TDO2_OK_light,
        B06_TDO3_OK_light,
        B07_TDO4_OK_light,
        B08_TDO5_OK_light,
        B09_TDO6_OK_light,
        B10_TDO7_OK_light,
        B11_Driver_lamp_failure,
        B12_Driver_communication_failure,
        B13_Driver_not_compatible,
        /// <summary>
        /// These names join several B numbers with underscores. They are ordinary sequential
        /// values, not masks built from the single-bit members above.
        /// </summary>
        B02_B01_Ilumination_intensity,
        B05_B04_B03_Actual_ilumination_intensity,
        B07_B06_B05_Driver_type,
        B10_B09_B08_TDO_type,
        ColourTemperature,
        OptionOn,
        RGB,
        EnableAutomationSignal,
        SmartLightSetLevel,
        SmartLightSetTemperature,
        SmartLightOption,
        EnabledLowerCase,
        DisabledLowerCase,
        RoomAndFloorTemperature,
        OutputsConnected,
        OutputsAvailable,
        OutputsService,
        OutputsFault,
        NetworkPowerConsumptionLabel,
        ChannelInputCountLabel,
        ChannelOutputCountLabel,
        Global_Light,
        AdditionalParameter,
        AdditionalParameter2,
        AdditionalParameter3,
        // The labels of a signal's Modbus register (register address information).
        AssignedRegisterAddress,
        /// <summary>
        /// NumOfWords is a different member from NumberOfWord, which is tagged "Number of word",
        /// and the two have different values.
        /// </summary>
        NumOfWords,
        Signal_DataType,
        Signal_MeasureUnit,
        Signal_min,
        Signal_max,
        // The labels the function wizards name: the units of the hour counters' limits and the wind
        // speed thresholds of the compatibility roller blind and window.
        Minute,
        /// <summary>
        /// The singular and plural forms, Minute/Minutes and Hour100/Hours100, are separate
        /// adjacent members, with the singular form first.
        /// </summary>
        Minutes,
        Hour100,
        Hours100,
        HoursLimit100,
        WhenWindSpeedExceededIsGreaterThan,
        WhenWindSpeedFallsBelowIsLessThan,
        LabelWhenUp,
        LabelWhenDown,
        // The recipient the SMS and mail function wizards show for actions sent to all recipients.
        All_recipients,
        /// <summary>
        /// AllRecipients directly follows All_recipients and is its value + 1. It is also distinct
        /// from the earlier AllNumbers and AllAddressMails.
        /// </summary>
        AllRecipients,
        // The smart light wizard's phase-cut angle types and dimming curves.
        AngleTypeAuto,
        AngleTypeTrailingEdge,
        AngleTypeLeadingEdge,
        /// <summary>
        /// This block starts with Min30, then Min20 and Min25, and then goes from Min35 up to
        /// Min60. That order differs from the earlier Min60-to-Min20 block.
        /// </summary>
        DimmingCurveMin30_max150,
        DimmingCurveMin20_max150,
        DimmingCurveMin25_max150,
        DimmingCurveMin35_max150,
        DimmingCurveMin40_max150,
        DimmingCurveMin45_max150,
        DimmingCurveMin50_max150,
        DimmingCurveMin55_max150,
        DimmingCurveMin60_max150,
        DimmingCurveRlcTrailingWired,
        DimmingCurveLed1WiredHalersTrailing,
        DimmingCurveLed2RlcLeadingWiredPhilips,
        DimmingCurveLed3WiredOsramLeading,
        DimmingCurveLedBeWiredLeading,
        DimmingCurveLedUkWiredTraling,
        /// <summary>
        /// DimmingCurveCustom is declared last and has the highest value. Appending new members
        /// after it is the only change that leaves every existing value as it is.
        /// </summary>
        DimmingCurveCustom
    }
}
