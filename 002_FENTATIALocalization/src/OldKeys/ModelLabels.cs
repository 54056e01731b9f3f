using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    using Key = FENTATIA.Localization.OldKeys.ModelLabels.Key;

    /// <summary>
    /// Holds the translation keys for model labels. Each field's key text is its own name through
    /// nameof, so renaming a field changes the key that is looked up. Existing translations stored
    /// under the old name then no longer match. The alias above makes Key here mean
    /// ModelLabels.Key, not a type from UWP.Localization.Keys.
    /// </summary>
    public static class ModelLabels
    {
        /// <summary>
        /// Text to translate: HysteresysPerc
        /// </summary>
        public static readonly Key HysteresysPerc = nameof(HysteresysPerc);

        /// <summary>
        /// Text to translate: Thresold
        /// </summary>
        public static readonly Key Thresold = nameof(Thresold);

        /// <summary>
        /// Text to translate: DelayOff
        /// </summary>
        public static readonly Key DelayOff = nameof(DelayOff);

        /// <summary>
        /// Text to translate: DelayOn
        /// </summary>
        public static readonly Key DelayOn = nameof(DelayOn);

        /// <summary>
        /// Text to translate: DisableAutomationTimeout
        /// </summary>
        public static readonly Key DisableAutomationTimeout = nameof(DisableAutomationTimeout);

        /// <summary>
        /// Text to translate: TimeoutMin
        /// </summary>
        public static readonly Key TimeoutMin = nameof(TimeoutMin);

        /// <summary>
        /// Text to translate: SchedulerOf
        /// </summary>
        public static readonly Key SchedulerOf = nameof(SchedulerOf);

        /// <summary>
        /// Text to translate: AutoEscapeTimerMin
        /// </summary>
        public static readonly Key AutoEscapeTimerMin = nameof(AutoEscapeTimerMin);

        /// <summary>
        /// Text to translate: ShortTimeMin
        /// </summary>
        public static readonly Key ShortTimeMin = nameof(ShortTimeMin);

        /// <summary>
        /// Text to translate: LongTimeMin
        /// </summary>
        public static readonly Key LongTimeMin = nameof(LongTimeMin);

        /// <summary>
        /// Text to translate: TemperatureLowC
        /// </summary>
        public static readonly Key TemperatureLowC = nameof(TemperatureLowC);

        /// <summary>
        /// Text to translate: TemperatureHighC
        /// </summary>
        public static readonly Key TemperatureHighC = nameof(TemperatureHighC);

        /// <summary>
        /// Text to translate: PendingACK
        /// </summary>
        public static readonly Key PendingACK = nameof(PendingACK);

        /// <summary>
        /// Text to translate: Alarm
        /// </summary>
        public static readonly Key Alarm = nameof(Alarm);

        /// <summary>
        /// Text to translate: PreAlarm
        /// </summary>
        public static readonly Key PreAlarm = nameof(PreAlarm);

        /// <summary>
        /// Text to translate: Warning
        /// </summary>
        public static readonly Key Warning = nameof(Warning);

        /// <summary>
        /// Text to translate: AllArmed
        /// </summary>
        public static readonly Key AllArmed = nameof(AllArmed);

        /// <summary>
        /// Text to translate: Armed
        /// </summary>
        public static readonly Key Armed = nameof(Armed);

        /// <summary>
        /// Text to translate: Arming
        /// </summary>
        public static readonly Key Arming = nameof(Arming);

        /// <summary>
        /// Text to translate: DeactivatedWithMovement
        /// </summary>
        public static readonly Key DeactivatedWithMovement = nameof(DeactivatedWithMovement);

        /// <summary>
        /// Text to translate: DeactivatedWithoutMovement
        /// </summary>
        public static readonly Key DeactivatedWithoutMovement = nameof(DeactivatedWithoutMovement);

        /// <summary>
        /// Text to translate: DisarmingTimeSec
        /// </summary>
        public static readonly Key DisarmingTimeSec = nameof(DisarmingTimeSec);

        /// <summary>
        /// Text to translate: ArmingTimeSec
        /// </summary>
        public static readonly Key ArmingTimeSec = nameof(ArmingTimeSec);

        /// <summary>
        /// Text to translate: FlashingTimeSec
        /// </summary>
        public static readonly Key FlashingTimeSec = nameof(FlashingTimeSec);

        /// <summary>
        /// Text to translate: FlashingSiren
        /// </summary>
        public static readonly Key FlashingSiren = nameof(FlashingSiren);

        /// <summary>
        /// Text to translate: SirenTimeSec
        /// </summary>
        public static readonly Key SirenTimeSec = nameof(SirenTimeSec);

        /// <summary>
        /// Text to translate: NightLevelThresholdLux
        /// </summary>
        public static readonly Key NightLevelThresholdLux = nameof(NightLevelThresholdLux);

        /// <summary>
        /// Text to translate: NightThreshold
        /// </summary>
        public static readonly Key NightThreshold = nameof(NightThreshold);

        /// <summary>
        /// Text to translate: HysteresisValueForNightThresholdsSetInPer
        /// </summary>
        public static readonly Key HysteresisValueForNightThresholdsSetInPer = nameof(HysteresisValueForNightThresholdsSetInPer);

        /// <summary>
        /// Text to translate: CloudFilterSec
        /// </summary>
        public static readonly Key CloudFilterSec = nameof(CloudFilterSec);

        /// <summary>
        /// Text to translate: TurnOnInNightCondition
        /// </summary>
        public static readonly Key TurnOnInNightCondition = nameof(TurnOnInNightCondition);

        /// <summary>
        /// Text to translate: SwitchTheLightOnAtNightTime
        /// </summary>
        public static readonly Key SwitchTheLightOnAtNightTime = nameof(SwitchTheLightOnAtNightTime);

        /// <summary>
        /// Text to translate: SwitchTheLightOFFAtDayTime
        /// </summary>
        public static readonly Key SwitchTheLightOFFAtDayTime = nameof(SwitchTheLightOFFAtDayTime);

        /// <summary>
        /// Text to translate: TurnOffOnDayCondition
        /// </summary>
        public static readonly Key TurnOffOnDayCondition = nameof(TurnOffOnDayCondition);

        /// <summary>
        /// Text to translate: DisablePIRDuringDayTime
        /// </summary>
        public static readonly Key DisablePIRDuringDayTime = nameof(DisablePIRDuringDayTime);

        /// <summary>
        /// Text to translate: DisablePIRModulesDuringDayTime
        /// </summary>
        public static readonly Key DisablePIRModulesDuringDayTime = nameof(DisablePIRModulesDuringDayTime);

        /// <summary>
        /// Text to translate: EnergySaveTimeout
        /// </summary>
        public static readonly Key EnergySaveTimeout = nameof(EnergySaveTimeout);

        /// <summary>
        /// Text to translate: EnergySaveDelay
        /// </summary>
        public static readonly Key EnergySaveDelay = nameof(EnergySaveDelay);

        /// <summary>
        /// Text to translate: AllowPirToSwitchOn
        /// </summary>
        public static readonly Key AllowPirToSwitchOn = nameof(AllowPirToSwitchOn);

        /// <summary>
        /// Text to translate: ActionOnPirMov
        /// </summary>
        public static readonly Key ActionOnPirMov = nameof(ActionOnPirMov);

        /// <summary>
        /// Text to translate: MaxLuxForConstantLight
        /// </summary>
        public static readonly Key MaxLuxForConstantLight = nameof(MaxLuxForConstantLight);

        /// <summary>
        /// Text to translate: Memory
        /// </summary>
        public static readonly Key Memory = nameof(Memory);

        /// <summary>
        /// Text to translate: AlwaysOn
        /// </summary>
        public static readonly Key AlwaysOn = nameof(AlwaysOn);

        /// <summary>
        /// Text to translate: AlwaysOff
        /// </summary>
        public static readonly Key AlwaysOff = nameof(AlwaysOff);

        /// <summary>
        /// Text to translate: ConstantLight
        /// </summary>
        public static readonly Key ConstantLight = nameof(ConstantLight);

        /// <summary>
        /// Text to translate: AllowToChangeScene
        /// </summary>
        public static readonly Key AllowToChangeScene = nameof(AllowToChangeScene);

        /// <summary>
        /// Text to translate: AllowToSaveScene
        /// </summary>
        public static readonly Key AllowToSaveScene = nameof(AllowToSaveScene);

        /// <summary>
        /// Text to translate: EnableHWShortCircuitProtection
        /// </summary>
        public static readonly Key EnableHWShortCircuitProtection = nameof(EnableHWShortCircuitProtection);

        /// <summary>
        /// Text to translate: RampTime
        /// </summary>
        public static readonly Key RampTime = nameof(RampTime);

        /// <summary>
        /// Text to translate: LoadType
        /// </summary>
        public static readonly Key LoadType = nameof(LoadType);

        /// <summary>
        /// Text to translate: SerialTime
        /// </summary>
        public static readonly Key SerialTime = nameof(SerialTime);

        /// <summary>
        /// Text to translate: IsSequence
        /// </summary>
        public static readonly Key IsSequence = nameof(IsSequence);

        /// <summary>
        /// Text to translate: IsTiltEnable
        /// </summary>
        public static readonly Key IsTiltEnable = nameof(IsTiltEnable);

        /// <summary>
        /// Text to translate: IsSafeStateUp
        /// </summary>
        public static readonly Key IsSafeStateUp = nameof(IsSafeStateUp);

        /// <summary>
        /// Text to translate: EnableFullUpDown
        /// </summary>
        public static readonly Key EnableFullUpDown = nameof(EnableFullUpDown);

        /// <summary>
        /// Text to translate: StrongWindThresholdMS
        /// </summary>
        public static readonly Key StrongWindThresholdMS = nameof(StrongWindThresholdMS);

        /// <summary>
        /// Text to translate: StrongWindDelaySec
        /// </summary>
        public static readonly Key StrongWindDelaySec = nameof(StrongWindDelaySec);

        /// <summary>
        /// Text to translate: WeakWindThresholdMS
        /// </summary>
        public static readonly Key WeakWindThresholdMS = nameof(WeakWindThresholdMS);

        /// <summary>
        /// Text to translate: WeakWindDelaySec
        /// </summary>
        public static readonly Key WeakWindDelaySec = nameof(WeakWindDelaySec);

        /// <summary>
        /// Text to translate: EventLowSpeedOff
        /// </summary>
        public static readonly Key EventLowSpeedOff = nameof(EventLowSpeedOff);

        /// <summary>
        /// Text to translate: EventLowSpeedOn
        /// </summary>
        public static readonly Key EventLowSpeedOn = nameof(EventLowSpeedOn);

        /// <summary>
        /// Text to translate: SequenceReset
        /// </summary>
        public static readonly Key SequenceReset = nameof(SequenceReset);

        /// <summary>
        /// Text to translate: SequenceRecycle
        /// </summary>
        public static readonly Key SequenceRecycle = nameof(SequenceRecycle);

        /// <summary>
        /// Text to translate: ThresoldDegrees
        /// </summary>
        public static readonly Key ThresoldDegrees = nameof(ThresoldDegrees);

        /// <summary>
        /// Text to translate: DelaySec
        /// </summary>
        public static readonly Key DelaySec = nameof(DelaySec);

        /// <summary>
        /// Text to translate: OverTemperatureAction
        /// </summary>
        public static readonly Key OverTemperatureAction = nameof(OverTemperatureAction);

        /// <summary>
        /// Text to translate: UnderTemperatureAction
        /// </summary>
        public static readonly Key UnderTemperatureAction = nameof(UnderTemperatureAction);

        /// <summary>
        /// Text to translate: OffsetValueDegrees
        /// </summary>
        public static readonly Key OffsetValueDegrees = nameof(OffsetValueDegrees);

        /// <summary>
        /// Text to translate: ReferencePerc
        /// </summary>
        public static readonly Key ReferencePerc = nameof(ReferencePerc);

        /// <summary>
        /// Text to translate: AntifreezeDegrees
        /// </summary>
        public static readonly Key AntifreezeDegrees = nameof(AntifreezeDegrees);

        /// <summary>
        /// Text to translate: UseCommonSetpoints
        /// </summary>
        public static readonly Key UseCommonSetpoints = nameof(UseCommonSetpoints);

        /// <summary>
        /// Text to translate: CoolT3Degrees
        /// </summary>
        public static readonly Key CoolT3Degrees = nameof(CoolT3Degrees);

        /// <summary>
        /// Text to translate: CoolT2Degrees
        /// </summary>
        public static readonly Key CoolT2Degrees = nameof(CoolT2Degrees);

        /// <summary>
        /// Text to translate: CoolT1Degrees
        /// </summary>
        public static readonly Key CoolT1Degrees = nameof(CoolT1Degrees);

        /// <summary>
        /// Text to translate: HeatT3Degrees
        /// </summary>
        public static readonly Key HeatT3Degrees = nameof(HeatT3Degrees);

        /// <summary>
        /// Text to translate: HeatT2Degrees
        /// </summary>
        public static readonly Key HeatT2Degrees = nameof(HeatT2Degrees);

        /// <summary>
        /// Text to translate: HeatT1Degrees
        /// </summary>
        public static readonly Key HeatT1Degrees = nameof(HeatT1Degrees);

        /// <summary>
        /// Text to translate: OverHeatAction
        /// </summary>
        public static readonly Key OverHeatAction = nameof(OverHeatAction);

        /// <summary>
        /// Text to translate: UnderHeatAction
        /// </summary>
        public static readonly Key UnderHeatAction = nameof(UnderHeatAction);

        /// <summary>
        /// Text to translate: OverCoolAction
        /// </summary>
        public static readonly Key OverCoolAction = nameof(OverCoolAction);

        /// <summary>
        /// Text to translate: UnderCoolAction
        /// </summary>
        public static readonly Key UnderCoolAction = nameof(UnderCoolAction);

        /// <summary>
        /// Text to translate: ShowTSystem
        /// </summary>
        public static readonly Key ShowTSystem = nameof(ShowTSystem);

        /// <summary>
        /// Text to translate: Delta1Degrees
        /// </summary>
        public static readonly Key Delta1Degrees = nameof(Delta1Degrees);

        /// <summary>
        /// Text to translate: Delta2Degrees
        /// </summary>
        public static readonly Key Delta2Degrees = nameof(Delta2Degrees);

        /// <summary>
        /// Text to translate: Delta3Degrees
        /// </summary>
        public static readonly Key Delta3Degrees = nameof(Delta3Degrees);

        /// <summary>
        /// Text to translate: Delta4Degrees
        /// </summary>
        public static readonly Key Delta4Degrees = nameof(Delta4Degrees);

        /// <summary>
        /// Text to translate: CoolOffPercentage
        /// </summary>
        public static readonly Key CoolOffPercentage = nameof(CoolOffPercentage);

        /// <summary>
        /// Text to translate: CoolOnPercentage
        /// </summary>
        public static readonly Key CoolOnPercentage = nameof(CoolOnPercentage);

        /// <summary>
        /// Text to translate: HeatOffPercentage
        /// </summary>
        public static readonly Key HeatOffPercentage = nameof(HeatOffPercentage);

        /// <summary>
        /// Text to translate: HeatOnPercentage
        /// </summary>
        public static readonly Key HeatOnPercentage = nameof(HeatOnPercentage);

        /// <summary>
        /// Text to translate: PidParameterK1
        /// </summary>
        public static readonly Key PidParameterK1 = nameof(PidParameterK1);

        /// <summary>
        /// Text to translate: PidParameterK2
        /// </summary>
        public static readonly Key PidParameterK2 = nameof(PidParameterK2);

        /// <summary>
        /// Text to translate: PidParameterK3
        /// </summary>
        public static readonly Key PidParameterK3 = nameof(PidParameterK3);

        /// <summary>
        /// Text to translate: HeatHighLimitDegrees
        /// </summary>
        public static readonly Key HeatHighLimitDegrees = nameof(HeatHighLimitDegrees);

        /// <summary>
        /// Text to translate: HeatLowLimitDegrees
        /// </summary>
        public static readonly Key HeatLowLimitDegrees = nameof(HeatLowLimitDegrees);

        /// <summary>
        /// Text to translate: CoolHighLimitDegrees
        /// </summary>
        public static readonly Key CoolHighLimitDegrees = nameof(CoolHighLimitDegrees);

        /// <summary>
        /// Text to translate: CoolLowLimitDegrees
        /// </summary>
        public static readonly Key CoolLowLimitDegrees = nameof(CoolLowLimitDegrees);

        /// <summary>
        /// Text to translate: CoolTimeOn
        /// </summary>
        public static readonly Key CoolTimeOn = nameof(CoolTimeOn);

        /// <summary>
        /// Text to translate: CoolTimeOff
        /// </summary>
        public static readonly Key CoolTimeOff = nameof(CoolTimeOff);

        /// <summary>
        /// Text to translate: HeatTimeOn
        /// </summary>
        public static readonly Key HeatTimeOn = nameof(HeatTimeOn);

        /// <summary>
        /// Text to translate: HeatTimeOff
        /// </summary>
        public static readonly Key HeatTimeOff = nameof(HeatTimeOff);

        /// <summary>
        /// Text to translate: CoolSafeMode
        /// </summary>
        public static readonly Key CoolSafeMode = nameof(CoolSafeMode);

        /// <summary>
        /// Text to translate: HeatSafeMode
        /// </summary>
        public static readonly Key HeatSafeMode = nameof(HeatSafeMode);

        /// <summary>
        /// Text to translate: HeatingThresholdDegrees
        /// </summary>
        public static readonly Key HeatingThresholdDegrees = nameof(HeatingThresholdDegrees);

        /// <summary>
        /// Text to translate: CoolingThresholdDegrees
        /// </summary>
        public static readonly Key CoolingThresholdDegrees = nameof(CoolingThresholdDegrees);

        /// <summary>
        /// Text to translate: Interval
        /// </summary>
        public static readonly Key Interval = nameof(Interval);

        /// <summary>
        /// Text to translate: eOn
        /// </summary>
        public static readonly Key eOn = nameof(eOn);

        /// <summary>
        /// Text to translate: EveryChange
        /// </summary>
        public static readonly Key EveryChange = nameof(EveryChange);

        /// <summary>
        /// Text to translate: StartWithOn
        /// </summary>
        public static readonly Key StartWithOn = nameof(StartWithOn);

        /// <summary>
        /// Text to translate: StartWithOff
        /// </summary>
        public static readonly Key StartWithOff = nameof(StartWithOff);

        /// <summary>
        /// Text to translate: eOff
        /// </summary>
        public static readonly Key eOff = nameof(eOff);

        /// <summary>
        /// Text to translate: IntervalType
        /// </summary>
        public static readonly Key IntervalType = nameof(IntervalType);

        /// <summary>
        /// Text to translate: DelayType
        /// </summary>
        public static readonly Key DelayType = nameof(DelayType);

        /// <summary>
        /// Text to translate: OscillatorType
        /// </summary>
        public static readonly Key OscillatorType = nameof(OscillatorType);

        /// <summary>
        /// Text to translate: TOn
        /// </summary>
        public static readonly Key TOn = nameof(TOn);

        /// <summary>
        /// Text to translate: Options
        /// </summary>
        public static readonly Key Options = nameof(Options);

        /// <summary>
        /// Text to translate: TOff
        /// </summary>
        public static readonly Key TOff = nameof(TOff);

        /// <summary>
        /// Text to translate: TOnSec
        /// </summary>
        public static readonly Key TOnSec = nameof(TOnSec);

        /// <summary>
        /// Text to translate: TOffSec
        /// </summary>
        public static readonly Key TOffSec = nameof(TOffSec);

        /// <summary>
        /// Text to translate: AutoescapeTimerMin
        /// </summary>
        public static readonly Key AutoescapeTimerMin = nameof(AutoescapeTimerMin);

        /// <summary>
        /// Text to translate: EnableFullOpenClose
        /// </summary>
        public static readonly Key EnableFullOpenClose = nameof(EnableFullOpenClose);

        /// <summary>
        /// Text to translate: Fixed
        /// </summary>
        public static readonly Key Fixed = nameof(Fixed);

        /// <summary>
        /// Text to translate: NotAvailable
        /// </summary>
        public static readonly Key NotAvailable = nameof(NotAvailable);

        /// <summary>
        /// Text to translate: LowTemperatureAction
        /// </summary>
        public static readonly Key LowTemperatureAction = nameof(LowTemperatureAction);

        /// <summary>
        /// Text to translate: HighTemperatureAction
        /// </summary>
        public static readonly Key HighTemperatureAction = nameof(HighTemperatureAction);

        /// <summary>
        /// Text to translate: Delay
        /// </summary>
        public static readonly Key Delay = nameof(Delay);

        /// <summary>
        /// Text to translate: HighTemperatureThresholdDegrees
        /// </summary>
        public static readonly Key HighTemperatureThresholdDegrees = nameof(HighTemperatureThresholdDegrees);

        /// <summary>
        /// Text to translate: LowTemperatureThresholdDegrees
        /// </summary>
        public static readonly Key LowTemperatureThresholdDegrees = nameof(LowTemperatureThresholdDegrees);

        /// <summary>
        /// Text to translate: AutoEscapeTimerMin2
        /// </summary>
        public static readonly Key AutoEscapeTimerMin2 = nameof(AutoEscapeTimerMin2);

        /// <summary>
        /// Text to translate: ReverseMotorTimeSec
        /// </summary>
        public static readonly Key ReverseMotorTimeSec = nameof(ReverseMotorTimeSec);

        /// <summary>
        /// Text to translate: MotorDirection
        /// </summary>
        public static readonly Key MotorDirection = nameof(MotorDirection);

        /// <summary>
        /// Text to translate: RunningMotorTimeSec
        /// </summary>
        public static readonly Key RunningMotorTimeSec = nameof(RunningMotorTimeSec);

        /// <summary>
        /// Text to translate: InputType
        /// </summary>
        public static readonly Key InputType = nameof(InputType);

        /// <summary>
        /// Text to translate: NormalyOpen
        /// </summary>
        public static readonly Key NormalyOpen = nameof(NormalyOpen);

        /// <summary>
        /// Text to translate: NormalyClose
        /// </summary>
        public static readonly Key NormalyClose = nameof(NormalyClose);

        /// <summary>
        /// Text to translate: ReleModule
        /// </summary>
        public static readonly Key ReleModule = nameof(ReleModule);

        /// <summary>
        /// Text to translate: Anticlockwise
        /// </summary>
        public static readonly Key Anticlockwise = nameof(Anticlockwise);

        /// <summary>
        /// Text to translate: Clockwise
        /// </summary>
        public static readonly Key Clockwise = nameof(Clockwise);

        /// <summary>
        /// Text to translate: Curve
        /// </summary>
        public static readonly Key Curve = nameof(Curve);

        /// <summary>
        /// Text to translate: CurveAt10PercentVolt
        /// </summary>
        public static readonly Key CurveAt10PercentVolt = nameof(CurveAt10PercentVolt);

        /// <summary>
        /// Text to translate: CurveAt30PercentVolt
        /// </summary>
        public static readonly Key CurveAt30PercentVolt = nameof(CurveAt30PercentVolt);

        /// <summary>
        /// Text to translate: CurveAt70PercentVolt
        /// </summary>
        public static readonly Key CurveAt70PercentVolt = nameof(CurveAt70PercentVolt);

        /// <summary>
        /// Text to translate: CurveAt50PercentVolt
        /// </summary>
        public static readonly Key CurveAt50PercentVolt = nameof(CurveAt50PercentVolt);

        /// <summary>
        /// Text to translate: CurveAt90PercentVolt
        /// </summary>
        public static readonly Key CurveAt90PercentVolt = nameof(CurveAt90PercentVolt);

        /// <summary>
        /// Text to translate: CurveAt0PercentVolt
        /// </summary>
        public static readonly Key CurveAt0PercentVolt = nameof(CurveAt0PercentVolt);

        /// <summary>
        /// Text to translate: CurveAt5PercentVolt
        /// </summary>
        public static readonly Key CurveAt5PercentVolt = nameof(CurveAt5PercentVolt);

        /// <summary>
        /// Text to translate: AutoFeedback
        /// </summary>
        public static readonly Key AutoFeedback = nameof(AutoFeedback);

        /// <summary>
        /// Text to translate: Low
        /// </summary>
        public static readonly Key Low = nameof(Low);

        /// <summary>
        /// Text to translate: Filter
        /// </summary>
        public static readonly Key Filter = nameof(Filter);

        /// <summary>
        /// Text to translate: Med
        /// </summary>
        public static readonly Key Med = nameof(Med);

        /// <summary>
        /// Text to translate: High
        /// </summary>
        public static readonly Key High = nameof(High);

        /// <summary>
        /// Text to translate: AutoFeedbackOn
        /// </summary>
        public static readonly Key AutoFeedbackOn = nameof(AutoFeedbackOn);

        /// <summary>
        /// Text to translate: AutoFeedbackOff
        /// </summary>
        public static readonly Key AutoFeedbackOff = nameof(AutoFeedbackOff);

        /// <summary>
        /// Text to translate: OnBlinking
        /// </summary>
        public static readonly Key OnBlinking = nameof(OnBlinking);

        /// <summary>
        /// Text to translate: OffBlinking
        /// </summary>
        public static readonly Key OffBlinking = nameof(OffBlinking);

        /// <summary>
        /// Text to translate: GuideLight
        /// </summary>
        public static readonly Key GuideLight = nameof(GuideLight);

        /// <summary>
        /// Text to translate: GuideLightOn
        /// </summary>
        public static readonly Key GuideLightOn = nameof(GuideLightOn);

        /// <summary>
        /// Text to translate: GuideLightOff
        /// </summary>
        public static readonly Key GuideLightOff = nameof(GuideLightOff);

        /// <summary>
        /// Text to translate: AvailableModes
        /// </summary>
        public static readonly Key AvailableModes = nameof(AvailableModes);

        /// <summary>
        /// Text to translate: Push
        /// </summary>
        public static readonly Key Push = nameof(Push);

        /// <summary>
        /// Text to translate: Switch
        /// </summary>
        public static readonly Key Switch = nameof(Switch);

        /// <summary>
        /// Text to translate: Pir
        /// </summary>
        public static readonly Key Pir = nameof(Pir);

        /// <summary>
        /// Text to translate: PushMode
        /// </summary>
        public static readonly Key PushMode = nameof(PushMode);

        /// <summary>
        /// Text to translate: TransferMode
        /// </summary>
        public static readonly Key TransferMode = nameof(TransferMode);

        /// <summary>
        /// Text to translate: SmartDuplineTransferMode
        /// </summary>
        public static readonly Key SmartDuplineTransferMode = nameof(SmartDuplineTransferMode);

        /// <summary>
        /// Text to translate: DuplineTransferMode
        /// </summary>
        public static readonly Key DuplineTransferMode = nameof(DuplineTransferMode);

        /// <summary>
        /// Text to translate: Inverted
        /// </summary>
        public static readonly Key Inverted = nameof(Inverted);

        /// <summary>
        /// Text to translate: NegativeLogic
        /// </summary>
        public static readonly Key NegativeLogic = nameof(NegativeLogic);

        /// <summary>
        /// Text to translate: PositiveLogic
        /// </summary>
        public static readonly Key PositiveLogic = nameof(PositiveLogic);

        /// <summary>
        /// Text to translate: ForceEvent
        /// </summary>
        public static readonly Key ForceEvent = nameof(ForceEvent);

        /// <summary>
        /// Text to translate: Force
        /// </summary>
        public static readonly Key Force = nameof(Force);

        /// <summary>
        /// Text to translate: NotForce
        /// </summary>
        public static readonly Key NotForce = nameof(NotForce);

        /// <summary>
        /// Text to translate: EnableInPrearming
        /// </summary>
        public static readonly Key EnableInPrearming = nameof(EnableInPrearming);

        /// <summary>
        /// Text to translate: DisableInPrearming
        /// </summary>
        public static readonly Key DisableInPrearming = nameof(DisableInPrearming);

        /// <summary>
        /// Text to translate: Flashing
        /// </summary>
        public static readonly Key Flashing = nameof(Flashing);

        /// <summary>
        /// Text to translate: False
        /// </summary>
        public static readonly Key False = nameof(False);

        /// <summary>
        /// Text to translate: True
        /// </summary>
        public static readonly Key True = nameof(True);

        /// <summary>
        /// Text to translate: AllowRestartSequence
        /// </summary>
        public static readonly Key AllowRestartSequence = nameof(AllowRestartSequence);

        /// <summary>
        /// Text to translate: Disabled
        /// </summary>
        public static readonly Key Disabled = nameof(Disabled);

        /// <summary>
        /// Text to translate: Enabled
        /// </summary>
        public static readonly Key Enabled = nameof(Enabled);

        /// <summary>
        /// Text to translate: LongClickActivation
        /// </summary>
        public static readonly Key LongClickActivation = nameof(LongClickActivation);

        /// <summary>
        /// Text to translate: ShortClick
        /// </summary>
        public static readonly Key ShortClick = nameof(ShortClick);

        /// <summary>
        /// Text to translate: LongClick
        /// </summary>
        public static readonly Key LongClick = nameof(LongClick);

        /// <summary>
        /// Text to translate: ShortClickMode
        /// </summary>
        public static readonly Key ShortClickMode = nameof(ShortClickMode);

        /// <summary>
        /// Text to translate: LongClickMode
        /// </summary>
        public static readonly Key LongClickMode = nameof(LongClickMode);

        /// <summary>
        /// Text to translate: LongActivationSec
        /// </summary>
        public static readonly Key LongActivationSec = nameof(LongActivationSec);

        /// <summary>
        /// Text to translate: VeryLongActivationSec
        /// </summary>
        public static readonly Key VeryLongActivationSec = nameof(VeryLongActivationSec);

        /// <summary>
        /// Text to translate: EnergySaveTimerReload
        /// </summary>
        public static readonly Key EnergySaveTimerReload = nameof(EnergySaveTimerReload);

        /// <summary>
        /// Text to translate: TempAutomatismDisable
        /// </summary>
        public static readonly Key TempAutomatismDisable = nameof(TempAutomatismDisable);

        /// <summary>
        /// Text to translate: FilterDelay
        /// </summary>
        public static readonly Key FilterDelay = nameof(FilterDelay);

        /// <summary>
        /// Text to translate: Percentage
        /// </summary>
        public static readonly Key Percentage = nameof(Percentage);

        /// <summary>
        /// Text to translate: EventOff
        /// </summary>
        public static readonly Key EventOff = nameof(EventOff);

        /// <summary>
        /// Text to translate: EventOn
        /// </summary>
        public static readonly Key EventOn = nameof(EventOn);

        /// <summary>
        /// Text to translate: DisableTheRechargeLogic
        /// </summary>
        public static readonly Key DisableTheRechargeLogic = nameof(DisableTheRechargeLogic);

        /// <summary>
        /// Text to translate: EnableTheRechargeLogic
        /// </summary>
        public static readonly Key EnableTheRechargeLogic = nameof(EnableTheRechargeLogic);

        /// <summary>
        /// Text to translate: NotRecharge
        /// </summary>
        public static readonly Key NotRecharge = nameof(NotRecharge);

        /// <summary>
        /// Text to translate: Recharge
        /// </summary>
        public static readonly Key Recharge = nameof(Recharge);

        /// <summary>
        /// Text to translate: WindThersholdOffMeterSec
        /// </summary>
        public static readonly Key WindThersholdOffMeterSec = nameof(WindThersholdOffMeterSec);

        /// <summary>
        /// Text to translate: WindThresholdOnMeterSec
        /// </summary>
        public static readonly Key WindThresholdOnMeterSec = nameof(WindThresholdOnMeterSec);

        /// <summary>
        /// Text to translate: PulsesWeight
        /// </summary>
        public static readonly Key PulsesWeight = nameof(PulsesWeight);

        /// <summary>
        /// Text to translate: AnalogueVoltOptions
        /// </summary>
        public static readonly Key AnalogueVoltOptions = nameof(AnalogueVoltOptions);

        /// <summary>
        /// Text to translate: MeasureUnit
        /// </summary>
        public static readonly Key MeasureUnit = nameof(MeasureUnit);

        /// <summary>
        /// Text to translate: UserRange
        /// </summary>
        public static readonly Key UserRange = nameof(UserRange);

        /// <summary>
        /// Text to translate: ValueRangeVolt
        /// </summary>
        public static readonly Key ValueRangeVolt = nameof(ValueRangeVolt);

        /// <summary>
        /// Text to translate: PirModuleProperties
        /// </summary>
        public static readonly Key PirModuleProperties = nameof(PirModuleProperties);

        /// <summary>
        /// Text to translate: GuideLightProperties
        /// </summary>
        public static readonly Key GuideLightProperties = nameof(GuideLightProperties);

        /// <summary>
        /// Text to translate: AnalogueLuxmeterOptions
        /// </summary>
        public static readonly Key AnalogueLuxmeterOptions = nameof(AnalogueLuxmeterOptions);

        /// <summary>
        /// Text to translate: AnalogueThermistorOptions
        /// </summary>
        public static readonly Key AnalogueThermistorOptions = nameof(AnalogueThermistorOptions);

        /// <summary>
        /// Text to translate: AnalogueOptions
        /// </summary>
        public static readonly Key AnalogueOptions = nameof(AnalogueOptions);

        /// <summary>
        /// Text to translate: AnaloguePotentiometerOptions
        /// </summary>
        public static readonly Key AnaloguePotentiometerOptions = nameof(AnaloguePotentiometerOptions);

        /// <summary>
        /// Text to translate: AnalogueTemperatureOptions
        /// </summary>
        public static readonly Key AnalogueTemperatureOptions = nameof(AnalogueTemperatureOptions);

        /// <summary>
        /// Text to translate: AnalogueHumidityOptions
        /// </summary>
        public static readonly Key AnalogueHumidityOptions = nameof(AnalogueHumidityOptions);

        /// <summary>
        /// Text to translate: DimmerModuleProperties
        /// </summary>
        public static readonly Key DimmerModuleProperties = nameof(DimmerModuleProperties);

        /// <summary>
        /// Text to translate: TemdisModuleProperties
        /// </summary>
        public static readonly Key TemdisModuleProperties = nameof(TemdisModuleProperties);

        /// <summary>
        /// Text to translate: ReleModuleProperties
        /// </summary>
        public static readonly Key ReleModuleProperties = nameof(ReleModuleProperties);

        /// <summary>
        /// Text to translate: WhiteGuideLight
        /// </summary>
        public static readonly Key WhiteGuideLight = nameof(WhiteGuideLight);

        /// <summary>
        /// Text to translate: PhoneNumber
        /// </summary>
        public static readonly Key PhoneNumber = nameof(PhoneNumber);

        /// <summary>
        /// Text to translate: ModbusMasterRTU
        /// </summary>
        public static readonly Key ModbusMasterRTU = nameof(ModbusMasterRTU);

        /// <summary>
        /// Text to translate: ModbusMasterTCPIP
        /// </summary>
        public static readonly Key ModbusMasterTCPIP = nameof(ModbusMasterTCPIP);

        /// <summary>
        /// Text to translate: SMSOptions
        /// </summary>
        public static readonly Key SMSOptions = nameof(SMSOptions);

        /// <summary>
        /// Text to translate: FlashingTimeMin
        /// </summary>
        public static readonly Key FlashingTimeMin = nameof(FlashingTimeMin);

        /// <summary>
        /// Text to translate: AvailableMode
        /// </summary>
        public static readonly Key AvailableMode = nameof(AvailableMode);

        /// <summary>
        /// Text to translate: TiltMotorTimeSec
        /// </summary>
        public static readonly Key TiltMotorTimeSec = nameof(TiltMotorTimeSec);

        /// <summary>
        /// Text to translate: IsFullTiltEnable
        /// </summary>
        public static readonly Key IsFullTiltEnable = nameof(IsFullTiltEnable);

        /// <summary>
        /// Text to translate: EventLowSpeedTiltOff
        /// </summary>
        public static readonly Key EventLowSpeedTiltOff = nameof(EventLowSpeedTiltOff);

        /// <summary>
        /// Text to translate: EventLowSpeedTiltOn
        /// </summary>
        public static readonly Key EventLowSpeedTiltOn = nameof(EventLowSpeedTiltOn);

        /// <summary>
        /// Text to translate: ForceConditionsDisabled
        /// </summary>
        public static readonly Key ForceConditionsDisabled = nameof(ForceConditionsDisabled);

        /// <summary>
        /// Text to translate: ForceConditionsEnabled
        /// </summary>
        public static readonly Key ForceConditionsEnabled = nameof(ForceConditionsEnabled);

        /// <summary>
        /// Text to translate: EventOnTilt
        /// </summary>
        public static readonly Key EventOnTilt = nameof(EventOnTilt);

        /// <summary>
        /// Text to translate: EventOffTilt
        /// </summary>
        public static readonly Key EventOffTilt = nameof(EventOffTilt);

        /// <summary>
        /// Text to translate: DisableTimeoutMin
        /// </summary>
        public static readonly Key DisableTimeoutMin = nameof(DisableTimeoutMin);

        /// <summary>
        /// Text to translate: ScenarioAtNightTimePercentage
        /// </summary>
        public static readonly Key ScenarioAtNightTimePercentage = nameof(ScenarioAtNightTimePercentage);

        /// <summary>
        /// Text to translate: ScenarioAdNightTimePercentage
        /// </summary>
        public static readonly Key ScenarioAdNightTimePercentage = nameof(ScenarioAdNightTimePercentage);

        /// <summary>
        /// Text to translate: ScenarioAdDayTimePercentage
        /// </summary>
        public static readonly Key ScenarioAdDayTimePercentage = nameof(ScenarioAdDayTimePercentage);

        /// <summary>
        /// Text to translate: ScenarioPercentage
        /// </summary>
        public static readonly Key ScenarioPercentage = nameof(ScenarioPercentage);

        /// <summary>
        /// Text to translate: DimmerPercentage
        /// </summary>
        public static readonly Key DimmerPercentage = nameof(DimmerPercentage);

        /// <summary>
        /// Text to translate: SoftSceneStop
        /// </summary>
        public static readonly Key SoftSceneStop = nameof(SoftSceneStop);

        /// <summary>
        /// Text to translate: SoftSceneStart
        /// </summary>
        public static readonly Key SoftSceneStart = nameof(SoftSceneStart);

        /// <summary>
        /// Text to translate: OnEsTimerAllDay
        /// </summary>
        public static readonly Key OnEsTimerAllDay = nameof(OnEsTimerAllDay);

        /// <summary>
        /// Text to translate: OnEsTimerDay
        /// </summary>
        public static readonly Key OnEsTimerDay = nameof(OnEsTimerDay);

        /// <summary>
        /// Text to translate: OnEsTimerNight
        /// </summary>
        public static readonly Key OnEsTimerNight = nameof(OnEsTimerNight);

        /// <summary>
        /// Text to translate: HysteresysValueForNightAndDayThresholdsSetInPercentage
        /// </summary>
        public static readonly Key HysteresysValueForNightAndDayThresholdsSetInPercentage = nameof(HysteresysValueForNightAndDayThresholdsSetInPercentage);

        /// <summary>
        /// Text to translate: LightLevelAtTheBeginningOfTheNightTime
        /// </summary>
        public static readonly Key LightLevelAtTheBeginningOfTheNightTime = nameof(LightLevelAtTheBeginningOfTheNightTime);

        /// <summary>
        /// Text to translate: EventOnNightBegin
        /// </summary>
        public static readonly Key EventOnNightBegin = nameof(EventOnNightBegin);

        /// <summary>
        /// Text to translate: LightLevelAtTheEndOfTheNightTime
        /// </summary>
        public static readonly Key LightLevelAtTheEndOfTheNightTime = nameof(LightLevelAtTheEndOfTheNightTime);

        /// <summary>
        /// Text to translate: EventOnNightEnd
        /// </summary>
        public static readonly Key EventOnNightEnd = nameof(EventOnNightEnd);

        /// <summary>
        /// Text to translate: VoltageVolt
        /// </summary>
        public static readonly Key VoltageVolt = nameof(VoltageVolt);

        /// <summary>
        /// Text to translate: OutChUsed
        /// </summary>
        public static readonly Key OutChUsed = nameof(OutChUsed);

        /// <summary>
        /// Text to translate: InChUsed
        /// </summary>
        public static readonly Key InChUsed = nameof(InChUsed);

        /// <summary>
        /// Text to translate: LiveConsumption
        /// </summary>
        public static readonly Key LiveConsumption = nameof(LiveConsumption);

        /// <summary>
        /// Text to translate: CurrentMA
        /// </summary>
        public static readonly Key CurrentMA = nameof(CurrentMA);

        /// <summary>
        /// Text to translate: ConsumptionMA
        /// </summary>
        public static readonly Key ConsumptionMA = nameof(ConsumptionMA);

        /// <summary>
        /// Text to translate: Address
        /// </summary>
        public static readonly Key Address = nameof(Address);

        /// <summary>
        /// Text to translate: OnlyForRollerblindWithTilt
        /// </summary>
        public static readonly Key OnlyForRollerblindWithTilt = nameof(OnlyForRollerblindWithTilt);

        /// <summary>
        /// Text to translate: NetworkAndModuleDiscovery
        /// </summary>
        public static readonly Key NetworkAndModuleDiscovery = nameof(NetworkAndModuleDiscovery);

        /// <summary>
        /// Text to translate: SearchingSubmasters
        /// </summary>
        public static readonly Key SearchingSubmasters = nameof(SearchingSubmasters);

        /// <summary>
        /// Text to translate: SearchingModules
        /// </summary>
        public static readonly Key SearchingModules = nameof(SearchingModules);

        /// <summary>
        /// Text to translate: AutomaticMergingModules
        /// </summary>
        public static readonly Key AutomaticMergingModules = nameof(AutomaticMergingModules);

        /// <summary>
        /// Text to translate: UserMatchingModules
        /// </summary>
        public static readonly Key UserMatchingModules = nameof(UserMatchingModules);

        /// <summary>
        /// Text to translate: ApplyingChanges
        /// </summary>
        public static readonly Key ApplyingChanges = nameof(ApplyingChanges);

        /// <summary>
        /// Text to translate: MerginingNetworksData
        /// </summary>
        public static readonly Key MerginingNetworksData = nameof(MerginingNetworksData);

        /// <summary>
        /// Text to translate: MerginingModulesData
        /// </summary>
        public static readonly Key MerginingModulesData = nameof(MerginingModulesData);

        /// <summary>
        /// Text to translate: Networks
        /// </summary>
        public static readonly Key Networks = nameof(Networks);

        /// <summary>
        /// Text to translate: Found
        /// </summary>
        public static readonly Key Found = nameof(Found);

        /// <summary>
        /// Text to translate: NetworksNoIt
        /// </summary>
        public static readonly Key NetworksNoIt = nameof(NetworksNoIt);

        /// <summary>
        /// Text to translate: SynchronizingThe
        /// </summary>
        public static readonly Key SynchronizingThe = nameof(SynchronizingThe);

        /// <summary>
        /// Text to translate: NetworksSynchronized
        /// </summary>
        public static readonly Key NetworksSynchronized = nameof(NetworksSynchronized);

        /// <summary>
        /// Text to translate: Modules
        /// </summary>
        public static readonly Key Modules = nameof(Modules);

        /// <summary>
        /// Text to translate: OverrideThresoldDegrees
        /// </summary>
        public static readonly Key OverrideThresoldDegrees = nameof(OverrideThresoldDegrees);

        /// <summary>
        /// Text to translate: HysteresysForOverrideThresholdPerc
        /// </summary>
        public static readonly Key HysteresysForOverrideThresholdPerc = nameof(HysteresysForOverrideThresholdPerc);

        /// <summary>
        /// Text to translate: MaxValue
        /// </summary>
        public static readonly Key MaxValue = nameof(MaxValue);

        /// <summary>
        /// Text to translate: MinValue
        /// </summary>
        public static readonly Key MinValue = nameof(MinValue);

        /// <summary>
        /// Text to translate: DefaultValue
        /// </summary>
        public static readonly Key DefaultValue = nameof(DefaultValue);

        /// <summary>
        /// Text to translate: ShortPulseChange
        /// </summary>
        public static readonly Key ShortPulseChange = nameof(ShortPulseChange);

        /// <summary>
        /// Text to translate: LongPulseChange
        /// </summary>
        public static readonly Key LongPulseChange = nameof(LongPulseChange);

        /// <summary>
        /// Text to translate: VeryLongPulse
        /// </summary>
        public static readonly Key VeryLongPulse = nameof(VeryLongPulse);

        /// <summary>
        /// Text to translate: HysteresysForMaxTemperaturePerc
        /// </summary>
        public static readonly Key HysteresysForMaxTemperaturePerc = nameof(HysteresysForMaxTemperaturePerc);

        /// <summary>
        /// Text to translate: MinCelsius
        /// </summary>
        public static readonly Key MinCelsius = nameof(MinCelsius);

        /// <summary>
        /// Text to translate: MaxCelsius
        /// </summary>
        public static readonly Key MaxCelsius = nameof(MaxCelsius);

        /// <summary>
        /// Text to translate: AnaloguePercentage
        /// </summary>
        public static readonly Key AnaloguePercentage = nameof(AnaloguePercentage);

        /// <summary>
        /// Text to translate: SafetyPositionIsFullyWrapped
        /// </summary>
        public static readonly Key SafetyPositionIsFullyWrapped = nameof(SafetyPositionIsFullyWrapped);

        /// <summary>
        /// Text to translate: EnableFullyUpAndDownCommands
        /// </summary>
        public static readonly Key EnableFullyUpAndDownCommands = nameof(EnableFullyUpAndDownCommands);

        /// <summary>
        /// Text to translate: OverwriteOtherAutomations
        /// </summary>
        public static readonly Key OverwriteOtherAutomations = nameof(OverwriteOtherAutomations);

        /// <summary>
        /// Text to translate: WantedPositionWhenItStopsRaining
        /// </summary>
        public static readonly Key WantedPositionWhenItStopsRaining = nameof(WantedPositionWhenItStopsRaining);

        /// <summary>
        /// Text to translate: WantedPositionWhenItStartsRaining
        /// </summary>
        public static readonly Key WantedPositionWhenItStartsRaining = nameof(WantedPositionWhenItStartsRaining);

        /// <summary>
        /// Text to translate: WaitingForAResetAndWasInAlarm
        /// </summary>
        public static readonly Key WaitingForAResetAndWasInAlarm = nameof(WaitingForAResetAndWasInAlarm);

        /// <summary>
        /// Text to translate: InAlarmInAtLeastOneZone
        /// </summary>
        public static readonly Key InAlarmInAtLeastOneZone = nameof(InAlarmInAtLeastOneZone);

        /// <summary>
        /// Text to translate: Disarming
        /// </summary>
        public static readonly Key Disarming = nameof(Disarming);

        /// <summary>
        /// Text to translate: ArmingWithOneSensorActive
        /// </summary>
        public static readonly Key ArmingWithOneSensorActive = nameof(ArmingWithOneSensorActive);

        /// <summary>
        /// Text to translate: ArmedInAtLeastOneZone
        /// </summary>
        public static readonly Key ArmedInAtLeastOneZone = nameof(ArmedInAtLeastOneZone);

        /// <summary>
        /// Text to translate: ArmedInAllTheZones
        /// </summary>
        public static readonly Key ArmedInAllTheZones = nameof(ArmedInAllTheZones);

        /// <summary>
        /// Text to translate: ArmingInAtLeastOneZone
        /// </summary>
        public static readonly Key ArmingInAtLeastOneZone = nameof(ArmingInAtLeastOneZone);

        /// <summary>
        /// Text to translate: Diagnostic
        /// </summary>
        public static readonly Key Diagnostic = nameof(Diagnostic);

        /// <summary>
        /// Text to translate: FunctionState
        /// </summary>
        public static readonly Key FunctionState = nameof(FunctionState);

        /// <summary>
        /// Text to translate: Set
        /// </summary>
        public static readonly Key Set = nameof(Set);

        /// <summary>
        /// Text to translate: EnergySaveTimer
        /// </summary>
        public static readonly Key EnergySaveTimer = nameof(EnergySaveTimer);

        /// <summary>
        /// Text to translate: LuxValue
        /// </summary>
        public static readonly Key LuxValue = nameof(LuxValue);

        /// <summary>
        /// Text to translate: DiagnosticFlag
        /// </summary>
        public static readonly Key DiagnosticFlag = nameof(DiagnosticFlag);

        /// <summary>
        /// Text to translate: AutogalroTianableTimer
        /// </summary>
        public static readonly Key AutogalroTianableTimer = nameof(AutogalroTianableTimer);

        /// <summary>
        /// Text to translate: LuxIntervalSystemName
        /// </summary>
        public static readonly Key LuxIntervalSystemName = nameof(LuxIntervalSystemName);

        /// <summary>
        /// Text to translate: ResetTimer
        /// </summary>
        public static readonly Key ResetTimer = nameof(ResetTimer);

        /// <summary>
        /// Text to translate: SirenTimer
        /// </summary>
        public static readonly Key SirenTimer = nameof(SirenTimer);

        /// <summary>
        /// Text to translate: WindValue
        /// </summary>
        public static readonly Key WindValue = nameof(WindValue);

        /// <summary>
        /// Text to translate: MovementPosition
        /// </summary>
        public static readonly Key MovementPosition = nameof(MovementPosition);

        /// <summary>
        /// Text to translate: WindIntervalSystemName
        /// </summary>
        public static readonly Key WindIntervalSystemName = nameof(WindIntervalSystemName);

        /// <summary>
        /// Text to translate: TemperatureIntervalSystemName
        /// </summary>
        public static readonly Key TemperatureIntervalSystemName = nameof(TemperatureIntervalSystemName);

        /// <summary>
        /// Text to translate: TemperatureValue
        /// </summary>
        public static readonly Key TemperatureValue = nameof(TemperatureValue);

        /// <summary>
        /// Text to translate: MovementValue
        /// </summary>
        public static readonly Key MovementValue = nameof(MovementValue);

        /// <summary>
        /// Text to translate: TiltValue
        /// </summary>
        public static readonly Key TiltValue = nameof(TiltValue);

        /// <summary>
        /// Text to translate: DelayOffTimer
        /// </summary>
        public static readonly Key DelayOffTimer = nameof(DelayOffTimer);

        /// <summary>
        /// Text to translate: DelayOnTimer
        /// </summary>
        public static readonly Key DelayOnTimer = nameof(DelayOnTimer);

        /// <summary>
        /// Text to translate: TimerType
        /// </summary>
        public static readonly Key TimerType = nameof(TimerType);

        /// <summary>
        /// Text to translate: EnergyMeterOptions
        /// </summary>
        public static readonly Key EnergyMeterOptions = nameof(EnergyMeterOptions);

        /// <summary>
        /// Text to translate: AlarmState
        /// </summary>
        public static readonly Key AlarmState = nameof(AlarmState);

        /// <summary>
        /// Text to translate: SirenTOffSec
        /// </summary>
        public static readonly Key SirenTOffSec = nameof(SirenTOffSec);

        /// <summary>
        /// Text to translate: SirenTOnSec
        /// </summary>
        public static readonly Key SirenTOnSec = nameof(SirenTOnSec);

        /// <summary>
        /// Text to translate: ThresoldActive
        /// </summary>
        public static readonly Key ThresoldActive = nameof(ThresoldActive);

        /// <summary>
        /// Text to translate: ThresoldDeactive
        /// </summary>
        public static readonly Key ThresoldDeactive = nameof(ThresoldDeactive);

        /// <summary>
        /// Text to translate: OutputWhenComparatorIsOff
        /// </summary>
        public static readonly Key OutputWhenComparatorIsOff = nameof(OutputWhenComparatorIsOff);

        /// <summary>
        /// Text to translate: OutputWhenComparatorIsOn
        /// </summary>
        public static readonly Key OutputWhenComparatorIsOn = nameof(OutputWhenComparatorIsOn);

        /// <summary>
        /// Text to translate: AllNumbers
        /// </summary>
        public static readonly Key AllNumbers = nameof(AllNumbers);

        /// <summary>
        /// Text to translate: CheckInboundSMSForPassword
        /// </summary>
        public static readonly Key CheckInboundSMSForPassword = nameof(CheckInboundSMSForPassword);

        /// <summary>
        /// Text to translate: MakeDialupBeforeSendingSms
        /// </summary>
        public static readonly Key MakeDialupBeforeSendingSms = nameof(MakeDialupBeforeSendingSms);

        /// <summary>
        /// Text to translate: EraseSmsOnSimcardByRestart
        /// </summary>
        public static readonly Key EraseSmsOnSimcardByRestart = nameof(EraseSmsOnSimcardByRestart);

        /// <summary>
        /// Text to translate: MailOptions
        /// </summary>
        public static readonly Key MailOptions = nameof(MailOptions);

        /// <summary>
        /// Text to translate: AllAddressMails
        /// </summary>
        public static readonly Key AllAddressMails = nameof(AllAddressMails);

        /// <summary>
        /// Text to translate: SharedT1Degrees
        /// </summary>
        public static readonly Key SharedT1Degrees = nameof(SharedT1Degrees);

        /// <summary>
        /// Text to translate: SharedT2Degrees
        /// </summary>
        public static readonly Key SharedT2Degrees = nameof(SharedT2Degrees);

        /// <summary>
        /// Text to translate: SharedT3Degrees
        /// </summary>
        public static readonly Key SharedT3Degrees = nameof(SharedT3Degrees);

        /// <summary>
        /// Text to translate: DeltaDegrees
        /// </summary>
        public static readonly Key DeltaDegrees = nameof(DeltaDegrees);

        /// <summary>
        /// Text to translate: OverTemperatureThreshold
        /// </summary>
        public static readonly Key OverTemperatureThreshold = nameof(OverTemperatureThreshold);

        /// <summary>
        /// Text to translate: UnderTemperatureThreshold
        /// </summary>
        public static readonly Key UnderTemperatureThreshold = nameof(UnderTemperatureThreshold);

        /// <summary>
        /// Text to translate: Temperature
        /// </summary>
        public static readonly Key Temperature = nameof(Temperature);

        /// <summary>
        /// Text to translate: CurtainPosition
        /// </summary>
        public static readonly Key CurtainPosition = nameof(CurtainPosition);

        /// <summary>
        /// Text to translate: TiltingPosition
        /// </summary>
        public static readonly Key TiltingPosition = nameof(TiltingPosition);

        /// <summary>
        /// Text to translate: EventReport
        /// </summary>
        public static readonly Key EventReport = nameof(EventReport);

        /// <summary>
        /// Text to translate: HistoryReport
        /// </summary>
        public static readonly Key HistoryReport = nameof(HistoryReport);

        /// <summary>
        /// Text to translate: WorkModality
        /// </summary>
        public static readonly Key WorkModality = nameof(WorkModality);

        /// <summary>
        /// Text to translate: TemperatureRoom
        /// </summary>
        public static readonly Key TemperatureRoom = nameof(TemperatureRoom);

        /// <summary>
        /// Text to translate: TemperatureSystem
        /// </summary>
        public static readonly Key TemperatureSystem = nameof(TemperatureSystem);

        /// <summary>
        /// Text to translate: TemperatureExternal
        /// </summary>
        public static readonly Key TemperatureExternal = nameof(TemperatureExternal);

        /// <summary>
        /// Text to translate: HeatThresoldActive
        /// </summary>
        public static readonly Key HeatThresoldActive = nameof(HeatThresoldActive);

        /// <summary>
        /// Text to translate: CoolThresoldActive
        /// </summary>
        public static readonly Key CoolThresoldActive = nameof(CoolThresoldActive);

        /// <summary>
        /// Text to translate: ControlType
        /// </summary>
        public static readonly Key ControlType = nameof(ControlType);

        /// <summary>
        /// Text to translate: Reference1
        /// </summary>
        public static readonly Key Reference1 = nameof(Reference1);

        /// <summary>
        /// Text to translate: Reference2
        /// </summary>
        public static readonly Key Reference2 = nameof(Reference2);

        /// <summary>
        /// Text to translate: ActiveOutput
        /// </summary>
        public static readonly Key ActiveOutput = nameof(ActiveOutput);

        /// <summary>
        /// Text to translate: Scheduler
        /// </summary>
        public static readonly Key Scheduler = nameof(Scheduler);

        /// <summary>
        /// Text to translate: UseAsLevelCalendar
        /// </summary>
        public static readonly Key UseAsLevelCalendar = nameof(UseAsLevelCalendar);

        /// <summary>
        /// Text to translate: AnalogueInputValue
        /// </summary>
        public static readonly Key AnalogueInputValue = nameof(AnalogueInputValue);

        /// <summary>
        /// Text to translate: ProportionalValue
        /// </summary>
        public static readonly Key ProportionalValue = nameof(ProportionalValue);

        /// <summary>
        /// Text to translate: IntegrativeValue
        /// </summary>
        public static readonly Key IntegrativeValue = nameof(IntegrativeValue);

        /// <summary>
        /// Text to translate: DerivativeValue
        /// </summary>
        public static readonly Key DerivativeValue = nameof(DerivativeValue);

        /// <summary>
        /// Text to translate: EnablePid
        /// </summary>
        public static readonly Key EnablePid = nameof(EnablePid);

        /// <summary>
        /// Text to translate: BandCeliusDegree
        /// </summary>
        public static readonly Key BandCeliusDegree = nameof(BandCeliusDegree);

        /// <summary>
        /// Text to translate: InvalidState
        /// </summary>
        public static readonly Key InvalidState = nameof(InvalidState);

        /// <summary>
        /// Text to translate: DimmerLux
        /// </summary>
        public static readonly Key DimmerLux = nameof(DimmerLux);

        /// <summary>
        /// Text to translate: ScenarioAdNightTimeLux
        /// </summary>
        public static readonly Key ScenarioAdNightTimeLux = nameof(ScenarioAdNightTimeLux);

        /// <summary>
        /// Text to translate: ScenarioAdDayTimeLux
        /// </summary>
        public static readonly Key ScenarioAdDayTimeLux = nameof(ScenarioAdDayTimeLux);

        /// <summary>
        /// Text to translate: OutputStatusIfDuplineBusIsFaultyPercentage
        /// </summary>
        public static readonly Key OutputStatusIfDuplineBusIsFaultyPercentage = nameof(OutputStatusIfDuplineBusIsFaultyPercentage);

        /// <summary>
        /// Text to translate: ThresoldLux
        /// </summary>
        public static readonly Key ThresoldLux = nameof(ThresoldLux);

        /// <summary>
        /// Text to translate: LuxSet
        /// </summary>
        public static readonly Key LuxSet = nameof(LuxSet);

        /// <summary>
        /// Text to translate: CoolT3
        /// </summary>
        public static readonly Key CoolT3 = nameof(CoolT3);

        /// <summary>
        /// Text to translate: CoolT2
        /// </summary>
        public static readonly Key CoolT2 = nameof(CoolT2);

        /// <summary>
        /// Text to translate: CoolT1
        /// </summary>
        public static readonly Key CoolT1 = nameof(CoolT1);

        /// <summary>
        /// Text to translate: HeatT3
        /// </summary>
        public static readonly Key HeatT3 = nameof(HeatT3);

        /// <summary>
        /// Text to translate: HeatT2
        /// </summary>
        public static readonly Key HeatT2 = nameof(HeatT2);

        /// <summary>
        /// Text to translate: HeatT1
        /// </summary>
        public static readonly Key HeatT1 = nameof(HeatT1);

        /// <summary>
        /// Text to translate: OffsetValue
        /// </summary>
        public static readonly Key OffsetValue = nameof(OffsetValue);

        /// <summary>
        /// Text to translate: Max
        /// </summary>
        public static readonly Key Max = nameof(Max);

        /// <summary>
        /// Text to translate: Min
        /// </summary>
        public static readonly Key Min = nameof(Min);

        /// <summary>
        /// Text to translate: Band
        /// </summary>
        public static readonly Key Band = nameof(Band);

        /// <summary>
        /// Text to translate: Antifreeze
        /// </summary>
        public static readonly Key Antifreeze = nameof(Antifreeze);

        /// <summary>
        /// Text to translate: TemperatureLow
        /// </summary>
        public static readonly Key TemperatureLow = nameof(TemperatureLow);

        /// <summary>
        /// Text to translate: TemperatureHigh
        /// </summary>
        public static readonly Key TemperatureHigh = nameof(TemperatureHigh);

        /// <summary>
        /// Text to translate: OutputStatusIfDuplineBusIsFaultyDegree
        /// </summary>
        public static readonly Key OutputStatusIfDuplineBusIsFaultyDegree = nameof(OutputStatusIfDuplineBusIsFaultyDegree);

        /// <summary>
        /// Text to translate: OutputStatusIfDuplineBusIsFaulty
        /// </summary>
        public static readonly Key OutputStatusIfDuplineBusIsFaulty = nameof(OutputStatusIfDuplineBusIsFaulty);

        /// <summary>
        /// Text to translate: OutputStatus
        /// </summary>
        public static readonly Key OutputStatus = nameof(OutputStatus);

        /// <summary>
        /// Text to translate: Feedback
        /// </summary>
        public static readonly Key Feedback = nameof(Feedback);

        /// <summary>
        /// Text to translate: Hysteresys
        /// </summary>
        public static readonly Key Hysteresys = nameof(Hysteresys);

        /// <summary>
        /// Text to translate: EnableHysteresysAsOffsetValue
        /// </summary>
        public static readonly Key EnableHysteresysAsOffsetValue = nameof(EnableHysteresysAsOffsetValue);

        /// <summary>
        /// Text to translate: CO2Options
        /// </summary>
        public static readonly Key CO2Options = nameof(CO2Options);

        /// <summary>
        /// Text to translate: EnableClickCommand
        /// </summary>
        public static readonly Key EnableClickCommand = nameof(EnableClickCommand);

        /// <summary>
        /// Text to translate: IsResetCommandEnabled
        /// </summary>
        public static readonly Key IsResetCommandEnabled = nameof(IsResetCommandEnabled);

        /// <summary>
        /// Text to translate: RollerBindWindowWorkMode
        /// </summary>
        public static readonly Key RollerBindWindowWorkMode = nameof(RollerBindWindowWorkMode);

        /// <summary>
        /// Text to translate: Long_StartTiltTo100AndReverse
        /// </summary>
        public static readonly Key Long_StartTiltTo100AndReverse = nameof(Long_StartTiltTo100AndReverse);

        /// <summary>
        /// Text to translate: Long_StartMovementTo0AndReverse
        /// </summary>
        public static readonly Key Long_StartMovementTo0AndReverse = nameof(Long_StartMovementTo0AndReverse);

        /// <summary>
        /// Text to translate: Long_StartMovementTo0
        /// </summary>
        public static readonly Key Long_StartMovementTo0 = nameof(Long_StartMovementTo0);

        /// <summary>
        /// Text to translate: Long_StartMovementTo100
        /// </summary>
        public static readonly Key Long_StartMovementTo100 = nameof(Long_StartMovementTo100);

        /// <summary>
        /// Text to translate: NoAction
        /// </summary>
        public static readonly Key NoAction = nameof(NoAction);

        /// <summary>
        /// Text to translate: Short_StepTiltTo100
        /// </summary>
        public static readonly Key Short_StepTiltTo100 = nameof(Short_StepTiltTo100);

        /// <summary>
        /// Text to translate: Short_StepTiltTo0
        /// </summary>
        public static readonly Key Short_StepTiltTo0 = nameof(Short_StepTiltTo0);

        /// <summary>
        /// Text to translate: Short_ResetpositionTo0
        /// </summary>
        public static readonly Key Short_ResetpositionTo0 = nameof(Short_ResetpositionTo0);
        /// <summary>
        /// Text to translate: Short_ResetPositionTo100. The key text keeps this exact casing,
        /// unlike the neighbouring Short_ResetpositionTo0.
        /// </summary>
        public static readonly Key Short_ResetPositionTo100 = nameof(Short_ResetPositionTo100);

        /// <summary>
        /// Text to translate: Short_FullPositionTo100
        /// </summary>
        public static readonly Key Short_FullPositionTo100 = nameof(Short_FullPositionTo100);
        /// <summary>
        /// Text to translate: Short_StepPositionTo100
        /// </summary>
        public static readonly Key Short_StepPositionTo100 = nameof(Short_StepPositionTo100);
        /// <summary>
        /// Text to translate: Short_FullTiltTo0
        /// </summary>
        public static readonly Key Short_FullTiltTo0 = nameof(Short_FullTiltTo0);

        /// <summary>
        /// Text to translate: Short_FullTiltTo100
        /// </summary>
        public static readonly Key Short_FullTiltTo100 = nameof(Short_FullTiltTo100);
        /// <summary>
        /// Text to translate: Short_FullTiltTo100AndReverse
        /// </summary>
        public static readonly Key Short_FullTiltTo100AndReverse = nameof(Short_FullTiltTo100AndReverse);
        /// <summary>
        /// Text to translate: Short_FullPositionTo0
        /// </summary>
        public static readonly Key Short_FullPositionTo0 = nameof(Short_FullPositionTo0);
        /// <summary>
        /// Text to translate: Short_FullPositionTo0AndReverse
        /// </summary>
        public static readonly Key Short_FullPositionTo0AndReverse = nameof(Short_FullPositionTo0AndReverse);

        /// <summary>
        /// Text to translate: Short_StepPositionTo0
        /// </summary>
        public static readonly Key Short_StepPositionTo0 = nameof(Short_StepPositionTo0);

        /// <summary>
        /// Text to translate: Short_FullTiltTo0Stop
        /// </summary>
        public static readonly Key Short_FullTiltTo0Stop = nameof(Short_FullTiltTo0Stop);

        /// <summary>
        /// Text to translate: Short_FullTiltTo100Stop
        /// </summary>
        public static readonly Key Short_FullTiltTo100Stop = nameof(Short_FullTiltTo100Stop);

        /// <summary>
        /// Text to translate: Long_StartMovementTo0Stop
        /// </summary>
        public static readonly Key Long_StartMovementTo0Stop = nameof(Long_StartMovementTo0Stop);

        /// <summary>
        /// Text to translate: Long_StartMovementTo100Stop
        /// </summary>
        public static readonly Key Long_StartMovementTo100Stop = nameof(Long_StartMovementTo100Stop);

        /// <summary>
        /// Text to translate: Long_FullTiltTo0Stop
        /// </summary>
        public static readonly Key Long_FullTiltTo0Stop = nameof(Long_FullTiltTo0Stop);

        /// <summary>
        /// Text to translate: Long_FullTiltTo100Stop
        /// </summary>
        public static readonly Key Long_FullTiltTo100Stop = nameof(Long_FullTiltTo100Stop);

        /// <summary>
        /// Text to translate: Long_FullTiltTo0
        /// </summary>
        public static readonly Key Long_FullTiltTo0 = nameof(Long_FullTiltTo0);

        /// <summary>
        /// Text to translate: Long_FullTiltTo100
        /// </summary>
        public static readonly Key Long_FullTiltTo100 = nameof(Long_FullTiltTo100);

        /// <summary>
        /// Text to translate: DownRunningMotorTimeSec
        /// </summary>
        public static readonly Key DownRunningMotorTimeSec = nameof(DownRunningMotorTimeSec);

        /// <summary>
        /// Text to translate: UpRunningMotorTimeSec
        /// </summary>
        public static readonly Key UpRunningMotorTimeSec = nameof(UpRunningMotorTimeSec);

        /// <summary>
        /// Text to translate: Short_MovementToXXYY
        /// </summary>
        public static readonly Key Short_MovementToXXYY = nameof(Short_MovementToXXYY);

        /// <summary>
        /// Text to translate: Short_MovementToXX
        /// </summary>
        public static readonly Key Short_MovementToXX = nameof(Short_MovementToXX);

        /// <summary>
        /// Text to translate: Stop
        /// </summary>
        public static readonly Key Stop = nameof(Stop);

        /// <summary>
        /// Text to translate: Short_ResetpositionWTo0
        /// </summary>
        public static readonly Key Short_ResetpositionWTo0 = nameof(Short_ResetpositionWTo0);
        /// <summary>
        /// Text to translate: Short_ResetPositionWTo100
        /// </summary>
        public static readonly Key Short_ResetPositionWTo100 = nameof(Short_ResetPositionWTo100);
        /// <summary>
        /// Text to translate: Short_FullPositionWTo0
        /// </summary>
        public static readonly Key Short_FullPositionWTo0 = nameof(Short_FullPositionWTo0);

        /// <summary>
        /// Text to translate: Short_FullPositionWTo100
        /// </summary>
        public static readonly Key Short_FullPositionWTo100 = nameof(Short_FullPositionWTo100);
        /// <summary>
        /// Text to translate: Short_FullPositionWTo0AndReverse
        /// </summary>
        public static readonly Key Short_FullPositionWTo0AndReverse = nameof(Short_FullPositionWTo0AndReverse);
        /// <summary>
        /// Text to translate: Short_StepPositionWTo0
        /// </summary>
        public static readonly Key Short_StepPositionWTo0 = nameof(Short_StepPositionWTo0);
        /// <summary>
        /// Text to translate: Short_StepPositionWTo100
        /// </summary>
        public static readonly Key Short_StepPositionWTo100 = nameof(Short_StepPositionWTo100);
        /// <summary>
        /// Text to translate: Long_StartMovementWTo0Stop
        /// </summary>
        public static readonly Key Long_StartMovementWTo0Stop = nameof(Long_StartMovementWTo0Stop);

        /// <summary>
        /// Text to translate: Long_StartMovementWTo100Stop
        /// </summary>
        public static readonly Key Long_StartMovementWTo100Stop = nameof(Long_StartMovementWTo100Stop);

        /// <summary>
        /// Text to translate: Long_StartMovementWTo0AndReverse
        /// </summary>
        public static readonly Key Long_StartMovementWTo0AndReverse = nameof(Long_StartMovementWTo0AndReverse);

        /// <summary>
        /// Text to translate: Long_StartMovementWTo0
        /// </summary>
        public static readonly Key Long_StartMovementWTo0 = nameof(Long_StartMovementWTo0);

        /// <summary>
        /// Text to translate: Long_StartMovementWTo100
        /// </summary>
        public static readonly Key Long_StartMovementWTo100 = nameof(Long_StartMovementWTo100);

        /// <summary>
        /// Text to translate: ActiveStep
        /// </summary>
        public static readonly Key ActiveStep = nameof(ActiveStep);

        /// <summary>
        /// Text to translate: StepDelaySec
        /// </summary>
        public static readonly Key StepDelaySec = nameof(StepDelaySec);

        /// <summary>
        /// Text to translate: UseOnlyTwoSignals
        /// </summary>
        public static readonly Key UseOnlyTwoSignals = nameof(UseOnlyTwoSignals);

        /// <summary>
        /// Text to translate: MovementAndTilt
        /// </summary>
        public static readonly Key MovementAndTilt = nameof(MovementAndTilt);

        /// <summary>
        /// Text to translate: Level
        /// </summary>
        public static readonly Key Level = nameof(Level);

        /// <summary>
        /// Text to translate: Short
        /// </summary>
        public static readonly Key Short = nameof(Short);

        /// <summary>
        /// Text to translate: EventToggle
        /// </summary>
        public static readonly Key EventToggle = nameof(EventToggle);

        /// <summary>
        /// Text to translate: ShortRise
        /// </summary>
        public static readonly Key ShortRise = nameof(ShortRise);

        /// <summary>
        /// Text to translate: Long
        /// </summary>
        public static readonly Key Long = nameof(Long);

        /// <summary>
        /// Text to translate: VeryLong
        /// </summary>
        public static readonly Key VeryLong = nameof(VeryLong);

        /// <summary>
        /// Text to translate: EnergySave
        /// </summary>
        public static readonly Key EnergySave = nameof(EnergySave);

        /// <summary>
        /// Text to translate: EnableStopAutomations
        /// </summary>
        public static readonly Key EnableStopAutomations = nameof(EnableStopAutomations);

        /// <summary>
        /// Text to translate: EnableIntelligentSequence
        /// </summary>
        public static readonly Key EnableIntelligentSequence = nameof(EnableIntelligentSequence);

        /// <summary>
        /// Text to translate: ArmingTimerSec
        /// </summary>
        public static readonly Key ArmingTimerSec = nameof(ArmingTimerSec);

        /// <summary>
        /// Text to translate: DisarmingTimerSec
        /// </summary>
        public static readonly Key DisarmingTimerSec = nameof(DisarmingTimerSec);

        /// <summary>
        /// Text to translate: AdjustmentState
        /// </summary>
        public static readonly Key AdjustmentState = nameof(AdjustmentState);

        /// <summary>
        /// Text to translate: UsingThisCalendarForCommandAndDisableSignals
        /// </summary>
        public static readonly Key UsingThisCalendarForCommandAndDisableSignals = nameof(UsingThisCalendarForCommandAndDisableSignals);
        /// <summary>
        /// Text to translate: PirRetriggersOnlyIfDimmerIsOff
        /// </summary>
        public static readonly Key PirRetriggersOnlyIfDimmerIsOff = nameof(PirRetriggersOnlyIfDimmerIsOff);
        /// <summary>
        /// Text to translate: NetworkFullWarningPart1. This is a separate key from Part2, so each
        /// half is translated on its own.
        /// </summary>
        public static readonly Key NetworkFullWarningPart1 = nameof(NetworkFullWarningPart1);
        /// <summary>
        /// Text to translate: NetworkFullWarningPart2
        /// </summary>
        public static readonly Key NetworkFullWarningPart2 = nameof(NetworkFullWarningPart2);

        /// <summary>
        /// Text to translate: ManualHeat
        /// </summary>
        public static readonly Key ManualHeat = nameof(ManualHeat);

        /// <summary>
        /// Text to translate: ManualCool
        /// </summary>
        public static readonly Key ManualCool = nameof(ManualCool);

        /// <summary>
        /// Text to translate: EnableRetriggerEnergySave
        /// </summary>
        public static readonly Key EnableRetriggerEnergySave = nameof(EnableRetriggerEnergySave);

        /// <summary>
        /// Text to translate: RecycleDelay
        /// </summary>
        public static readonly Key RecycleDelay = nameof(RecycleDelay);

        /// <summary>
        /// Text to translate: RelativeMaxPercentage
        /// </summary>
        public static readonly Key RelativeMaxPercentage = nameof(RelativeMaxPercentage);

        /// <summary>
        /// Text to translate: RelativeMinPercentage
        /// </summary>
        public static readonly Key RelativeMinPercentage = nameof(RelativeMinPercentage);

        /// <summary>
        /// Text to translate: HeatingSetpointValue
        /// </summary>
        public static readonly Key HeatingSetpointValue = nameof(HeatingSetpointValue);

        /// <summary>
        /// Text to translate: CoolingSetpointValue
        /// </summary>
        public static readonly Key CoolingSetpointValue = nameof(CoolingSetpointValue);

        /// <summary>
        /// Text to translate: DimmerInterface1
        /// </summary>
        public static readonly Key DimmerInterface1 = nameof(DimmerInterface1);

        /// <summary>
        /// Text to translate: DimmerInterface3
        /// </summary>
        public static readonly Key DimmerInterface3 = nameof(DimmerInterface3);

        /// <summary>
        /// Text to translate: DimmerInterface2
        /// </summary>
        public static readonly Key DimmerInterface2 = nameof(DimmerInterface2);

        /// <summary>
        /// Text to translate: DimmerInterface4
        /// </summary>
        public static readonly Key DimmerInterface4 = nameof(DimmerInterface4);

        /// <summary>
        /// Text to translate: Off
        /// </summary>
        public static readonly Key Off = nameof(Off);

        /// <summary>
        /// Text to translate: S1
        /// </summary>
        public static readonly Key S1 = nameof(S1);

        /// <summary>
        /// Text to translate: ToggleOffS1
        /// </summary>
        public static readonly Key ToggleOffS1 = nameof(ToggleOffS1);

        /// <summary>
        /// Text to translate: S2
        /// </summary>
        public static readonly Key S2 = nameof(S2);

        /// <summary>
        /// Text to translate: S4
        /// </summary>
        public static readonly Key S4 = nameof(S4);

        /// <summary>
        /// Text to translate: S3
        /// </summary>
        public static readonly Key S3 = nameof(S3);

        /// <summary>
        /// Text to translate: FullPercentage
        /// </summary>
        public static readonly Key FullPercentage = nameof(FullPercentage);

        /// <summary>
        /// Text to translate: S5
        /// </summary>
        public static readonly Key S5 = nameof(S5);

        /// <summary>
        /// Text to translate: SelectDimmerInterface
        /// </summary>
        public static readonly Key SelectDimmerInterface = nameof(SelectDimmerInterface);

        /// <summary>
        /// Text to translate: T1
        /// </summary>
        public static readonly Key T1 = nameof(T1);

        /// <summary>
        /// Text to translate: T2
        /// </summary>
        public static readonly Key T2 = nameof(T2);

        /// <summary>
        /// Text to translate: T3
        /// </summary>
        public static readonly Key T3 = nameof(T3);

        /// <summary>
        /// Text to translate: Text
        /// </summary>
        public static readonly Key Text = nameof(Text);

        /// <summary>
        /// Text to translate: PowerOnLevel
        /// </summary>
        public static readonly Key PowerOnLevel = nameof(PowerOnLevel);

        /// <summary>
        /// Text to translate: FailDaliLevel
        /// </summary>
        public static readonly Key FailDaliLevel = nameof(FailDaliLevel);

        /// <summary>
        /// Text to translate: VeryLongPulseChange
        /// </summary>
        public static readonly Key VeryLongPulseChange = nameof(VeryLongPulseChange);

        /// <summary>
        /// Text to translate: NumberOfCurvePoints
        /// </summary>
        public static readonly Key NumberOfCurvePoints = nameof(NumberOfCurvePoints);

        /// <summary>
        /// Text to translate: MaxInput
        /// </summary>
        public static readonly Key MaxInput = nameof(MaxInput);

        /// <summary>
        /// Text to translate: MinInput
        /// </summary>
        public static readonly Key MinInput = nameof(MinInput);

        /// <summary>
        /// Text to translate: AvgOffsetConverted
        /// </summary>
        public static readonly Key AvgOffsetConverted = nameof(AvgOffsetConverted);

        /// <summary>
        /// Text to translate: DiffABInput
        /// </summary>
        public static readonly Key DiffABInput = nameof(DiffABInput);

        /// <summary>
        /// Text to translate: StartFromMaxValue
        /// </summary>
        public static readonly Key StartFromMaxValue = nameof(StartFromMaxValue);

        /// <summary>
        /// Text to translate: EnableScale
        /// </summary>
        public static readonly Key EnableScale = nameof(EnableScale);

        /// <summary>
        /// Text to translate: EnableRestore
        /// </summary>
        public static readonly Key EnableRestore = nameof(EnableRestore);

        /// <summary>
        /// Text to translate: IsRolloverEnabled
        /// </summary>
        public static readonly Key IsRolloverEnabled = nameof(IsRolloverEnabled);

        /// <summary>
        /// Text to translate: IntervalTimeMin
        /// </summary>
        public static readonly Key IntervalTimeMin = nameof(IntervalTimeMin);

        /// <summary>
        /// Text to translate: DeltaValue
        /// </summary>
        public static readonly Key DeltaValue = nameof(DeltaValue);

        /// <summary>
        /// Text to translate: RolloverEvent
        /// </summary>
        public static readonly Key RolloverEvent = nameof(RolloverEvent);

        /// <summary>
        /// Text to translate: FeedbackStatus
        /// </summary>
        public static readonly Key FeedbackStatus = nameof(FeedbackStatus);

        /// <summary>
        /// Text to translate: ResetValue
        /// </summary>
        public static readonly Key ResetValue = nameof(ResetValue);

        /// <summary>
        /// Text to translate: DeltaTimeMin
        /// </summary>
        public static readonly Key DeltaTimeMin = nameof(DeltaTimeMin);
        /// <summary>
        /// Text to translate: EnableRollOver. The key text differs in casing from IsRolloverEnabled
        /// and RolloverEvent.
        /// </summary>
        public static readonly Key EnableRollOver = nameof(EnableRollOver);

        /// <summary>
        /// Text to translate: HysteresysForMaxTemperature
        /// </summary>
        public static readonly Key HysteresysForMaxTemperature = nameof(HysteresysForMaxTemperature);

        /// <summary>
        /// Text to translate: HysteresysForOverrideThreshold
        /// </summary>
        public static readonly Key HysteresysForOverrideThreshold = nameof(HysteresysForOverrideThreshold);

        /// <summary>
        /// Text to translate: SystemTemperatureFunctionAlwaysActive
        /// </summary>
        public static readonly Key SystemTemperatureFunctionAlwaysActive = nameof(SystemTemperatureFunctionAlwaysActive);

        /// <summary>
        /// Text to translate: ManualHeatOffset
        /// </summary>
        public static readonly Key ManualHeatOffset = nameof(ManualHeatOffset);

        /// <summary>
        /// Text to translate: HeatT1Offset
        /// </summary>
        public static readonly Key HeatT1Offset = nameof(HeatT1Offset);

        /// <summary>
        /// Text to translate: HeatT2Offset
        /// </summary>
        public static readonly Key HeatT2Offset = nameof(HeatT2Offset);

        /// <summary>
        /// Text to translate: HeatT3Offset
        /// </summary>
        public static readonly Key HeatT3Offset = nameof(HeatT3Offset);

        /// <summary>
        /// Text to translate: ManualCoolOffset
        /// </summary>
        public static readonly Key ManualCoolOffset = nameof(ManualCoolOffset);

        /// <summary>
        /// Text to translate: CoolT1Offset
        /// </summary>
        public static readonly Key CoolT1Offset = nameof(CoolT1Offset);

        /// <summary>
        /// Text to translate: CoolT2Offset
        /// </summary>
        public static readonly Key CoolT2Offset = nameof(CoolT2Offset);

        /// <summary>
        /// Text to translate: CoolT3Offset
        /// </summary>
        public static readonly Key CoolT3Offset = nameof(CoolT3Offset);

        /// <summary>
        /// Text to translate: SetpointValue
        /// </summary>
        public static readonly Key SetpointValue = nameof(SetpointValue);

        /// <summary>
        /// Text to translate: DerivativeCoefficient
        /// </summary>
        public static readonly Key DerivativeCoefficient = nameof(DerivativeCoefficient);

        /// <summary>
        /// Text to translate: MaxIntegralError
        /// </summary>
        public static readonly Key MaxIntegralError = nameof(MaxIntegralError);

        /// <summary>
        /// Text to translate: IntegralCoefficient
        /// </summary>
        public static readonly Key IntegralCoefficient = nameof(IntegralCoefficient);

        /// <summary>
        /// Text to translate: ProportionalCoefficient
        /// </summary>
        public static readonly Key ProportionalCoefficient = nameof(ProportionalCoefficient);

        /// <summary>
        /// Text to translate: SamplingTimeSec
        /// </summary>
        public static readonly Key SamplingTimeSec = nameof(SamplingTimeSec);

        /// <summary>
        /// Text to translate: MaximumOutputValue
        /// </summary>
        public static readonly Key MaximumOutputValue = nameof(MaximumOutputValue);

        /// <summary>
        /// Text to translate: MinimumOutputValue
        /// </summary>
        public static readonly Key MinimumOutputValue = nameof(MinimumOutputValue);

        /// <summary>
        /// Text to translate: MinimumAnalogueInput
        /// </summary>
        public static readonly Key MinimumAnalogueInput = nameof(MinimumAnalogueInput);

        /// <summary>
        /// Text to translate: MaximumAnalogueInput
        /// </summary>
        public static readonly Key MaximumAnalogueInput = nameof(MaximumAnalogueInput);

        /// <summary>
        /// Text to translate: InputOffset
        /// </summary>
        public static readonly Key InputOffset = nameof(InputOffset);

        /// <summary>
        /// Text to translate: DefaultOut
        /// </summary>
        public static readonly Key DefaultOut = nameof(DefaultOut);

        /// <summary>
        /// Text to translate: AnaloguePidValue
        /// </summary>
        public static readonly Key AnaloguePidValue = nameof(AnaloguePidValue);

        /// <summary>
        /// Text to translate: AnaloguePidInputValue
        /// </summary>
        public static readonly Key AnaloguePidInputValue = nameof(AnaloguePidInputValue);

        /// <summary>
        /// Text to translate: ResetMode
        /// </summary>
        public static readonly Key ResetMode = nameof(ResetMode);

        /// <summary>
        /// Text to translate: Reset0
        /// </summary>
        public static readonly Key Reset0 = nameof(Reset0);
        /// <summary>
        /// Text to translate: Reset100
        /// </summary>
        public static readonly Key Reset100 = nameof(Reset100);

        /// <summary>
        /// Text to translate: LinearizedMinOutputValue
        /// </summary>
        public static readonly Key LinearizedMinOutputValue = nameof(LinearizedMinOutputValue);

        /// <summary>
        /// Text to translate: LinearizedMaxOutputValue
        /// </summary>
        public static readonly Key LinearizedMaxOutputValue = nameof(LinearizedMaxOutputValue);

        /// <summary>
        /// Text to translate: ResetOutput
        /// </summary>
        public static readonly Key ResetOutput = nameof(ResetOutput);

        /// <summary>
        /// Text to translate: SetValuesAreLinkedTogether
        /// </summary>
        public static readonly Key SetValuesAreLinkedTogether = nameof(SetValuesAreLinkedTogether);

        /// <summary>
        /// Text to translate: CoolOutValue
        /// </summary>
        public static readonly Key CoolOutValue = nameof(CoolOutValue);

        /// <summary>
        /// Text to translate: HeatOutValue
        /// </summary>
        public static readonly Key HeatOutValue = nameof(HeatOutValue);

        /// <summary>
        /// Text to translate: OutputMinRange
        /// </summary>
        public static readonly Key OutputMinRange = nameof(OutputMinRange);

        /// <summary>
        /// Text to translate: OutputMaxRange
        /// </summary>
        public static readonly Key OutputMaxRange = nameof(OutputMaxRange);

        /// <summary>
        /// Text to translate: ErrorValue
        /// </summary>
        public static readonly Key ErrorValue = nameof(ErrorValue);

        /// <summary>
        /// Text to translate: WorkHoursLimitMin
        /// </summary>
        public static readonly Key WorkHoursLimitMin = nameof(WorkHoursLimitMin);

        /// <summary>
        /// Text to translate: WorkHourSettingMinute
        /// </summary>
        public static readonly Key WorkHourSettingMinute = nameof(WorkHourSettingMinute);

        /// <summary>
        /// Text to translate: WorkHourSettingHour60
        /// </summary>
        public static readonly Key WorkHourSettingHour60 = nameof(WorkHourSettingHour60);

        /// <summary>
        /// Text to translate: WorkHourSettingHour100
        /// </summary>
        public static readonly Key WorkHourSettingHour100 = nameof(WorkHourSettingHour100);

        /// <summary>
        /// Text to translate: ExternalRange
        /// </summary>
        public static readonly Key ExternalRange = nameof(ExternalRange);

        /// <summary>
        /// Text to translate: ErrorState
        /// </summary>
        public static readonly Key ErrorState = nameof(ErrorState);

        /// <summary>
        /// Text to translate: RecallOutputRange
        /// </summary>
        public static readonly Key RecallOutputRange = nameof(RecallOutputRange);

        /// <summary>
        /// Text to translate: NumOutputToActivate
        /// </summary>
        public static readonly Key NumOutputToActivate = nameof(NumOutputToActivate);

        /// <summary>
        /// Text to translate: NumOutputIfError
        /// </summary>
        public static readonly Key NumOutputIfError = nameof(NumOutputIfError);

        /// <summary>
        /// Text to translate: InstantPriorityUpdate
        /// </summary>
        public static readonly Key InstantPriorityUpdate = nameof(InstantPriorityUpdate);

        /// <summary>
        /// Text to translate: ExternalMinRange
        /// </summary>
        public static readonly Key ExternalMinRange = nameof(ExternalMinRange);

        /// <summary>
        /// Text to translate: ExternalMaxRange
        /// </summary>
        public static readonly Key ExternalMaxRange = nameof(ExternalMaxRange);

        /// <summary>
        /// Text to translate: InputRangeMin
        /// </summary>
        public static readonly Key InputRangeMin = nameof(InputRangeMin);

        /// <summary>
        /// Text to translate: InputRangeMax
        /// </summary>
        public static readonly Key InputRangeMax = nameof(InputRangeMax);

        /// <summary>
        /// Text to translate: FailState
        /// </summary>
        public static readonly Key FailState = nameof(FailState);

        /// <summary>
        /// Text to translate: WorkHoursLimitHour
        /// </summary>
        public static readonly Key WorkHoursLimitHour = nameof(WorkHoursLimitHour);

        /// <summary>
        /// Text to translate: RecalcOutputRangeMax
        /// </summary>
        public static readonly Key RecalcOutputRangeMax = nameof(RecalcOutputRangeMax);

        /// <summary>
        /// Text to translate: RecalcOutputRangeMin
        /// </summary>
        public static readonly Key RecalcOutputRangeMin = nameof(RecalcOutputRangeMin);

        /// <summary>
        /// Text to translate: Toggle
        /// </summary>
        public static readonly Key Toggle = nameof(Toggle);

        /// <summary>
        /// Text to translate: On
        /// </summary>
        public static readonly Key On = nameof(On);

        /// <summary>
        /// Text to translate: OnDown
        /// </summary>
        public static readonly Key OnDown = nameof(OnDown);

        /// <summary>
        /// Text to translate: OnUp
        /// </summary>
        public static readonly Key OnUp = nameof(OnUp);

        /// <summary>
        /// Text to translate: WarningLimit
        /// </summary>
        public static readonly Key WarningLimit = nameof(WarningLimit);

        /// <summary>
        /// Text to translate: WorkHourCounter
        /// </summary>
        public static readonly Key WorkHourCounter = nameof(WorkHourCounter);

        /// <summary>
        /// Text to translate: AvgOffset
        /// </summary>
        public static readonly Key AvgOffset = nameof(AvgOffset);

        /// <summary>
        /// Text to translate: ControlMode
        /// </summary>
        public static readonly Key ControlMode = nameof(ControlMode);

        /// <summary>
        /// Text to translate: AlarmStatus
        /// </summary>
        public static readonly Key AlarmStatus = nameof(AlarmStatus);

        /// <summary>
        /// Text to translate: ResetValueMin
        /// </summary>
        public static readonly Key ResetValueMin = nameof(ResetValueMin);

        /// <summary>
        /// Text to translate: FunctionCode
        /// </summary>
        public static readonly Key FunctionCode = nameof(FunctionCode);

        /// <summary>
        /// Text to translate: NumberOfWord
        /// </summary>
        public static readonly Key NumberOfWord = nameof(NumberOfWord);

        /// <summary>
        /// Text to translate: Multiplier
        /// </summary>
        public static readonly Key Multiplier = nameof(Multiplier);

        /// <summary>
        /// Text to translate: ResetValueHour
        /// </summary>
        public static readonly Key ResetValueHour = nameof(ResetValueHour);

        /// <summary>
        /// Text to translate: DimmerPercentageZone2
        /// </summary>
        public static readonly Key DimmerPercentageZone2 = nameof(DimmerPercentageZone2);

        /// <summary>
        /// Text to translate: DimmerPercentageZone1
        /// </summary>
        public static readonly Key DimmerPercentageZone1 = nameof(DimmerPercentageZone1);

        /// <summary>
        /// Text to translate: SetupFlags
        /// </summary>
        public static readonly Key SetupFlags = nameof(SetupFlags);

        /// <summary>
        /// Text to translate: MaxRefPercentage
        /// </summary>
        public static readonly Key MaxRefPercentage = nameof(MaxRefPercentage);

        /// <summary>
        /// Text to translate: RefZone2Percentage
        /// </summary>
        public static readonly Key RefZone2Percentage = nameof(RefZone2Percentage);

        /// <summary>
        /// Text to translate: RefZone1Percentage
        /// </summary>
        public static readonly Key RefZone1Percentage = nameof(RefZone1Percentage);

        /// <summary>
        /// Text to translate: LightLevel
        /// </summary>
        public static readonly Key LightLevel = nameof(LightLevel);
        /// <summary>
        /// Text to translate: LightLevelAtDayTime
        /// </summary>
        public static readonly Key LightLevelAtDayTime = nameof(LightLevelAtDayTime);

        /// <summary>
        /// Text to translate: LightLevelAtNightTime
        /// </summary>
        public static readonly Key LightLevelAtNightTime = nameof(LightLevelAtNightTime);
        /// <summary>
        /// Text to translate: DeviceId
        /// </summary>
        public static readonly Key DeviceId = nameof(DeviceId);

        /// <summary>
        /// Text to translate: DownRegulationTimeSec
        /// </summary>
        public static readonly Key DownRegulationTimeSec = nameof(DownRegulationTimeSec);

        /// <summary>
        /// Text to translate: SetDuplineChannel
        /// </summary>
        public static readonly Key SetDuplineChannel = nameof(SetDuplineChannel);

        /// <summary>
        /// Text to translate: Scenario2
        /// </summary>
        public static readonly Key Scenario2 = nameof(Scenario2);

        /// <summary>
        /// Text to translate: Scenario1
        /// </summary>
        public static readonly Key Scenario1 = nameof(Scenario1);

        /// <summary>
        /// Text to translate: UseAutoScenarios
        /// </summary>
        public static readonly Key UseAutoScenarios = nameof(UseAutoScenarios);
        /// <summary>
        /// Text to translate: LuxLevelOff
        /// </summary>
        public static readonly Key LuxLevelOff = nameof(LuxLevelOff);
        /// <summary>
        /// Text to translate: LuxLevelOn
        /// </summary>
        public static readonly Key LuxLevelOn = nameof(LuxLevelOn);
        /// <summary>
        /// Text to translate: RunningTimeUp
        /// </summary>
        public static readonly Key RunningTimeUp = nameof(RunningTimeUp);
        /// <summary>
        /// Text to translate: RunningTimeDown
        /// </summary>
        public static readonly Key RunningTimeDown = nameof(RunningTimeDown);

        /// <summary>
        /// Text to translate: LuxLevelDownLux
        /// </summary>
        public static readonly Key LuxLevelDownLux = nameof(LuxLevelDownLux);
        /// <summary>
        /// Text to translate: LuxLevelUpLux
        /// </summary>
        public static readonly Key LuxLevelUpLux = nameof(LuxLevelUpLux);
        /// <summary>
        /// Text to translate: TemperatureClose
        /// </summary>
        public static readonly Key TemperatureClose = nameof(TemperatureClose);
        /// <summary>
        /// Text to translate: TemperatureOpen
        /// </summary>
        public static readonly Key TemperatureOpen = nameof(TemperatureOpen);

        /// <summary>
        /// Text to translate: RoomTemperature
        /// </summary>
        public static readonly Key RoomTemperature = nameof(RoomTemperature);
        /// <summary>
        /// Text to translate: RoomTemperatureAndFloorMonitoring
        /// </summary>
        public static readonly Key RoomTemperatureAndFloorMonitoring = nameof(RoomTemperatureAndFloorMonitoring);

        /// <summary>
        /// Text to translate: FloorTemperature
        /// </summary>
        public static readonly Key FloorTemperature = nameof(FloorTemperature);

        /// <summary>
        /// Text to translate: FloorMinTemperature
        /// </summary>
        public static readonly Key FloorMinTemperature = nameof(FloorMinTemperature);

        /// <summary>
        /// Text to translate: FloorMaxTemperature
        /// </summary>
        public static readonly Key FloorMaxTemperature = nameof(FloorMaxTemperature);

        /// <summary>
        /// Text to translate: HeatSafety
        /// </summary>
        public static readonly Key HeatSafety = nameof(HeatSafety);
        /// <summary>
        /// Text to translate: TemperatureRangeMin
        /// </summary>
        public static readonly Key TemperatureRangeMin = nameof(TemperatureRangeMin);
        /// <summary>
        /// Text to translate: TemperatureRangeMax
        /// </summary>
        public static readonly Key TemperatureRangeMax = nameof(TemperatureRangeMax);

        /// <summary>
        /// Text to translate: TemperatureSetpoint
        /// </summary>
        public static readonly Key TemperatureSetpoint = nameof(TemperatureSetpoint);
        /// <summary>
        /// Text to translate: HeatOutputPercentageOnSensorFail
        /// </summary>
        public static readonly Key HeatOutputPercentageOnSensorFail = nameof(HeatOutputPercentageOnSensorFail);
        /// <summary>
        /// Text to translate: AntifreezeTemperature
        /// </summary>
        public static readonly Key AntifreezeTemperature = nameof(AntifreezeTemperature);

        /// <summary>
        /// Text to translate: EnergySaveTemperatureSetpoint
        /// </summary>
        public static readonly Key EnergySaveTemperatureSetpoint = nameof(EnergySaveTemperatureSetpoint);

        /// <summary>
        /// Text to translate: EnergySaveTemperatureRangeMax
        /// </summary>
        public static readonly Key EnergySaveTemperatureRangeMax = nameof(EnergySaveTemperatureRangeMax);

        /// <summary>
        /// Text to translate: EnergySaveTemperatureRangeMin
        /// </summary>
        public static readonly Key EnergySaveTemperatureRangeMin = nameof(EnergySaveTemperatureRangeMin);

        /// <summary>
        /// Text to translate: PositiveIncrementsOnly
        /// </summary>
        public static readonly Key PositiveIncrementsOnly = nameof(PositiveIncrementsOnly);
        /// <summary>
        /// Text to translate: HeatingEnergySaveSetpointValue
        /// </summary>
        public static readonly Key HeatingEnergySaveSetpointValue = nameof(HeatingEnergySaveSetpointValue);
        /// <summary>
        /// Text to translate: CoolingEnergySaveSetpointValue
        /// </summary>
        public static readonly Key CoolingEnergySaveSetpointValue = nameof(CoolingEnergySaveSetpointValue);

        /// <summary>
        /// Text to translate: EnergyMeter
        /// </summary>
        public static readonly Key EnergyMeter = nameof(EnergyMeter);
        /// <summary>
        /// Text to translate: GlassSwitch
        /// </summary>
        public static readonly Key GlassSwitch = nameof(GlassSwitch);
        /// <summary>
        /// Text to translate: IsTiltingBlinds
        /// </summary>
        public static readonly Key IsTiltingBlinds = nameof(IsTiltingBlinds);
        /// <summary>
        /// Text to translate: StrongWindDelayMin
        /// </summary>
        public static readonly Key StrongWindDelayMin = nameof(StrongWindDelayMin);
        /// <summary>
        /// Text to translate: WeakWindDelayMin
        /// </summary>
        public static readonly Key WeakWindDelayMin = nameof(WeakWindDelayMin);
        /// <summary>
        /// Text to translate: DownWhenMinus
        /// </summary>
        public static readonly Key DownWhenMinus = nameof(DownWhenMinus);
        /// <summary>
        /// Text to translate: UpWhenGreater
        /// </summary>
        public static readonly Key UpWhenGreater = nameof(UpWhenGreater);
        /// <summary>
        /// Text to translate: ForAtLeastMin
        /// </summary>
        public static readonly Key ForAtLeastMin = nameof(ForAtLeastMin);

        /// <summary>
        /// Text to translate: TemperatureFloor
        /// </summary>
        public static readonly Key TemperatureFloor = nameof(TemperatureFloor);
        /// <summary>
        /// Text to translate: TemperatureSet
        /// </summary>
        public static readonly Key TemperatureSet = nameof(TemperatureSet);
        /// <summary>
        /// Text to translate: ActiveTemperatureSet
        /// </summary>
        public static readonly Key ActiveTemperatureSet = nameof(ActiveTemperatureSet);
        /// <summary>
        /// Text to translate: UpFilterTimeMin
        /// </summary>
        public static readonly Key UpFilterTimeMin = nameof(UpFilterTimeMin);
        /// <summary>
        /// Text to translate: DownFilterTimeMin
        /// </summary>
        public static readonly Key DownFilterTimeMin = nameof(DownFilterTimeMin);
        /// <summary>
        /// Text to translate: CloseWhenHigher
        /// </summary>
        public static readonly Key CloseWhenHigher = nameof(CloseWhenHigher);
        /// <summary>
        /// Text to translate: OpenWhenLower
        /// </summary>
        public static readonly Key OpenWhenLower = nameof(OpenWhenLower);
        /// <summary>
        /// Text to translate: CloseFilterTimeMin
        /// </summary>
        public static readonly Key CloseFilterTimeMin = nameof(CloseFilterTimeMin);
        /// <summary>
        /// Text to translate: OpenFilterTimeMin
        /// </summary>
        public static readonly Key OpenFilterTimeMin = nameof(OpenFilterTimeMin);
        /// <summary>
        /// Text to translate: UpWhenMinus
        /// </summary>
        public static readonly Key UpWhenMinus = nameof(UpWhenMinus);
        /// <summary>
        /// Text to translate: DownWhenGreater
        /// </summary>
        public static readonly Key DownWhenGreater = nameof(DownWhenGreater);

        /// <summary>
        /// Text to translate: Custom
        /// </summary>
        public static readonly Key Custom = nameof(Custom);
        /// <summary>
        /// Text to translate: LedUkWiredTraling
        /// </summary>
        public static readonly Key LedUkWiredTraling = nameof(LedUkWiredTraling);
        /// <summary>
        /// Text to translate: LedBeWiredLeading
        /// </summary>
        public static readonly Key LedBeWiredLeading = nameof(LedBeWiredLeading);
        /// <summary>
        /// Text to translate: Led3WiredOsramLeading
        /// </summary>
        public static readonly Key Led3WiredOsramLeading = nameof(Led3WiredOsramLeading);
        /// <summary>
        /// Text to translate: Led2RlcLeadingWiredPhilips
        /// </summary>
        public static readonly Key Led2RlcLeadingWiredPhilips = nameof(Led2RlcLeadingWiredPhilips);
        /// <summary>
        /// Text to translate: Led1Wired
        /// </summary>
        public static readonly Key Led1Wired = nameof(Led1Wired);
        /// <summary>
        /// Text to translate: RlcTrailingWired
        /// </summary>
        public static readonly Key RlcTrailingWired = nameof(RlcTrailingWired);
        /// <summary>
        /// Text to translate: Min60Max150. The numbers are part of the key text, so changing them
        /// makes a new key.
        /// </summary>
        public static readonly Key Min60Max150 = nameof(Min60Max150);
        /// <summary>
        /// Text to translate: Min55Max150
        /// </summary>
        public static readonly Key Min55Max150 = nameof(Min55Max150);
        /// <summary>
        /// Text to translate: Min50Max150
        /// </summary>
        public static readonly Key Min50Max150 = nameof(Min50Max150);
        /// <summary>
        /// Text to translate: Min45Max150
        /// </summary>
        public static readonly Key Min45Max150 = nameof(Min45Max150);
        /// <summary>
        /// Text to translate: Min40Max150
        /// </summary>
        public static readonly Key Min40Max150 = nameof(Min40Max150);
        /// <summary>
        /// Text to translate: Min35Max150
        /// </summary>
        public static readonly Key Min35Max150 = nameof(Min35Max150);
        /// <summary>
        /// Text to translate: Min30Max150
        /// </summary>
        public static readonly Key Min30Max150 = nameof(Min30Max150);
        /// <summary>
        /// Text to translate: Min25Max150
        /// </summary>
        public static readonly Key Min25Max150 = nameof(Min25Max150);
        /// <summary>
        /// Text to translate: Min20Max150
        /// </summary>
        public static readonly Key Min20Max150 = nameof(Min20Max150);
        /// <summary>
        /// Text to translate: Trailing
        /// </summary>
        public static readonly Key Trailing = nameof(Trailing);
        /// <summary>
        /// Text to translate: Leading
        /// </summary>
        public static readonly Key Leading = nameof(Leading);
        /// <summary>
        /// Text to translate: Auto
        /// </summary>
        public static readonly Key Auto = nameof(Auto);
        /// <summary>
        /// Text to translate: SignalWithoutCannel1
        /// </summary>
        public static readonly Key SignalWithoutCannel1 = nameof(SignalWithoutCannel1);
        /// <summary>
        /// Text to translate: SignalWithoutCannel2
        /// </summary>
        public static readonly Key SignalWithoutCannel2 = nameof(SignalWithoutCannel2);
        /// <summary>
        /// Text to translate: OutputRanges
        /// </summary>
        public static readonly Key OutputRanges = nameof(OutputRanges);

        /// <summary>
        /// Text to translate: IntegerSigned
        /// </summary>
        public static readonly Key IntegerSigned = nameof(IntegerSigned);
        /// <summary>
        /// Text to translate: IntegerUnsigned
        /// </summary>
        public static readonly Key IntegerUnsigned = nameof(IntegerUnsigned);
        /// <summary>
        /// Text to translate: FloatSinglePrec
        /// </summary>
        public static readonly Key FloatSinglePrec = nameof(FloatSinglePrec);
        /// <summary>
        /// Text to translate: FloatDoublePrec
        /// </summary>
        public static readonly Key FloatDoublePrec = nameof(FloatDoublePrec);
        /// <summary>
        /// Text to translate: ForceOutputUpdate
        /// </summary>
        public static readonly Key ForceOutputUpdate = nameof(ForceOutputUpdate);
        /// <summary>
        /// Text to translate: FaultOutputs
        /// </summary>
        public static readonly Key FaultOutputs = nameof(FaultOutputs);
        /// <summary>
        /// Text to translate: ServiceOutputs
        /// </summary>
        public static readonly Key ServiceOutputs = nameof(ServiceOutputs);
        /// <summary>
        /// Text to translate: AvailableOutputs
        /// </summary>
        public static readonly Key AvailableOutputs = nameof(AvailableOutputs);
        /// <summary>
        /// Text to translate: ConnectedOutputs
        /// </summary>
        public static readonly Key ConnectedOutputs = nameof(ConnectedOutputs);
        /// <summary>
        /// Text to translate: OutputsActivated
        /// </summary>
        public static readonly Key OutputsActivated = nameof(OutputsActivated);
        /// <summary>
        /// Text to translate: OutputsToActivate
        /// </summary>
        public static readonly Key OutputsToActivate = nameof(OutputsToActivate);
        /// <summary>
        /// Text to translate: DataType
        /// </summary>
        public static readonly Key DataType = nameof(DataType);
        /// <summary>
        /// Text to translate: ModbusMap
        /// </summary>
        public static readonly Key ModbusMap = nameof(ModbusMap);

        /// <summary>
        /// Text to translate: ModbusRegister
        /// </summary>
        public static readonly Key ModbusRegister = nameof(ModbusRegister);
        /// <summary>
        /// Text to translate: BacnetMap
        /// </summary>
        public static readonly Key BacnetMap = nameof(BacnetMap);

        /// <summary>
        /// Text to translate: WirelessParams
        /// </summary>
        public static readonly Key WirelessParams = nameof(WirelessParams);
        /// <summary>
        /// Text to translate: InvalidDepthLenght
        /// </summary>
        public static readonly Key InvalidDepthLenght = nameof(InvalidDepthLenght);
        /// <summary>
        /// Text to translate: ValidateConfiguration
        /// </summary>
        public static readonly Key ValidateConfiguration = nameof(ValidateConfiguration);
        /// <summary>
        /// Text to translate: AbortByUser
        /// </summary>
        public static readonly Key AbortByUser = nameof(AbortByUser);
        /// <summary>
        /// Text to translate: InizializingStructures
        /// </summary>
        public static readonly Key InizializingStructures = nameof(InizializingStructures);
        /// <summary>
        /// Text to translate: SavingConfiguration
        /// </summary>
        public static readonly Key SavingConfiguration = nameof(SavingConfiguration);
        /// <summary>
        /// Text to translate: ValidationError
        /// </summary>
        public static readonly Key ValidationError = nameof(ValidationError);
        /// <summary>
        /// Text to translate: OutputOffset
        /// </summary>
        public static readonly Key OutputOffset = nameof(OutputOffset);
        /// <summary>
        /// Text to translate: CalculateChannels
        /// </summary>
        public static readonly Key CalculateChannels = nameof(CalculateChannels);
        /// <summary>
        /// Text to translate: Ok
        /// </summary>
        public static readonly Key Ok = nameof(Ok);
        /// <summary>
        /// Text to translate: FullModuleAddress
        /// </summary>
        public static readonly Key FullModuleAddress = nameof(FullModuleAddress);

        /// <summary>
        /// Text to translate: FullInputChannels
        /// </summary>
        public static readonly Key FullInputChannels = nameof(FullInputChannels);
        /// <summary>
        /// Text to translate: FullOutputChannels
        /// </summary>
        public static readonly Key FullOutputChannels = nameof(FullOutputChannels);
        /// <summary>
        /// Text to translate: MaxCurrentExceeded
        /// </summary>
        public static readonly Key MaxCurrentExceeded = nameof(MaxCurrentExceeded);
        /// <summary>
        /// Text to translate: CalculateGroups
        /// </summary>
        public static readonly Key CalculateGroups = nameof(CalculateGroups);
        /// <summary>
        /// Text to translate: OccupiedModuleAddress
        /// </summary>
        public static readonly Key OccupiedModuleAddress = nameof(OccupiedModuleAddress);
        /// <summary>
        /// Text to translate: OccupiedInputChannels
        /// </summary>
        public static readonly Key OccupiedInputChannels = nameof(OccupiedInputChannels);
        /// <summary>
        /// Text to translate: OccupiedOutputChannels
        /// </summary>
        public static readonly Key OccupiedOutputChannels = nameof(OccupiedOutputChannels);

        /// <summary>
        /// Text to translate: Out
        /// </summary>
        public static readonly Key Out = nameof(Out);

        /// <summary>
        /// Text to translate: In
        /// </summary>
        public static readonly Key In = nameof(In);
        /// <summary>
        /// Text to translate: ModuleModbusRtuOptions
        /// </summary>
        public static readonly Key ModuleModbusRtuOptions = nameof(ModuleModbusRtuOptions);
        /// <summary>
        /// Text to translate: ModuleModbusGroupsOptions
        /// </summary>
        public static readonly Key ModuleModbusGroupsOptions = nameof(ModuleModbusGroupsOptions);
        /// <summary>
        /// Text to translate: ModuleModbusTcpIpOptions
        /// </summary>
        public static readonly Key ModuleModbusTcpIpOptions = nameof(ModuleModbusTcpIpOptions);
        /// <summary>
        /// Text to translate: DctServiceUnavailable
        /// </summary>
        public static readonly Key DctServiceUnavailable = nameof(DctServiceUnavailable);

        /// <summary>
        /// Text to translate: Purple
        /// </summary>
        public static readonly Key Purple = nameof(Purple);

        /// <summary>
        /// Text to translate: White
        /// </summary>
        public static readonly Key White = nameof(White);

        /// <summary>
        /// Text to translate: Yellow
        /// </summary>
        public static readonly Key Yellow = nameof(Yellow);

        /// <summary>
        /// Text to translate: Pink
        /// </summary>
        public static readonly Key Pink = nameof(Pink);

        /// <summary>
        /// Text to translate: Cyano
        /// </summary>
        public static readonly Key Cyano = nameof(Cyano);

        /// <summary>
        /// Text to translate: Orange
        /// </summary>
        public static readonly Key Orange = nameof(Orange);

        /// <summary>
        /// Text to translate: Blue
        /// </summary>
        public static readonly Key Blue = nameof(Blue);

        /// <summary>
        /// Text to translate: Green
        /// </summary>
        public static readonly Key Green = nameof(Green);

        /// <summary>
        /// Text to translate: Red
        /// </summary>
        public static readonly Key Red = nameof(Red);
        /// <summary>
        /// Text to translate: DefaultOutputStatusValued
        /// </summary>
        public static readonly Key DefaultOutputStatusValued = nameof(DefaultOutputStatusValued);
        /// <summary>
        /// Text to translate: ErrorOutput
        /// </summary>
        public static readonly Key ErrorOutput = nameof(ErrorOutput);
        /// <summary>
        /// Text to translate: WarningLimitReached
        /// </summary>
        public static readonly Key WarningLimitReached = nameof(WarningLimitReached);
        /// <summary>
        /// Text to translate: WorkHoursLimit
        /// </summary>
        public static readonly Key WorkHoursLimit = nameof(WorkHoursLimit);
        /// <summary>
        /// Text to translate: DriverDctNotValid
        /// </summary>
        public static readonly Key DriverDctNotValid = nameof(DriverDctNotValid);
        /// <summary>
        /// Text to translate: WorkingTimeLimit
        /// </summary>
        public static readonly Key WorkingTimeLimit = nameof(WorkingTimeLimit);
        /// <summary>
        /// Text to translate: SetpointValueHeating
        /// </summary>
        public static readonly Key SetpointValueHeating = nameof(SetpointValueHeating);
        /// <summary>
        /// Text to translate: SetpointValueCooling
        /// </summary>
        public static readonly Key SetpointValueCooling = nameof(SetpointValueCooling);

        /// <summary>
        /// Text to translate: MessageTextOldDriverWarning
        /// </summary>
        public static readonly Key MessageTextOldDriverWarning = nameof(MessageTextOldDriverWarning);
        /// <summary>
        /// Text to translate: ResponseMessageTextOldDriverWarning
        /// </summary>
        public static readonly Key ResponseMessageTextOldDriverWarning = nameof(ResponseMessageTextOldDriverWarning);
        /// <summary>
        /// Text to translate: CalculatingSb2Cpy24Data
        /// </summary>
        public static readonly Key CalculatingSb2Cpy24Data = nameof(CalculatingSb2Cpy24Data);
        /// <summary>
        /// Text to translate: DownloadingCPYConfiguration
        /// </summary>
        public static readonly Key DownloadingCPYConfiguration = nameof(DownloadingCPYConfiguration);

        /// <summary>
        /// Text to translate: Founds
        /// </summary>
        public static readonly Key Founds = nameof(Founds);
        /// <summary>
        /// Text to translate: Submasters
        /// </summary>
        public static readonly Key Submasters = nameof(Submasters);

        /// <summary>
        /// Text to translate: ConfigurationNotCompiled
        /// </summary>
        public static readonly Key ConfigurationNotCompiled = nameof(ConfigurationNotCompiled);
        /// <summary>
        /// Text to translate: ShwebInfoEmptyInConfiguration
        /// </summary>
        public static readonly Key ShwebInfoEmptyInConfiguration = nameof(ShwebInfoEmptyInConfiguration);
        /// <summary>
        /// Text to translate: January
        /// </summary>
        public static readonly Key January = nameof(January);
        /// <summary>
        /// Text to translate: February
        /// </summary>
        public static readonly Key February = nameof(February);
        /// <summary>
        /// Text to translate: March
        /// </summary>
        public static readonly Key March = nameof(March);

        /// <summary>
        /// Text to translate: April
        /// </summary>
        public static readonly Key April = nameof(April);

        /// <summary>
        /// Text to translate: May
        /// </summary>
        public static readonly Key May = nameof(May);

        /// <summary>
        /// Text to translate: June
        /// </summary>
        public static readonly Key June = nameof(June);

        /// <summary>
        /// Text to translate: July
        /// </summary>
        public static readonly Key July = nameof(July);

        /// <summary>
        /// Text to translate: August
        /// </summary>
        public static readonly Key August = nameof(August);

        /// <summary>
        /// Text to translate: September
        /// </summary>
        public static readonly Key September = nameof(September);

        /// <summary>
        /// Text to translate: October
        /// </summary>
        public static readonly Key October = nameof(October);

        /// <summary>
        /// Text to translate: November
        /// </summary>
        public static readonly Key November = nameof(November);

        /// <summary>
        /// Text to translate: December
        /// </summary>
        public static readonly Key December = nameof(December);
        /// <summary>
        /// Text to translate: RefZoneMasterPercentage
        /// </summary>
        public static readonly Key RefZoneMasterPercentage = nameof(RefZoneMasterPercentage);
        /// <summary>
        /// Text to translate: StartOnLevel
        /// </summary>
        public static readonly Key StartOnLevel = nameof(StartOnLevel);
        /// <summary>
        /// Text to translate: StartFromPercentage
        /// </summary>
        public static readonly Key StartFromPercentage = nameof(StartFromPercentage);
        /// <summary>
        /// Text to translate: LuxCalibrated
        /// </summary>
        public static readonly Key LuxCalibrated = nameof(LuxCalibrated);
        /// <summary>
        /// Text to translate: LuxRef
        /// </summary>
        public static readonly Key LuxRef = nameof(LuxRef);
        /// <summary>
        /// Text to translate: LuxRefPercentage
        /// </summary>
        public static readonly Key LuxRefPercentage = nameof(LuxRefPercentage);
        /// <summary>
        /// Text to translate: OutputStatusIfDimmerIsFaulty
        /// </summary>
        public static readonly Key OutputStatusIfDimmerIsFaulty = nameof(OutputStatusIfDimmerIsFaulty);
        /// <summary>
        /// Text to translate: UpRegulationTimeSec
        /// </summary>
        public static readonly Key UpRegulationTimeSec = nameof(UpRegulationTimeSec);
        /// <summary>
        /// Text to translate: VirtualOffLightLevel
        /// </summary>
        public static readonly Key VirtualOffLightLevel = nameof(VirtualOffLightLevel);
        /// <summary>
        /// Text to translate: OutputStatusIfLuxMeterIsFaulty
        /// </summary>
        public static readonly Key OutputStatusIfLuxMeterIsFaulty = nameof(OutputStatusIfLuxMeterIsFaulty);
        /// <summary>
        /// Text to translate: VirtualOffCloudFilterSec
        /// </summary>
        public static readonly Key VirtualOffCloudFilterSec = nameof(VirtualOffCloudFilterSec);
        /// <summary>
        /// Text to translate: VirtualOffHysteresysPerc
        /// </summary>
        public static readonly Key VirtualOffHysteresysPerc = nameof(VirtualOffHysteresysPerc);
        /// <summary>
        /// Text to translate: Offset
        /// </summary>
        public static readonly Key Offset = nameof(Offset);
        /// <summary>
        /// Text to translate: LuxDiffForceUpdate
        /// </summary>
        public static readonly Key LuxDiffForceUpdate = nameof(LuxDiffForceUpdate);
        /// <summary>
        /// Text to translate: ActionOnEnergySave
        /// </summary>
        public static readonly Key ActionOnEnergySave = nameof(ActionOnEnergySave);

        /// <summary>
        /// Text to translate: Dimmer
        /// </summary>
        public static readonly Key Dimmer = nameof(Dimmer);

        /// <summary>
        /// Text to translate: SetPercentage
        /// </summary>
        public static readonly Key SetPercentage = nameof(SetPercentage);

        /// <summary>
        /// Text to translate: SetLux
        /// </summary>
        public static readonly Key SetLux = nameof(SetLux);
        /// <summary>
        /// Text to translate: NearPresenceAction
        /// </summary>
        public static readonly Key NearPresenceAction = nameof(NearPresenceAction);
        /// <summary>
        /// Text to translate: ManualModeTimeout
        /// </summary>
        public static readonly Key ManualModeTimeout = nameof(ManualModeTimeout);
        /// <summary>
        /// Text to translate: DisableManualWhenOff
        /// </summary>
        public static readonly Key DisableManualWhenOff = nameof(DisableManualWhenOff);
        /// <summary>
        /// Text to translate: PirMovementOnlyWhenOff
        /// </summary>
        public static readonly Key PirMovementOnlyWhenOff = nameof(PirMovementOnlyWhenOff);
        /// <summary>
        /// Text to translate: CalPoint1_reference. Points 1 to 4 each have a reference, an output
        /// and a measure key, 12 keys in all.
        /// </summary>
        public static readonly Key CalPoint1_reference = nameof(CalPoint1_reference);
        public static readonly Key CalPoint2_reference = nameof(CalPoint2_reference);
        public static readonly Key CalPoint3_reference = nameof(CalPoint3_reference);
        public static readonly Key CalPoint4_reference = nameof(CalPoint4_reference);
        /// <summary>
        /// Text to translate: CalPoint1_output
        /// </summary>
        public static readonly Key CalPoint1_output = nameof(CalPoint1_output);
        public static readonly Key CalPoint2_output = nameof(CalPoint2_output);
        public static readonly Key CalPoint3_output = nameof(CalPoint3_output);
        public static readonly Key CalPoint4_output = nameof(CalPoint4_output);
        /// <summary>
        /// Text to translate: CalPoint1_measure
        /// </summary>
        public static readonly Key CalPoint1_measure = nameof(CalPoint1_measure);
        public static readonly Key CalPoint2_measure = nameof(CalPoint2_measure);
        public static readonly Key CalPoint3_measure = nameof(CalPoint3_measure);
        public static readonly Key CalPoint4_measure = nameof(CalPoint4_measure);
        /// <summary>
        /// Text to translate: MessageTextOldConstantLightWarning
        /// </summary>
        public static readonly Key MessageTextOldConstantLightWarning = nameof(MessageTextOldConstantLightWarning);
        /// <summary>
        /// Text to translate: ResponseMessageTextOldConstantLightWarning
        /// </summary>
        public static readonly Key ResponseMessageTextOldConstantLightWarning = nameof(ResponseMessageTextOldConstantLightWarning);
        /// <summary>
        /// Text to translate: PowVoltageDropError
        /// </summary>
        public static readonly Key PowVoltageDropError = nameof(PowVoltageDropError);
        /// <summary>
        /// Text to translate: DuplineVoltageDrop
        /// </summary>
        public static readonly Key DuplineVoltageDrop = nameof(DuplineVoltageDrop);
        /// <summary>
        /// Text to translate: BaseHolderFault
        /// </summary>
        public static readonly Key BaseHolderFault = nameof(BaseHolderFault);
        /// <summary>
        /// Text to translate: LocalButtonFault
        /// </summary>
        public static readonly Key LocalButtonFault = nameof(LocalButtonFault);
        /// <summary>
        /// Text to translate: CalibrationError
        /// </summary>
        public static readonly Key CalibrationError = nameof(CalibrationError);
        /// <summary>
        /// Text to translate: CrossTalkError
        /// </summary>
        public static readonly Key CrossTalkError = nameof(CrossTalkError);
        /// <summary>
        /// Text to translate: SensorElementDamaged
        /// </summary>
        public static readonly Key SensorElementDamaged = nameof(SensorElementDamaged);
        /// <summary>
        /// Text to translate: DpoTimeoutSec
        /// </summary>
        public static readonly Key DpoTimeoutSec = nameof(DpoTimeoutSec);
        /// <summary>
        /// Text to translate: MaxEntryExitCounter
        /// </summary>
        public static readonly Key MaxEntryExitCounter = nameof(MaxEntryExitCounter);
        /// <summary>
        /// Text to translate: MaxEntryCounter
        /// </summary>
        public static readonly Key MaxEntryCounter = nameof(MaxEntryCounter);
        /// <summary>
        /// Text to translate: MaxExitCounter
        /// </summary>
        public static readonly Key MaxExitCounter = nameof(MaxExitCounter);
        /// <summary>
        /// Text to translate: OverwriteEntryExitCounter
        /// </summary>
        public static readonly Key OverwriteEntryExitCounter = nameof(OverwriteEntryExitCounter);
        /// <summary>
        /// Text to translate: OverwriteEntryCounter
        /// </summary>
        public static readonly Key OverwriteEntryCounter = nameof(OverwriteEntryCounter);
        /// <summary>
        /// Text to translate: OverwriteExitCounter
        /// </summary>
        public static readonly Key OverwriteExitCounter = nameof(OverwriteExitCounter);
        /// <summary>
        /// Text to translate: TotalZoneBays
        /// </summary>
        public static readonly Key TotalZoneBays = nameof(TotalZoneBays);
        /// <summary>
        /// Text to translate: CarsInTransit
        /// </summary>
        public static readonly Key CarsInTransit = nameof(CarsInTransit);
        /// <summary>
        /// Text to translate: OverTotalAvailable
        /// </summary>
        public static readonly Key OverTotalAvailable = nameof(OverTotalAvailable);
        /// <summary>
        /// Text to translate: OverwriteValue
        /// </summary>
        public static readonly Key OverwriteValue = nameof(OverwriteValue);
        /// <summary>
        /// Text to translate: OverWriteAvailableBays. The casing differs from OverwriteValue, and
        /// key text follows the field name exactly.
        /// </summary>
        public static readonly Key OverWriteAvailableBays = nameof(OverWriteAvailableBays);
        /// <summary>
        /// Text to translate: OverWriteCarInTransit
        /// </summary>
        public static readonly Key OverWriteCarInTransit = nameof(OverWriteCarInTransit);
        /// <summary>
        /// Text to translate: PeopleFilterEnabled
        /// </summary>
        public static readonly Key PeopleFilterEnabled = nameof(PeopleFilterEnabled);
        /// <summary>
        /// Text to translate: AntiTailgatingEnabled
        /// </summary>
        public static readonly Key AntiTailgatingEnabled = nameof(AntiTailgatingEnabled);
        /// <summary>
        /// Text to translate: OverWriteOverTotalAvailable
        /// </summary>
        public static readonly Key OverWriteOverTotalAvailable = nameof(OverWriteOverTotalAvailable);
        /// <summary>
        /// Text to translate: DayLight_K
        /// </summary>
        public static readonly Key DayLight_K = nameof(DayLight_K);
        /// <summary>
        /// Text to translate: SystemFunctionTime
        /// </summary>
        public static readonly Key SystemFunctionTime = nameof(SystemFunctionTime);
        /// <summary>
        /// Text to translate: SystemFunctionDate
        /// </summary>
        public static readonly Key SystemFunctionDate = nameof(SystemFunctionDate);
        /// <summary>
        /// Text to translate: MessageTextNewDriverWarning
        /// </summary>
        public static readonly Key MessageTextNewDriverWarning = nameof(MessageTextNewDriverWarning);
        /// <summary>
        /// Text to translate: ResponseMessageTextChangedDriverWarning
        /// </summary>
        public static readonly Key ResponseMessageTextChangedDriverWarning = nameof(ResponseMessageTextChangedDriverWarning);
        /// <summary>
        /// Text to translate: ManualAdjustmentStep
        /// </summary>
        public static readonly Key ManualAdjustmentStep = nameof(ManualAdjustmentStep);
        /// <summary>
        /// Text to translate: ManualAdjustmentTime
        /// </summary>
        public static readonly Key ManualAdjustmentTime = nameof(ManualAdjustmentTime);
        /// <summary>
        /// Text to translate: PreDownLimit
        /// </summary>
        public static readonly Key PreDownLimit = nameof(PreDownLimit);
        /// <summary>
        /// Text to translate: PreDownTimeoutSec
        /// </summary>
        public static readonly Key PreDownTimeoutSec = nameof(PreDownTimeoutSec);
        /// <summary>
        /// Text to translate: Short_ResetAndRevert
        /// </summary>
        public static readonly Key Short_ResetAndRevert = nameof(Short_ResetAndRevert);
        /// <summary>
        /// Text to translate: EnableColorTemperatureControl
        /// </summary>
        public static readonly Key EnableColorTemperatureControl = nameof(EnableColorTemperatureControl);
        /// <summary>
        /// Text to translate: EnableLuxControl
        /// </summary>
        public static readonly Key EnableLuxControl = nameof(EnableLuxControl);
        /// <summary>
        /// Text to translate: EnableSlaveZone1
        /// </summary>
        public static readonly Key EnableSlaveZone1 = nameof(EnableSlaveZone1);
        /// <summary>
        /// Text to translate: EnableSlaveZone2
        /// </summary>
        public static readonly Key EnableSlaveZone2 = nameof(EnableSlaveZone2);
        /// <summary>
        /// Text to translate: Scene2LevelSet. Scenes 2 to 5 are declared here, and scene 1 comes
        /// later with Scene1LevelSet.
        /// </summary>
        public static readonly Key Scene2LevelSet = nameof(Scene2LevelSet);
        public static readonly Key Scene3LevelSet = nameof(Scene3LevelSet);
        public static readonly Key Scene4LevelSet = nameof(Scene4LevelSet);
        public static readonly Key Scene5LevelSet = nameof(Scene5LevelSet);
        public static readonly Key Scene2ColorSet = nameof(Scene2ColorSet);
        public static readonly Key Scene3ColorSet = nameof(Scene3ColorSet);
        public static readonly Key Scene4ColorSet = nameof(Scene4ColorSet);
        public static readonly Key Scene5ColorSet = nameof(Scene5ColorSet);
        public static readonly Key Scene2Option = nameof(Scene2Option);
        public static readonly Key Scene3Option = nameof(Scene3Option);
        public static readonly Key Scene4Option = nameof(Scene4Option);
        public static readonly Key Scene5Option = nameof(Scene5Option);
        /// <summary>
        /// Text to translate: LightDaliOptionSetBit0. Bits 0 to 10 make 11 keys, followed by four
        /// group keys.
        /// </summary>
        public static readonly Key LightDaliOptionSetBit0 = nameof(LightDaliOptionSetBit0);
        public static readonly Key LightDaliOptionSetBit1 = nameof(LightDaliOptionSetBit1);
        public static readonly Key LightDaliOptionSetBit2 = nameof(LightDaliOptionSetBit2);
        public static readonly Key LightDaliOptionSetBit3 = nameof(LightDaliOptionSetBit3);
        public static readonly Key LightDaliOptionSetBit4 = nameof(LightDaliOptionSetBit4);
        public static readonly Key LightDaliOptionSetBit5 = nameof(LightDaliOptionSetBit5);
        public static readonly Key LightDaliOptionSetBit6 = nameof(LightDaliOptionSetBit6);
        public static readonly Key LightDaliOptionSetBit7 = nameof(LightDaliOptionSetBit7);
        public static readonly Key LightDaliOptionSetBit8 = nameof(LightDaliOptionSetBit8);
        public static readonly Key LightDaliOptionSetBit9 = nameof(LightDaliOptionSetBit9);
        public static readonly Key LightDaliOptionSetBit10 = nameof(LightDaliOptionSetBit10);
        /// <summary>
        /// Text to translate: LightDaliOptionSetGroupBit01
        /// </summary>
        public static readonly Key LightDaliOptionSetGroupBit01 = nameof(LightDaliOptionSetGroupBit01);
        public static readonly Key LightDaliOptionSetGroupBit234 = nameof(LightDaliOptionSetGroupBit234);
        public static readonly Key LightDaliOptionSetGroupBit567 = nameof(LightDaliOptionSetGroupBit567);
        public static readonly Key LightDaliOptionSetGroupBit8910 = nameof(LightDaliOptionSetGroupBit8910);
        /// <summary>
        /// Text to translate: RtcTime
        /// </summary>
        public static readonly Key RtcTime = nameof(RtcTime);
        /// <summary>
        /// Text to translate: RtcColor1K. The colour keys run from 1K to 16K, which makes 16 keys.
        /// </summary>
        public static readonly Key RtcColor1K = nameof(RtcColor1K);
        public static readonly Key RtcColor2K = nameof(RtcColor2K);
        public static readonly Key RtcColor3K = nameof(RtcColor3K);
        public static readonly Key RtcColor4K = nameof(RtcColor4K);
        public static readonly Key RtcColor5K = nameof(RtcColor5K);
        public static readonly Key RtcColor6K = nameof(RtcColor6K);
        public static readonly Key RtcColor7K = nameof(RtcColor7K);
        public static readonly Key RtcColor8K = nameof(RtcColor8K);
        public static readonly Key RtcColor9K = nameof(RtcColor9K);
        public static readonly Key RtcColor10K = nameof(RtcColor10K);
        public static readonly Key RtcColor11K = nameof(RtcColor11K);
        public static readonly Key RtcColor12K = nameof(RtcColor12K);
        public static readonly Key RtcColor13K = nameof(RtcColor13K);
        public static readonly Key RtcColor14K = nameof(RtcColor14K);
        public static readonly Key RtcColor15K = nameof(RtcColor15K);
        public static readonly Key RtcColor16K = nameof(RtcColor16K);
        /// <summary>
        /// Text to translate: LevelSet
        /// </summary>
        public static readonly Key LevelSet = nameof(LevelSet);
        /// <summary>
        /// Text to translate: ColorSet
        /// </summary>
        public static readonly Key ColorSet = nameof(ColorSet);
        /// <summary>
        /// Text to translate: OptionsSet
        /// </summary>
        public static readonly Key OptionsSet = nameof(OptionsSet);
        /// <summary>
        /// Text to translate: EnableAutomations
        /// </summary>
        public static readonly Key EnableAutomations = nameof(EnableAutomations);
        /// <summary>
        /// Text to translate: ReloadEnergySaveTimer
        /// </summary>
        public static readonly Key ReloadEnergySaveTimer = nameof(ReloadEnergySaveTimer);
        /// <summary>
        /// Text to translate: ReleaseEnergySaveTimer
        /// </summary>
        public static readonly Key ReleaseEnergySaveTimer = nameof(ReleaseEnergySaveTimer);
        /// <summary>
        /// Text to translate: ReloadReturnToConstantModeWhenOff
        /// </summary>
        public static readonly Key ReloadReturnToConstantModeWhenOff = nameof(ReloadReturnToConstantModeWhenOff);
        /// <summary>
        /// Text to translate: ToggleAutoColorModeYesNo
        /// </summary>
        public static readonly Key ToggleAutoColorModeYesNo = nameof(ToggleAutoColorModeYesNo);
        /// <summary>
        /// Text to translate: ReloadReturnToAutoColorModeTimeout
        /// </summary>
        public static readonly Key ReloadReturnToAutoColorModeTimeout = nameof(ReloadReturnToAutoColorModeTimeout);
        /// <summary>
        /// Text to translate: ReturnToAutoColorModeWhenOff
        /// </summary>
        public static readonly Key ReturnToAutoColorModeWhenOff = nameof(ReturnToAutoColorModeWhenOff);
        /// <summary>
        /// Text to translate: DayOnThreshold
        /// </summary>
        public static readonly Key DayOnThreshold = nameof(DayOnThreshold);
        public static readonly Key DayOffThreshold = nameof(DayOffThreshold);
        public static readonly Key NightOnThreshold = nameof(NightOnThreshold);
        public static readonly Key NightOffThreshold = nameof(NightOffThreshold);
        /// <summary>
        /// Text to translate: DayOnDelay
        /// </summary>
        public static readonly Key DayOnDelay = nameof(DayOnDelay);
        public static readonly Key DayOffDelay = nameof(DayOffDelay);
        public static readonly Key NightOnDelay = nameof(NightOnDelay);
        public static readonly Key NightOffDelay = nameof(NightOffDelay);
        /// <summary>
        /// Text to translate: RefreshTimeout
        /// </summary>
        public static readonly Key RefreshTimeout = nameof(RefreshTimeout);
        /// <summary>
        /// Text to translate: DisableTimeoutHhMmSs
        /// </summary>
        public static readonly Key DisableTimeoutHhMmSs = nameof(DisableTimeoutHhMmSs);
        /// <summary>
        /// Text to translate: AdjustmentScenario
        /// </summary>
        public static readonly Key AdjustmentScenario = nameof(AdjustmentScenario);
        public static readonly Key AdjustmentLevelSet = nameof(AdjustmentLevelSet);
        public static readonly Key AdjustmentColorSet = nameof(AdjustmentColorSet);
        /// <summary>
        /// Text to translate: AdjustmentType
        /// </summary>
        public static readonly Key AdjustmentType = nameof(AdjustmentType);
        /// <summary>
        /// Text to translate: AdjustmentStepLevelSetPercentage
        /// </summary>
        public static readonly Key AdjustmentStepLevelSetPercentage = nameof(AdjustmentStepLevelSetPercentage);
        /// <summary>
        /// Text to translate: AdjustmentStepColorSetKelvin
        /// </summary>
        public static readonly Key AdjustmentStepColorSetKelvin = nameof(AdjustmentStepColorSetKelvin);
        /// <summary>
        /// Text to translate: AdjustmentTimeSec
        /// </summary>
        public static readonly Key AdjustmentTimeSec = nameof(AdjustmentTimeSec);
        /// <summary>
        /// Text to translate: LevelSetDayOn
        /// </summary>
        public static readonly Key LevelSetDayOn = nameof(LevelSetDayOn);
        public static readonly Key LevelSetDayOff = nameof(LevelSetDayOff);
        public static readonly Key LevelSetNightOn = nameof(LevelSetNightOn);
        public static readonly Key LevelSetNightOff = nameof(LevelSetNightOff);
        /// <summary>
        /// Text to translate: ColorSetDayOn
        /// </summary>
        public static readonly Key ColorSetDayOn = nameof(ColorSetDayOn);
        public static readonly Key OptionDayOn = nameof(OptionDayOn);
        public static readonly Key ColorSetDayOff = nameof(ColorSetDayOff);
        public static readonly Key OptionDayOff = nameof(OptionDayOff);
        public static readonly Key ColorSetNightOn = nameof(ColorSetNightOn);
        public static readonly Key OptionNightOn = nameof(OptionNightOn);
        public static readonly Key ColorSetNightOff = nameof(ColorSetNightOff);
        public static readonly Key OptionNightOff = nameof(OptionNightOff);
        /// <summary>
        /// Text to translate: RoomPresenceOnLevelSet
        /// </summary>
        public static readonly Key RoomPresenceOnLevelSet = nameof(RoomPresenceOnLevelSet);
        public static readonly Key RoomPresenceOnColor = nameof(RoomPresenceOnColor);
        public static readonly Key RoomPresenceOnOptionsSet = nameof(RoomPresenceOnOptionsSet);
        public static readonly Key RoomPresenceOffLevelSet = nameof(RoomPresenceOffLevelSet);
        public static readonly Key RoomPresenceOffColor = nameof(RoomPresenceOffColor);
        public static readonly Key RoomPresenceOffOptionsSet = nameof(RoomPresenceOffOptionsSet);
        /// <summary>
        /// Text to translate: EnergySaveTimerLevelSet
        /// </summary>
        public static readonly Key EnergySaveTimerLevelSet = nameof(EnergySaveTimerLevelSet);
        public static readonly Key EnergySaveTimerColorSet = nameof(EnergySaveTimerColorSet);
        public static readonly Key EnergySaveTimerOptionsSet = nameof(EnergySaveTimerOptionsSet);
        /// <summary>
        /// Text to translate: EnableAutomationDayOn
        /// </summary>
        public static readonly Key EnableAutomationDayOn = nameof(EnableAutomationDayOn);
        public static readonly Key EnableAutomationDayOff = nameof(EnableAutomationDayOff);
        public static readonly Key EnableAutomationNightOn = nameof(EnableAutomationNightOn);
        public static readonly Key EnableAutomationNightOff = nameof(EnableAutomationNightOff);
        /// <summary>
        /// Text to translate: Action1DelaySec. Actions 1 to 16 each have DelaySec, ColorSet,
        /// OptionSet and LevelSet keys, 64 in all. OptionSet without a number is a separate key.
        /// </summary>
        public static readonly Key Action1DelaySec = nameof(Action1DelaySec);
        public static readonly Key Action1ColorSet = nameof(Action1ColorSet);
        /// <summary>
        /// Text to translate: OptionSet
        /// </summary>
        public static readonly Key OptionSet = nameof(OptionSet);
        public static readonly Key Action1OptionSet = nameof(Action1OptionSet);
        public static readonly Key Action1LevelSet = nameof(Action1LevelSet);
        public static readonly Key Action2DelaySec = nameof(Action2DelaySec);
        public static readonly Key Action2ColorSet = nameof(Action2ColorSet);
        public static readonly Key Action2OptionSet = nameof(Action2OptionSet);
        public static readonly Key Action2LevelSet = nameof(Action2LevelSet);
        public static readonly Key Action3DelaySec = nameof(Action3DelaySec);
        public static readonly Key Action3ColorSet = nameof(Action3ColorSet);
        public static readonly Key Action3OptionSet = nameof(Action3OptionSet);
        public static readonly Key Action3LevelSet = nameof(Action3LevelSet);
        public static readonly Key Action4DelaySec = nameof(Action4DelaySec);
        public static readonly Key Action4ColorSet = nameof(Action4ColorSet);
        public static readonly Key Action4OptionSet = nameof(Action4OptionSet);
        public static readonly Key Action4LevelSet = nameof(Action4LevelSet);
        public static readonly Key Action5DelaySec = nameof(Action5DelaySec);
        public static readonly Key Action5ColorSet = nameof(Action5ColorSet);
        public static readonly Key Action5OptionSet = nameof(Action5OptionSet);
        public static readonly Key Action5LevelSet = nameof(Action5LevelSet);
        public static readonly Key Action6DelaySec = nameof(Action6DelaySec);
        public static readonly Key Action6ColorSet = nameof(Action6ColorSet);
        public static readonly Key Action6OptionSet = nameof(Action6OptionSet);
        public static readonly Key Action6LevelSet = nameof(Action6LevelSet);
        public static readonly Key Action7DelaySec = nameof(Action7DelaySec);
        public static readonly Key Action7ColorSet = nameof(Action7ColorSet);
        public static readonly Key Action7OptionSet = nameof(Action7OptionSet);
        public static readonly Key Action7LevelSet = nameof(Action7LevelSet);
        public static readonly Key Action8DelaySec = nameof(Action8DelaySec);
        public static readonly Key Action8ColorSet = nameof(Action8ColorSet);
        public static readonly Key Action8OptionSet = nameof(Action8OptionSet);
        public static readonly Key Action8LevelSet = nameof(Action8LevelSet);
        public static readonly Key Action9DelaySec = nameof(Action9DelaySec);
        public static readonly Key Action9ColorSet = nameof(Action9ColorSet);
        public static readonly Key Action9OptionSet = nameof(Action9OptionSet);
        public static readonly Key Action9LevelSet = nameof(Action9LevelSet);
        public static readonly Key Action10DelaySec = nameof(Action10DelaySec);
        public static readonly Key Action10ColorSet = nameof(Action10ColorSet);
        public static readonly Key Action10OptionSet = nameof(Action10OptionSet);
        public static readonly Key Action10LevelSet = nameof(Action10LevelSet);
        public static readonly Key Action11DelaySec = nameof(Action11DelaySec);
        public static readonly Key Action11ColorSet = nameof(Action11ColorSet);
        public static readonly Key Action11OptionSet = nameof(Action11OptionSet);
        public static readonly Key Action11LevelSet = nameof(Action11LevelSet);
        public static readonly Key Action12DelaySec = nameof(Action12DelaySec);
        public static readonly Key Action12ColorSet = nameof(Action12ColorSet);
        public static readonly Key Action12OptionSet = nameof(Action12OptionSet);
        public static readonly Key Action12LevelSet = nameof(Action12LevelSet);
        public static readonly Key Action13DelaySec = nameof(Action13DelaySec);
        public static readonly Key Action13ColorSet = nameof(Action13ColorSet);
        public static readonly Key Action13OptionSet = nameof(Action13OptionSet);
        public static readonly Key Action13LevelSet = nameof(Action13LevelSet);
        public static readonly Key Action14DelaySec = nameof(Action14DelaySec);
        public static readonly Key Action14ColorSet = nameof(Action14ColorSet);
        public static readonly Key Action14OptionSet = nameof(Action14OptionSet);
        public static readonly Key Action14LevelSet = nameof(Action14LevelSet);
        public static readonly Key Action15DelaySec = nameof(Action15DelaySec);
        public static readonly Key Action15ColorSet = nameof(Action15ColorSet);
        public static readonly Key Action15OptionSet = nameof(Action15OptionSet);
        public static readonly Key Action15LevelSet = nameof(Action15LevelSet);
        public static readonly Key Action16DelaySec = nameof(Action16DelaySec);
        public static readonly Key Action16ColorSet = nameof(Action16ColorSet);
        public static readonly Key Action16OptionSet = nameof(Action16OptionSet);
        public static readonly Key Action16LevelSet = nameof(Action16LevelSet);
        /// <summary>
        /// Text to translate: Activity
        /// </summary>
        public static readonly Key Activity = nameof(Activity);
        /// <summary>
        /// Text to translate: RaiseColorSet
        /// </summary>
        public static readonly Key RaiseColorSet = nameof(RaiseColorSet);
        public static readonly Key FallColorSet = nameof(FallColorSet);
        public static readonly Key RaiseOptionsSet = nameof(RaiseOptionsSet);
        public static readonly Key FallOptionsSet = nameof(FallOptionsSet);
        public static readonly Key RaiseLevelSet = nameof(RaiseLevelSet);
        public static readonly Key FallLevelSet = nameof(FallLevelSet);
        /// <summary>
        /// Text to translate: RaiseEnableAutomation
        /// </summary>
        public static readonly Key RaiseEnableAutomation = nameof(RaiseEnableAutomation);
        public static readonly Key FallEnableAutomation = nameof(FallEnableAutomation);
        /// <summary>
        /// Text to translate: ManualColorModeTimeout
        /// </summary>
        public static readonly Key ManualColorModeTimeout = nameof(ManualColorModeTimeout);
        /// <summary>
        /// Text to translate: RainSensor
        /// </summary>
        public static readonly Key RainSensor = nameof(RainSensor);
        /// <summary>
        /// Text to translate: ManualTarget
        /// </summary>
        public static readonly Key ManualTarget = nameof(ManualTarget);
        /// <summary>
        /// Text to translate: AutoTarget
        /// </summary>
        public static readonly Key AutoTarget = nameof(AutoTarget);
        /// <summary>
        /// Text to translate: CorridorLightLevelSet
        /// </summary>
        public static readonly Key CorridorLightLevelSet = nameof(CorridorLightLevelSet);
        /// <summary>
        /// Text to translate: CorridorLightColor
        /// </summary>
        public static readonly Key CorridorLightColor = nameof(CorridorLightColor);
        /// <summary>
        /// Text to translate: DimmerControlModeTimeout
        /// </summary>
        public static readonly Key DimmerControlModeTimeout = nameof(DimmerControlModeTimeout);
        /// <summary>
        /// Text to translate: DaliCurve
        /// </summary>
        public static readonly Key DaliCurve = nameof(DaliCurve);
        /// <summary>
        /// Text to translate: SmartLightOutputLevelState
        /// </summary>
        public static readonly Key SmartLightOutputLevelState = nameof(SmartLightOutputLevelState);
        /// <summary>
        /// Text to translate: SmartLightOutputColourState
        /// </summary>
        public static readonly Key SmartLightOutputColourState = nameof(SmartLightOutputColourState);
        /// <summary>
        /// Text to translate: LuxThreshold
        /// </summary>
        public static readonly Key LuxThreshold = nameof(LuxThreshold);
        /// <summary>
        /// Text to translate: LuxMeasured
        /// </summary>
        public static readonly Key LuxMeasured = nameof(LuxMeasured);
        /// <summary>
        /// Text to translate: SlaveZone1OutputValue
        /// </summary>
        public static readonly Key SlaveZone1OutputValue = nameof(SlaveZone1OutputValue);
        /// <summary>
        /// Text to translate: SlaveZone2OutputValue
        /// </summary>
        public static readonly Key SlaveZone2OutputValue = nameof(SlaveZone2OutputValue);
        /// <summary>
        /// Text to translate: OutputLevelIfDaliFaulty
        /// </summary>
        public static readonly Key OutputLevelIfDaliFaulty = nameof(OutputLevelIfDaliFaulty);
        /// <summary>
        /// Text to translate: SoftSceneStartS1. S1 to S5 each have a start key and a stop key.
        /// These are separate from the plain SoftSceneStart and SoftSceneStop keys.
        /// </summary>
        public static readonly Key SoftSceneStartS1 = nameof(SoftSceneStartS1);
        public static readonly Key SoftSceneStartS2 = nameof(SoftSceneStartS2);
        public static readonly Key SoftSceneStartS3 = nameof(SoftSceneStartS3);
        public static readonly Key SoftSceneStartS4 = nameof(SoftSceneStartS4);
        public static readonly Key SoftSceneStartS5 = nameof(SoftSceneStartS5);
        public static readonly Key SoftSceneStopS1 = nameof(SoftSceneStopS1);
        public static readonly Key SoftSceneStopS2 = nameof(SoftSceneStopS2);
        public static readonly Key SoftSceneStopS3 = nameof(SoftSceneStopS3);
        public static readonly Key SoftSceneStopS4 = nameof(SoftSceneStopS4);
        public static readonly Key SoftSceneStopS5 = nameof(SoftSceneStopS5);
        /// <summary>
        /// Text to translate: Scene1LevelSet
        /// </summary>
        public static readonly Key Scene1LevelSet = nameof(Scene1LevelSet);
        public static readonly Key Scene1ColorSet = nameof(Scene1ColorSet);
        public static readonly Key Scene1Option = nameof(Scene1Option);

        /// <summary>
        /// Text to translate: ValidLevel
        /// </summary>
        public static readonly Key ValidLevel = nameof(ValidLevel);
        /// <summary>
        /// Text to translate: Lowest
        /// </summary>
        public static readonly Key Lowest = nameof(Lowest);
        /// <summary>
        /// Text to translate: Highest
        /// </summary>
        public static readonly Key Highest = nameof(Highest);
        /// <summary>
        /// Text to translate: AdjustmentTime
        /// </summary>
        public static readonly Key AdjustmentTime = nameof(AdjustmentTime);
        /// <summary>
        /// Text to translate: Manual
        /// </summary>
        public static readonly Key Manual = nameof(Manual);

        /// <summary>
        /// Text to translate: Adjustment
        /// </summary>
        public static readonly Key Adjustment = nameof(Adjustment);

        /// <summary>
        /// Text to translate: TaskStatus
        /// </summary>
        public static readonly Key TaskStatus = nameof(TaskStatus);

        /// <summary>
        /// Text to translate: ErrorOnSendColour
        /// </summary>
        public static readonly Key ErrorOnSendColour = nameof(ErrorOnSendColour);

        /// <summary>
        /// Text to translate: SendColourNotOk
        /// </summary>
        public static readonly Key SendColourNotOk = nameof(SendColourNotOk);

        /// <summary>
        /// Text to translate: SendColourOk
        /// </summary>
        public static readonly Key SendColourOk = nameof(SendColourOk);

        /// <summary>
        /// Text to translate: SendSetColour
        /// </summary>
        public static readonly Key SendSetColour = nameof(SendSetColour);

        /// <summary>
        /// Text to translate: Error
        /// </summary>
        public static readonly Key Error = nameof(Error);

        /// <summary>
        /// Text to translate: Disconnected
        /// </summary>
        public static readonly Key Disconnected = nameof(Disconnected);

        /// <summary>
        /// Text to translate: TestButtonTimeout
        /// </summary>
        public static readonly Key TestButtonTimeout = nameof(TestButtonTimeout);

        /// <summary>
        /// Text to translate: None
        /// </summary>
        public static readonly Key None = nameof(None);

        /// <summary>
        /// Text to translate: ToggleOffLastOnDimmerMode
        /// </summary>
        public static readonly Key ToggleOffLastOnDimmerMode = nameof(ToggleOffLastOnDimmerMode);
        /// <summary>
        /// Text to translate: ToggleOffLastOnConstantMode
        /// </summary>
        public static readonly Key ToggleOffLastOnConstantMode = nameof(ToggleOffLastOnConstantMode);
        /// <summary>
        /// Text to translate: ToggleDimmerConstantMode
        /// </summary>
        public static readonly Key ToggleDimmerConstantMode = nameof(ToggleDimmerConstantMode);
        /// <summary>
        /// Text to translate: ToggleAutoColourMode
        /// </summary>
        public static readonly Key ToggleAutoColourMode = nameof(ToggleAutoColourMode);
        /// <summary>
        /// Text to translate: HoldEnergySaveTimer
        /// </summary>
        public static readonly Key HoldEnergySaveTimer = nameof(HoldEnergySaveTimer);
        public static readonly Key HoldReturnToConstantModeTimeout = nameof(HoldReturnToConstantModeTimeout);
        public static readonly Key HoldReturnToAutoColourModeTimeout = nameof(HoldReturnToAutoColourModeTimeout);
        /// <summary>
        /// Text to translate: SetConstantMode
        /// </summary>
        public static readonly Key SetConstantMode = nameof(SetConstantMode);
        public static readonly Key ResetConstantMode = nameof(ResetConstantMode);
        public static readonly Key SetAutoColourMode = nameof(SetAutoColourMode);
        public static readonly Key ResetAutoColourMode = nameof(ResetAutoColourMode);

        /// <summary>
        /// Text to translate: LightOff
        /// </summary>
        public static readonly Key LightOff = nameof(LightOff);

        /// <summary>
        /// Text to translate: LightOn
        /// </summary>
        public static readonly Key LightOn = nameof(LightOn);
        /// <summary>
        /// Text to translate: RoomPresenceOn
        /// </summary>
        public static readonly Key RoomPresenceOn = nameof(RoomPresenceOn);
        public static readonly Key RoomPresenceOff = nameof(RoomPresenceOff);
        /// <summary>
        /// Text to translate: DayTimeOn
        /// </summary>
        public static readonly Key DayTimeOn = nameof(DayTimeOn);
        public static readonly Key DayTimeOff = nameof(DayTimeOff);
        public static readonly Key NightTimeOn = nameof(NightTimeOn);
        public static readonly Key NightTimeOff = nameof(NightTimeOff);
        /// <summary>
        /// Text to translate: RtcOn
        /// </summary>
        public static readonly Key RtcOn = nameof(RtcOn);
        public static readonly Key RtcOff = nameof(RtcOff);
        // Labels of the DALI light option bits, the dimmer colour sets and the calendar's smart-light actions.
        public static readonly Key B01_Enable = nameof(B01_Enable);
        public static readonly Key B04_TDO1_OK_light = nameof(B04_TDO1_OK_light);
        public static readonly Key B05_TDO2_OK_light = nameof(B05_TDO2_OK_light);
        public static readonly Key B06_TDO3_OK_light = nameof(B06_TDO3_OK_light);
        public static readonly Key B07_TDO4_OK_light = nameof(B07_TDO4_OK_light);
        public static readonly Key B08_TDO5_OK_light = nameof(B08_TDO5_OK_light);
        public static readonly Key B09_TDO6_OK_light = nameof(B09_TDO6_OK_light);
        public static readonly Key B10_TDO7_OK_light = nameof(B10_TDO7_OK_light);
        public static readonly Key B11_Driver_lamp_failure = nameof(B11_Driver_lamp_failure);
        public static readonly Key B12_Driver_communication_failure = nameof(B12_Driver_communication_failure);
        public static readonly Key B13_Driver_not_compatible = nameof(B13_Driver_not_compatible);
        public static readonly Key B02_B01_Ilumination_intensity = nameof(B02_B01_Ilumination_intensity);
        public static readonly Key B05_B04_B03_Actual_ilumination_intensity = nameof(B05_B04_B03_Actual_ilumination_intensity);
        public static readonly Key B07_B06_B05_Driver_type = nameof(B07_B06_B05_Driver_type);
        public static readonly Key B10_B09_B08_TDO_type = nameof(B10_B09_B08_TDO_type);
        public static readonly Key ColourTemperature = nameof(ColourTemperature);
        public static readonly Key OptionOn = nameof(OptionOn);
        public static readonly Key RGB = nameof(RGB);
        public static readonly Key EnableAutomationSignal = nameof(EnableAutomationSignal);
        public static readonly Key SmartLightSetLevel = nameof(SmartLightSetLevel);
        public static readonly Key SmartLightSetTemperature = nameof(SmartLightSetTemperature);
        public static readonly Key SmartLightOption = nameof(SmartLightOption);
        public static readonly Key EnabledLowerCase = nameof(EnabledLowerCase);
        public static readonly Key DisabledLowerCase = nameof(DisabledLowerCase);
        public static readonly Key RoomAndFloorTemperature = nameof(RoomAndFloorTemperature);
        public static readonly Key OutputsConnected = nameof(OutputsConnected);
        public static readonly Key OutputsAvailable = nameof(OutputsAvailable);
        public static readonly Key OutputsService = nameof(OutputsService);
        public static readonly Key OutputsFault = nameof(OutputsFault);
        public static readonly Key NetworkPowerConsumptionLabel = nameof(NetworkPowerConsumptionLabel);
        public static readonly Key ChannelInputCountLabel = nameof(ChannelInputCountLabel);
        public static readonly Key ChannelOutputCountLabel = nameof(ChannelOutputCountLabel);
        public static readonly Key Global_Light = nameof(Global_Light);
        public static readonly Key AdditionalParameter = nameof(AdditionalParameter);
        public static readonly Key AdditionalParameter2 = nameof(AdditionalParameter2);
        public static readonly Key AdditionalParameter3 = nameof(AdditionalParameter3);
        // The smart light wizard's phase-cut angle types and dimming curves.
        public static readonly Key AngleTypeAuto = nameof(AngleTypeAuto);
        public static readonly Key AngleTypeTrailingEdge = nameof(AngleTypeTrailingEdge);
        public static readonly Key AngleTypeLeadingEdge = nameof(AngleTypeLeadingEdge);
        public static readonly Key DimmingCurveMin30_max150 = nameof(DimmingCurveMin30_max150);
        public static readonly Key DimmingCurveMin20_max150 = nameof(DimmingCurveMin20_max150);
        public static readonly Key DimmingCurveMin25_max150 = nameof(DimmingCurveMin25_max150);
        public static readonly Key DimmingCurveMin35_max150 = nameof(DimmingCurveMin35_max150);
        public static readonly Key DimmingCurveMin40_max150 = nameof(DimmingCurveMin40_max150);
        public static readonly Key DimmingCurveMin45_max150 = nameof(DimmingCurveMin45_max150);
        public static readonly Key DimmingCurveMin50_max150 = nameof(DimmingCurveMin50_max150);
        public static readonly Key DimmingCurveMin55_max150 = nameof(DimmingCurveMin55_max150);
        public static readonly Key DimmingCurveMin60_max150 = nameof(DimmingCurveMin60_max150);
        public static readonly Key DimmingCurveRlcTrailingWired = nameof(DimmingCurveRlcTrailingWired);
        public static readonly Key DimmingCurveLed1WiredHalersTrailing = nameof(DimmingCurveLed1WiredHalersTrailing);
        public static readonly Key DimmingCurveLed2RlcLeadingWiredPhilips = nameof(DimmingCurveLed2RlcLeadingWiredPhilips);
        public static readonly Key DimmingCurveLed3WiredOsramLeading = nameof(DimmingCurveLed3WiredOsramLeading);
        public static readonly Key DimmingCurveLedBeWiredLeading = nameof(DimmingCurveLedBeWiredLeading);
        public static readonly Key DimmingCurveLedUkWiredTraling = nameof(DimmingCurveLedUkWiredTraling);
        public static readonly Key DimmingCurveCustom = nameof(DimmingCurveCustom);

        /// <summary>
        /// This nested class holds the device command and response messages, with its own Key and
        /// AllKey types. OnDown and OnUp exist both here and in the outer class under the same key
        /// text. They are separate fields of different key types.
        /// </summary>
        public static class ResponseFactoryCmd
        {
            /// <summary>
            /// Text to translate: DiscoveryCompleted
            /// </summary>
            public static readonly Key DiscoveryCompleted = nameof(DiscoveryCompleted);

            /// <summary>
            /// Text to translate: ErronOnSendDiscoveryCommandNoAck
            /// </summary>
            public static readonly Key ErronOnSendDiscoveryCommandNoAck = nameof(ErronOnSendDiscoveryCommandNoAck);

            /// <summary>
            /// Text to translate: ErronOnSendStopAck
            /// </summary>
            public static readonly Key ErronOnSendStopAck = nameof(ErronOnSendStopAck);

            /// <summary>
            /// Text to translate: ErrorOnQuerySaFromSin
            /// </summary>
            public static readonly Key ErrorOnQuerySaFromSin = nameof(ErrorOnQuerySaFromSin);

            /// <summary>
            /// Text to translate: ErrorOnSetSaFromSin
            /// </summary>
            public static readonly Key ErrorOnSetSaFromSin = nameof(ErrorOnSetSaFromSin);

            /// <summary>
            /// Text to translate: InvalidCommand
            /// </summary>
            public static readonly Key InvalidCommand = nameof(InvalidCommand);

            /// <summary>
            /// Text to translate: NotSupportedCommand
            /// </summary>
            public static readonly Key NotSupportedCommand = nameof(NotSupportedCommand);

            /// <summary>
            /// Text to translate: QuerySaFromSIN
            /// </summary>
            public static readonly Key QuerySaFromSIN = nameof(QuerySaFromSIN);

            /// <summary>
            /// Text to translate: SaTemporaryProgrammed
            /// </summary>
            public static readonly Key SaTemporaryProgrammed = nameof(SaTemporaryProgrammed);
            /// <summary>
            /// Text to translate: SendDicoveryCommand. The key text differs from
            /// SendDiscoveryCommand by spelling, so the two are distinct keys.
            /// </summary>
            public static readonly Key SendDicoveryCommand = nameof(SendDicoveryCommand);

            /// <summary>
            /// Text to translate: SendStop
            /// </summary>
            public static readonly Key SendStop = nameof(SendStop);

            /// <summary>
            /// Text to translate: SendStopAck
            /// </summary>
            public static readonly Key SendStopAck = nameof(SendStopAck);

            /// <summary>
            /// Text to translate: SentDiscoveryCommandAck
            /// </summary>
            public static readonly Key SentDiscoveryCommandAck = nameof(SentDiscoveryCommandAck);

            /// <summary>
            /// Text to translate: SetTemporarySA
            /// </summary>
            public static readonly Key SetTemporarySA = nameof(SetTemporarySA);
            /// <summary>
            /// Text to translate: SinNotValid
            /// </summary>
            public static readonly Key SinNotValid = nameof(SinNotValid);
            /// <summary>
            /// Text to translate: SmartDuplineFrameNotAccepted
            /// </summary>
            public static readonly Key SmartDuplineFrameNotAccepted = nameof(SmartDuplineFrameNotAccepted);
            /// <summary>
            /// Text to translate: SubnetNotPresent
            /// </summary>
            public static readonly Key SubnetNotPresent = nameof(SubnetNotPresent);
            /// <summary>
            /// Text to translate: SubnetNotValid
            /// </summary>
            public static readonly Key SubnetNotValid = nameof(SubnetNotValid);
            /// <summary>
            /// Text to translate: ValidSaFound
            /// </summary>
            public static readonly Key ValidSaFound = nameof(ValidSaFound);
            /// <summary>
            /// Text to translate: DiscoveryStatus
            /// </summary>
            public static readonly Key DiscoveryStatus = nameof(DiscoveryStatus);
            /// <summary>
            /// Text to translate: Tab3record
            /// </summary>
            public static readonly Key Tab3record = nameof(Tab3record);
            /// <summary>
            /// Text to translate: ErrorOnSendLevel
            /// </summary>
            public static readonly Key ErrorOnSendLevel = nameof(ErrorOnSendLevel);
            /// <summary>
            /// Text to translate: SendLevelNotOk
            /// </summary>
            public static readonly Key SendLevelNotOk = nameof(SendLevelNotOk);
            /// <summary>
            /// Text to translate: SendLevelOk
            /// </summary>
            public static readonly Key SendLevelOk = nameof(SendLevelOk);
            /// <summary>
            /// Text to translate: SendSetLevel
            /// </summary>
            public static readonly Key SendSetLevel = nameof(SendSetLevel);
            /// <summary>
            /// Text to translate: AckNotOk
            /// </summary>
            public static readonly Key AckNotOk = nameof(AckNotOk);
            /// <summary>
            /// Text to translate: AckOk
            /// </summary>
            public static readonly Key AckOk = nameof(AckOk);
            /// <summary>
            /// Text to translate: SendSetFlash
            /// </summary>
            public static readonly Key SendSetFlash = nameof(SendSetFlash);

            /// <summary>
            /// Text to translate: SendNewDiscoveryCommand
            /// </summary>
            public static readonly Key SendNewDiscoveryCommand = nameof(SendNewDiscoveryCommand);

            /// <summary>
            /// Text to translate: OnDown
            /// </summary>
            public static readonly Key OnDown = nameof(OnDown);

            /// <summary>
            /// Text to translate: OnUp
            /// </summary>
            public static readonly Key OnUp = nameof(OnUp);

            /// <summary>
            /// Text to translate: Status_Fx_Predefined_Digital_OnDown
            /// </summary>
            public static readonly Key Status_Fx_Predefined_Digital_OnDown = nameof(Status_Fx_Predefined_Digital_OnDown);

            /// <summary>
            /// Text to translate: Status_Fx_Predefined_Digital_OnUp
            /// </summary>
            public static readonly Key Status_Fx_Predefined_Digital_OnUp = nameof(Status_Fx_Predefined_Digital_OnUp);
            /// <summary>
            /// Text to translate: SendReadData
            /// </summary>
            public static readonly Key SendReadData = nameof(SendReadData);
            /// <summary>
            /// Text to translate: SendSetSa
            /// </summary>
            public static readonly Key SendSetSa = nameof(SendSetSa);
            /// <summary>
            /// Text to translate: WriteAckOk
            /// </summary>
            public static readonly Key WriteAckOk = nameof(WriteAckOk);

            /// <summary>
            /// Text to translate: SendWriteGroup
            /// </summary>
            public static readonly Key SendWriteGroup = nameof(SendWriteGroup);

            /// <summary>
            /// Text to translate: WriteGroupAckOk
            /// </summary>
            public static readonly Key WriteGroupAckOk = nameof(WriteGroupAckOk);
            /// <summary>
            /// Text to translate: WriteGroupsCompleted
            /// </summary>
            public static readonly Key WriteGroupsCompleted = nameof(WriteGroupsCompleted);
            /// <summary>
            /// Text to translate: QueryStatus
            /// </summary>
            public static readonly Key QueryStatus = nameof(QueryStatus);

            /// <summary>
            /// Text to translate: SendWriteGroups
            /// </summary>
            public static readonly Key SendWriteGroups = nameof(SendWriteGroups);
            /// <summary>
            /// Text to translate: SendWriteData
            /// </summary>
            public static readonly Key SendWriteData = nameof(SendWriteData);
            /// <summary>
            /// Text to translate: IndexNotValid
            /// </summary>
            public static readonly Key IndexNotValid = nameof(IndexNotValid);

            /// <summary>
            /// Text to translate: SendRestoreFactorySettings
            /// </summary>
            public static readonly Key SendRestoreFactorySettings = nameof(SendRestoreFactorySettings);

            /// <summary>
            /// Text to translate: SendDiscoveryCommand
            /// </summary>
            public static readonly Key SendDiscoveryCommand = nameof(SendDiscoveryCommand);

            /// <summary>
            /// This is declared after all fields of this nested class, so by textual initializer
            /// order they are already set when it is built. It covers this nested class's fields,
            /// not the outer ones.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// This is a separate key type from ModelLabels.Key, so a value of one cannot be
            /// assigned to a field of the other.
            /// </summary>
            public class Key : BaseKey
            {
                /// <summary>
                /// oldResxKey is optional and defaults to null. The implicit conversion below never
                /// supplies one.
                /// </summary>
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                /// <summary>
                /// Lets the fields of this nested class be initialised straight from nameof
                /// strings.
                /// </summary>
                public static implicit operator ModelLabels.ResponseFactoryCmd.Key(string key)
                {
                    return new ModelLabels.ResponseFactoryCmd.Key(key);
                }
            }
            /// <summary>
            /// Lists the keys of this nested class. allowPrivate is passed as false.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                /// <summary>
                /// The constructor takes no arguments. It only fixes allowPrivate to false for the
                /// base.
                /// </summary>
                public AllKey() : base(false) { }
            }
        }

        /// <summary>
        /// This key type belongs to the outer class. The implicit string conversion below is what
        /// lets each field be written as `= nameof(Name)`.
        /// </summary>
        public class Key : BaseKey
        {
            /// <summary>
            /// oldResxKey is optional and defaults to null. The implicit conversion never supplies
            /// one.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            /// <summary>
            /// Builds a new Key from the name, with no old resource key. This runs once per field
            /// during static initialization.
            /// </summary>
            public static implicit operator ModelLabels.Key(string key)
            {
                return new ModelLabels.Key(key);
            }
        }
        /// <summary>
        /// Lists the keys of the outer class only. allowPrivate is passed as false.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// The constructor takes no arguments. It only fixes allowPrivate to false for the
            /// base.
            /// </summary>
            public AllKey() : base(false) { }
        }

        /// <summary>
        /// Static field initializers run in textual order. Because this is declared last, every key
        /// field above already holds its value when this AllKey is constructed.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
    }
}
