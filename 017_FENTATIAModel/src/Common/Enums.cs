using System;
using System.Reflection;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Network Load classification
    /// </summary>
    public enum NetworkLoad
    {
        /// <summary>
        /// load less than 50%
        /// </summary>
        Light = 0,
        /// <summary>
        /// load between 50% and 75%
        /// </summary>
        Average = 1,
        /// <summary>
        /// load between 75% and 95%
        /// </summary>
        Heavy = 2,
        /// <summary>
        /// load between 95% and 100%
        /// </summary>
        Max = 3,
    }

    /// <summary>
    /// Network Types
    /// </summary>
    public enum NetworkTypes
    {
        /// <summary>
        /// Simple Network Type
        /// </summary>
        Simple,
        /// <summary>
        /// Smart Network Type
        /// </summary>
        Smart,
        /// <summary>
        /// WiDup Network Type
        /// </summary>
        WiDup,
        /// <summary>
        /// Modbus TCP Network Type
        /// </summary>
        ModbusTcp,
        /// <summary>
        /// Modbus RTU Network Types
        /// </summary>
        ModubsRtu,
        /// <summary>
        /// Lora Sub Master Network type.
        /// </summary>
        LoRaSubMaster,
        /// <summary>
        /// Lora Network type.
        /// </summary>
        LoRa,
        /// <summary>
        /// The networks the signal finder shows no usage figures for; no network here is of them.
        /// </summary>
        FTC,
        DFTC,
        // The module discovery's name for the wired Smart Dupline network.
        DupLine = Smart,
    }

    /// <summary>
    /// Network Families
    /// </summary>
    /// <summary>
    /// The controller's networks by the names the network keys and the location tooltips give them
    /// (the simple Dupline networks 1 to 7).
    /// </summary>
    public enum CANNetworkEnum
    {
        NetworkSimple_1,
        NetworkSimple_2,
        NetworkSimple_3,
        NetworkSimple_4,
        NetworkSimple_5,
        NetworkSimple_6,
        NetworkSimple_7
    }

    public enum NetworkFamilies
    {
        /// <summary>
        /// These numbers are fixed explicitly and do not follow the declaration order of
        /// NetworkTypes, so the two enums cannot be cast into each other by value. Conversion has
        /// to go member by member.
        /// </summary>
        None = 0,
        SmartDupline = 1,
        WiDupline = 2,
        ModbusRTU = 3,
        ModbusTCP = 4,
        SimpleDupline = 5,
        LoRaSubMaster = 6,
        LoRa = 7,
        Dali2 = 8,
        // Networks the UI's serial-number rule (SubnetStatusHelper.IsSinVisible) names; no module class here is on them.
        EnOcean = 9,
        KnxTpSemantic = 10,
        WiredBreakerRCBO = 11,
        OneWire = 12,
        // The older Dupline bus the signal finder writes diagnostic addresses for.
        Fastnet = 13,
        // The reports' networks that no module class here is on: the PMP 700 and data logging ones.
        PMP_700 = 47,
        DataLogging = 48,
        // Networks the main views (functions, modules, signals) name that no module class here is on
        // (numbered from 40, apart from the others).
        Local = 40,
        GblInt = 41,
        LonWorks = 42,
        Bacnet = 43,
        DuplineFastIO = 44,
        FarWireless = 45,
        WirelessWir = 46,
        // The add-module wizard's networks whose modules may switch network; no module class here is on them.
        Flex = 49,
        V3 = 50,
        AC130 = 51,
        // The module match's networks whose modules show their own SIN; no module class here is on the
        // master or dimmer-manager networks. (The other names the views and wizards gave networks are
        // pointed at these members: an alias's name could be what ToString gives for a family.)
        Master = 52,
        DimmerManager = 53,
        // The download view's car-sensor networks (one configured item each); no module class here is on them.
        CARSENS = 54
    }

    /// <summary>
    /// Output actions enum
    /// </summary>
    public enum OutputActions
    {
        /// <summary>
        /// Default action.
        /// </summary>
        default_action = 0,
        /// <summary>
        /// Output action in percentage.
        /// </summary>
        percentage = 1,
        /// <summary>
        /// Output action off.
        /// </summary>
        off = 2,
        /// <summary>
        /// Output action s1.
        /// </summary>
        s1 = 3,
        /// <summary>
        /// Output action s2.
        /// </summary>
        s2 = 4,
        /// <summary>
        /// Output action s3.
        /// </summary>
        s3 = 5,
        /// <summary>
        /// Output action s4.
        /// </summary>
        s4 = 6,
        /// <summary>
        /// Output action s5.
        /// </summary>
        s5 = 7,
        /// <summary>
        /// Output action full.
        /// </summary>
        full = 8
    }

    /// <summary>
    /// Reset options enum
    /// </summary>
    public enum ResetOptions
    {
        /// <summary>
        /// No actions.
        /// </summary>
        NoAction = 0,
        /// <summary>
        /// Reset 0 action.
        /// </summary>
        Reset0 = 1,
        /// <summary>
        /// Reset 100 action.
        /// </summary>
        Reset100 = 2
    }

    /// <summary>
    /// Module groups enum
    /// </summary>
    public enum ModuleGroups
    {
        /// <summary>
        /// Demo modules.
        /// </summary>
        Demo = 0,
        /// <summary>
        /// Light Switches modules.
        /// </summary>
        Light_Switches = 1,
        /// <summary>
        /// Motion Detectors modules.
        /// </summary>
        Motion_Detectors = 2,
        /// <summary>
        /// Remote Controls modules.
        /// </summary>
        Remote_Controls = 3,
        /// <summary>
        /// Temperature modules.
        /// </summary>
        Temperature = 4,
        /// <summary>
        /// Sensors modules.
        /// </summary>
        Sensor_Modules = 5,
        /// <summary>
        ///  Environmental Sensors modules.
        /// </summary>
        Environmental_Sensors = 6,
        /// <summary>
        /// Alarm Products modules.
        /// </summary>
        Alarm_Products = 7,
        /// <summary>
        /// Decentral Units modules.
        /// </summary>
        Decentral_Units = 8,
        /// <summary>
        /// Cabinet Modules.
        /// </summary>
        Cabinet_Modules = 9,
        /// <summary>
        /// Remotes Commands.
        /// </summary>
        Remotes_Commands = 10,
        /// <summary>
        /// Wireless modules.
        /// </summary>
        Wireless = 11,
        /// <summary>
        /// Glass Switches modules.
        /// </summary>
        Glass_Switches = 12,
        /// <summary>
        /// Glass Temperature Display modules.
        /// </summary>
        Glass_Temperature_Display = 13,
        /// <summary>
        /// View All modules.
        /// </summary>
        View_All = 14,
        /// <summary>
        /// Pirs modules.
        /// </summary>
        Pirs_Modules = 15,
        /// <summary>
        /// Dupline firmwares.
        /// </summary>
        View_All_Dupline = 16,
        /// <summary>
        /// All firmwares except Dupline.
        /// </summary>
        View_All_No_Dupline = 17,
        /// <summary>
        /// Explicit values continue after View_All_No_Dupline at 17, so the numbering stays
        /// continuous from 0 to 21.
        /// </summary>
        SimpleDupline = 18,
        WirelessV2 = 19,
        CarPark = 20,
        DriverList = 21
    }

    /// <summary>
    /// Action when an error is occourred.
    /// </summary>
    public enum OnErrorsBehavior
    {
        /// <summary>
        /// Lock all commands, declare all states as unknown and keep values.
        /// </summary>
        LockAll = 0,
        /// <summary>
        /// Keep values and locks controls when cicle is finished with error
        /// </summary>
        DisableChilder = 1,
        /// <summary>
        /// Ignores error and keep states and values pefectly unchanged.
        /// </summary>
        IgnoreError = 2
    }

    /// <summary>
    /// Scheduler Priority enum
    /// </summary>
    public enum SchedulerPriority
    {
        /// <summary>
        /// A lower number means a higher priority. NOT_SCHEDULABLE takes the highest value so it
        /// sorts after every real priority level.
        /// </summary>
        HIGHEST_PRIORITY = 0,
        HIGHER_PRIORITY = 1,
        HIGH_PRIORITY = 2,
        MEDIUM_PRIORITY = 3,
        LOW_PRIORITY = 4,
        LOWER_PRIORITY = 5,
        LOWEST_PRIORITY = 6,
        NOT_SCHEDULABLE = 7
    }

    /// <summary>
    /// Parameter Data Type enum
    /// </summary>
    public enum ParameterDataType
    {
        /// <summary>
        /// Implicitly numbered from 0 in declaration order. The leading @ only lets the C# keywords
        /// short and int be used as names; the members are still called short and int when
        /// converted to text.
        /// </summary>
        unknown,
        unsignedShort,
        @short,
        unsignedInt,
        @int,
        unsignedInt64,
        int64
    }

    /// <summary>
    /// Option Families enum
    /// </summary>
    public enum OptionFamilies
    {
        /// <summary>
        /// Members have no explicit values, so each one takes its declaration position starting at
        /// 0. Inserting or reordering a member shifts the number of every member after it and
        /// changes how any stored integer is read; new families can only be appended at the end.
        /// </summary>
        Undefined,
        Signal_SimpleDuplineFastIO,
        Signal_Filter_0_15,
        Signal_Autofeedback,
        Signal_Blinking_On,
        Signal_Blinking_Off,
        Signal_MotorRotation,
        Signal_MotorOnOff,
        Signal_TransferMode,
        Signal_Guide_Light,
        Signal_WorkMode,
        Signal_AvailableWorkMode_PushSwitchAlarm,
        Signal_Inverted,
        Signal_LongTwoClickActivation,
        Signal_LongClickActivation_Management,
        Signal_LongClickActivation_Management_Reload,
        Signal_LongClickActivation_Management_TimerAutoDisable,
        Signal_CanRecharge,
        Signal_SMS,
        Signal_Dimmer,
        Signal_Filter_Delay,
        Signal_Sequence_Restart,
        Signal_Normally_DefaultOpen,
        Signal_Modbus,
        Module_WhiteGuideLight,
        Module_SMS,
        Module_LuxSensor,
        Module_Dimmer,
        Module_Blue_Led_Pir,
        Module_Pir_U,
        Module_Rele,
        Module_Temdis,
        Module_Analogue,
        Module_Analogue_Humidity,
        Module_Analogue_Temperature,
        Module_Analogue_Potentiometer,
        Module_Analogue_Thermistor,
        Module_Analogue_Volt,
        Module_Analogue_Luxmeter,
        Module_Modbus_Master_RTU,
        Module_Modbus_Master_TCPIP,
        Function_DecoratorName,
        Calendar_CalendarActivity,
        Module_LED_GuideLight,
        Module_Analogue_kWh,
        Module_Analogue_kWdmd,
        Module_Analogue_kW,
        Module_Analogue_kVA,
        Module_Analogue_kVAr,
        Module_Analogue_A,
        Module_Analogue_V,
        Module_Analogue_PF,
        Module_Pir_NoLed,
        Module_Red_Led_Pir,
        Module_White_Led_Pir,
        Disable_In_Prearming,
        Signal_FlashingTime,
        Signal_Filter_0_30,
        Signal_ConsumedMode,
        /// <summary>
        /// The double underscore is part of the member name and has to be matched exactly wherever
        /// the name is used as text.
        /// </summary>
        Module__Modbus_RTU,
        Signal_Flash,
        Signal_DelayOn,
        Signal_DelayOff,
        Signal_Position_EventOn,
        Signal_Position_EventOff,
        Signal_ForceEvent,
        Signal_PushConsumedMode,
        FunctionStatus_Event_OnOff,
        FunctionStatus_Level_NotActiveDisableAutomatims,
        FunctionState,
        SingleRangeInt,
        SingleValuedBool,
        SingleRangeDouble,
        Threshold,
        Module_Motor,
        Module_Motor_Running_Time,
        Module_Dimmer1,
        Module_Dimmer2,
        Module_Dimmer3,
        Module_Dimmer4,
        Signal_User_Curve,
        Signal_Rele_For_Dimmer,
        Signal_DatabaseWorkMode,
        SingleValuedAction,
        Signal_Percentage,
        Module_Analogue_Out2,
        Module_Analogue_Out1,
        Signal_User_Curve_with_bool,
        Module_Analogue_Out_FailState,
        Module_Out_Analogue,
        Module_Analogue_Out,
        Signal_User_Curve_Analogue,
        Module_Analogue_Volt2,
        Module_Analogue_Volt3,
        Signal_VoltOptionsRange,
        Module_Analogue_ConversionType,
        Signal_User_Pulse,
        Module_Analogue_In1,
        Module_Analogue_In2,
        Module_Analogue_In4,
        Module_Analogue_In3,
        Module_Analogue_Pulses_Weight,
        Module_Analogue_Anemometer,
        Signal_Strong_Wind_Threshold_Off,
        Signal_Strong_Wind_Threshold_On,
        Module_Temdis_Room,
        Module_Temdis_System,
        Signal_TiltTime,
        SingleRangeBool,
        Module_EnergyMeterConnectionOptions,
        SmsActionOptionSend,
        SmsActionOptionReceive,
        MailActionOptionSend,
        Module_Switch_Wireless,
        Module_Analogue_Co2,
        Module_CO2,
        Signal_User_Counter,
        Signal_Counter,
        Module_Analogue_Energy_Meter,
        Signal_ThermistorOptionCurve,
        Signal_RollerblindWindowWorkMode,
        Signal_RunningTimeDown,
        Signal_RunningTimeUp,
        Module__LightSwitch_Sgn_Numbers,
        Module_Led_Intensity,
        Signal_SetpontPushConsumedMode,
        Signal_PirMovPres,
        Module__IglassPush_Options,
        Module__IglassDimmer_Options,
        Signal_LongOneClickActivation,
        Signal_DimmerInterfaceOptConsumeMode,
        Signal_TemdisInterfaceOptConsumeMode,
        Module__IglassTemdis_Options,
        Module_DimmerDali1,
        Module_DimmerDali2,
        Module_DimmerDali3,
        Module_DimmerDali4,
        Module_DimmerDali5,
        Module_DimmerDali6,
        Module_DimmerDali7,
        Module_DimmerDali8,
        Module_DimmerDali9,
        Module_DimmerDali10,
        Module_DimmerDali11,
        Module_DimmerDali12,
        Module_DimmerDali13,
        Module_DimmerDali14,
        Module_DimmerDali15,
        Module_DimmerDali16,
        Module_DimmerDali17,
        Module_DimmerDali18,
        Module_DimmerDali19,
        Module_DimmerDali20,
        Module_DimmerDali21,
        Module_DimmerDali22,
        Module_DimmerDali23,
        Module_DimmerDali24,
        Module_DimmerDali25,
        Module_DimmerDali26,
        Module_DimmerDali27,
        Module_DimmerDali28,
        Module_DimmerDali29,
        Module_DimmerDali30,
        Module_DimmerDali31,
        Module_DimmerDali32,
        Module_DimmerDali33,
        Module_DimmerDali34,
        Module_DimmerDali35,
        Module_DimmerDali36,
        Module_DimmerDali37,
        Module_DimmerDali38,
        Module_DimmerDali39,
        Module_DimmerDali40,
        Module_DimmerDali41,
        Module_DimmerDali42,
        Module_DimmerDali43,
        Module_DimmerDali44,
        Module_DimmerDali45,
        Module_DimmerDali46,
        Module_DimmerDali47,
        Module_DimmerDali48,
        Module_DimmerDali49,
        Module_DimmerDali50,
        Module_DimmerDali51,
        Module_DimmerDali52,
        Module_DimmerDali53,
        Module_DimmerDali54,
        Module_DimmerDali55,
        Module_DimmerDali56,
        Module_DimmerDali57,
        Module_DimmerDali58,
        Module_DimmerDali59,
        Module_DimmerDali60,
        Module_DimmerDali61,
        Module_DimmerDali62,
        Module_DimmerDali63,
        Module_DimmerDali64,
        Module_DimmerDaliTypeEight1,
        Module_DimmerDaliTypeEight2,
        Module_DimmerDaliTypeEight3,
        Module_DimmerDaliTypeEight4,
        Module_DimmerDaliTypeEight5,
        Module_DimmerDaliTypeEight6,
        Module_DimmerDaliTypeEight7,
        Module_DimmerDaliTypeEight8,
        Module_DimmerDaliTypeEight9,
        Module_DimmerDaliTypeEight10,
        Module_DimmerDaliTypeEight11,
        Module_DimmerDaliTypeEight12,
        Module_DimmerDaliTypeEight13,
        Module_DimmerDaliTypeEight14,
        Module_DimmerDaliTypeEight15,
        Module_DimmerDaliTypeEight16,
        Module_DimmerDaliTypeEight17,
        Module_DimmerDaliTypeEight18,
        Module_DimmerDaliTypeEight19,
        Module_DimmerDaliTypeEight20,
        Module_DimmerDaliTypeEight21,
        Module_DimmerDaliTypeEight22,
        Module_DimmerDaliTypeEight23,
        Module_DimmerDaliTypeEight24,
        Module_DimmerDaliTypeEight25,
        Module_DimmerDaliTypeEight26,
        Module_DimmerDaliTypeEight27,
        Module_DimmerDaliTypeEight28,
        Module_DimmerDaliTypeEight29,
        Module_DimmerDaliTypeEight30,
        Module_DimmerDaliTypeEight31,
        Module_DimmerDaliTypeEight32,
        Module_DimmerDaliTypeEight33,
        Module_DimmerDaliTypeEight34,
        Module_DimmerDaliTypeEight35,
        Module_DimmerDaliTypeEight36,
        Module_DimmerDaliTypeEight37,
        Module_DimmerDaliTypeEight38,
        Module_DimmerDaliTypeEight39,
        Module_DimmerDaliTypeEight40,
        Module_DimmerDaliTypeEight41,
        Module_DimmerDaliTypeEight42,
        Module_DimmerDaliTypeEight43,
        Module_DimmerDaliTypeEight44,
        Module_DimmerDaliTypeEight45,
        Module_DimmerDaliTypeEight46,
        Module_DimmerDaliTypeEight47,
        Module_DimmerDaliTypeEight48,
        Module_DimmerDaliTypeEight49,
        Module_DimmerDaliTypeEight50,
        Module_DimmerDaliTypeEight51,
        Module_DimmerDaliTypeEight52,
        Module_DimmerDaliTypeEight53,
        Module_DimmerDaliTypeEight54,
        Module_DimmerDaliTypeEight55,
        Module_DimmerDaliTypeEight56,
        Module_DimmerDaliTypeEight57,
        Module_DimmerDaliTypeEight58,
        Module_DimmerDaliTypeEight59,
        Module_DimmerDaliTypeEight60,
        Module_DimmerDaliTypeEight61,
        Module_DimmerDaliTypeEight62,
        Module_DimmerDaliTypeEight63,
        Module_DimmerDaliTypeEight64,
        Module_DimmerDaliGroup1,
        Module_DimmerDaliGroup2,
        Module_DimmerDaliGroup3,
        Module_DimmerDaliGroup4,
        Module_DimmerDaliGroup5,
        Module_DimmerDaliGroup6,
        Module_DimmerDaliGroup7,
        Module_DimmerDaliGroup8,
        Module_DimmerDaliGroup9,
        Module_DimmerDaliGroup10,
        Module_DimmerDaliGroup11,
        Module_DimmerDaliGroup12,
        Module_DimmerDaliGroup13,
        Module_DimmerDaliGroup14,
        Module_DimmerDaliGroup15,
        Module_DimmerDaliGroup16,
        Module_DimmerDaliMapping,
        Signal_CounterWindowWorkMode,
        Signal_CounterWorkMode,
        Signal_CounterFxConsumedMode,
        Module_WindowsSensor_Wireless,
        Module_Counting_People,
        Signal_ForceReset,
        Signal_ResetOptionsActionWorkMode,
        Signal_ResetAction,
        Signal_Filter_Delay_0_100,
        Signal_DigitalInputAndFunctionType1WorkMode,
        Signal_PushButtonType2WorkMode,
        Signal_DigitalInputAndFunctionType1OnlyToggleWorkMode,
        Signal_PushButtonType2OnlyToggleWorkMode,
        Signal_ConnectedOutputTypePidWorkMode,
        Signal_OptionDoubleSingleValueOnSpinEdit,
        Signal_HourCountingResetConsumedMode,
        Module_Diagnostic_Status,
        Module__SHxxXWLS4_option,
        Module__SHDWWISENXX_option,
        Module__SHDWEM16A230_option,
        Module_SHDWEM16A230_Wireless,
        Module__SHDWRE16AE230_option,
        Module__SHJEMRE_option,
        Module__SHJEM_option,
        Module__SHJRE_option,
        Module__SHJDimmer_option,
        Module_Dimmer_Wireless,
        Module_Analogue_Output_Dupline,
        Signal_DuplineAnalogueOutput,
        Signal_ForceOutputUpdate,
        Module_VmoduleModbus,
        Signal_ModbusRegisterAddressInfo,
        Module_Analogue_Modbus,
        Signal_FailStateDefaultOpen,
        Signal_OptionIntSingleValueOnSpinEdit,
        Signal_OptionIntSingleValueOnSpinEditSeconds,
        Module_Led_Color,
        Module_Analogue_VBus,
        Module_Analogue_QualityIndex,
        Module_Analogue_VBattery,
        Module_Analogue_BusCurrentRepetead,
        Module_Analogue_PD_Voltage_Threshold,
        Module_Analogue_BatteryLevel,
        Module_Analogue_SubMaster,
        /// <summary>
        /// Module_Analogue_Vbus and Module_Analogue_VBus are separate members with separate
        /// numbers; the two names differ only in letter case.
        /// </summary>
        Module_Analogue_Vbus,
        Module_Analogue_BusVoltageRepetead,
        Module_ModbusRtuConnectionOptions,
        Module_ModbusGroupOptions,
        Module_ModbusTcpIpConnectionOptions,
        Module_ModbusV5RtuConnectionOptions,
        Module_Digital_Energy_Meter,
        Module_Switch_Temp_Wireless,
        Module_Analogue_PowVoltage,
        Module_Analogue_DVoltage,
        Calendar_CalendarActivityV2,
        OverWriteValue,
        SingleValuedInt64,
        Module_SBP2DIW48524_Wireless,
        Module_Display_Wireless,
        Module__SBP2WREP230_option,
        Module__SHJWINS04xxx_Wireless,
        SingleValuedInt,
        Signal_LightGroupPushWorkMode,
        Signal_LightGroupSwitchWorkMode,
        Signal_LightDaliSignalCommandsPush,
        Signal_LightDaliSignalCommandsSwitch,
        Signal_LightDaliSignalSequencePush,
        Signal_LightDaliSignalSequenceSwitch,
        Signal_LightDaliSignalDisableAutomationsSwitch,
        Signal_LightDaliSignalDisableAutomationsPush,
        Signal_DimmerLightSetValue,
        Signal_ConstantLightSetValue,
        Signal_LightSetValue,
        Module_Temdis_ls2,
        Signal_Temdis_Button_Options,
        Signal_Led_Color_Options,
        Module_DimmerDaliTypeEight,
        Signal_Guide_Light_lsTemdis,
        Signal_LightDaliSignalFunctions,
        Module_SBPSMWBAT_Wireless,
        Module_DimmerDaliType8Mapping,
        Module_Analogue_Dali8Diagnostic,
        Module_Analogue_Vcc,
        Signal_PushSignalCommands,
        Module_Pir_Wide_Range,
        Signal_SwitchSignalCommands,
        Signal_PushSignalCommandsProgramFx,
        Signal_SwitchSignalCommandsProgramFx,
        Signal_DigitalTriggerAction,
        Module_Analogue_LoRa,
        Module_Analogue_Rssi,
        // The link families of the functions' signal filters (LocalGroupHelper).
        Signal_DigitalOutput,
        Signal_Push,
        Signal_Switch,
        Signal_State,
        Signal_Value,
        Signal_ValueTemperatureZone,
        Signal_Feedback,
        Signal_AlarmDigital,
        Signal_AlarmAnalog,
        Signal_AlarmInputDigital,
        Signal_Inverted_Small,
        Trigger_Push,
        Trigger_State,
        Trigger_Switch,
        Trigger_Value,
        // Families the option container and the temperature zone wizard test for and no module or
        // signal of this generation is given: the sampling option of a consumed signal (shown only
        // on request) and an external temperature module (no display, so no manual setpoint).
        Echantillonnage,
        TEMEXT
    }

    /// <summary>
    /// Parameter Group Category enum
    /// </summary>
    public enum ParameterGroupCategory
    {
        /// <summary>
        /// Implicit numbering from 0: members may only be appended, because inserting one renumbers
        /// every member after it.
        /// </summary>
        None,
        Pir,
        RoomPresenceOn,
        RoomPresenceOff,
        Luxmeter,
        RoomLuxmeter,
        LuxmeterDayOn,
        LuxmeterDayOff,
        LuxmeterNightOn,
        LuxmeterNightOff,
        EnergySaveActionA,
        EnergySaveActionB,
        EnergySave,
        Calendar,
        Scenery,
        CorridorLight,
        Settings,
        DisableAutomatism,
        Other,
        TemperatureSettings,
        Wind,
        Cooling,
        Heating,
        ScenariosConfiguration,
        TimerStatus,
        AutomationSettings,
        OtherSettings,
        Calibration,
        ASequenceSettings,
        BSequenceSettings,
        Scene1,
        Scene2,
        Scene3,
        Scene4,
        Scene5,
        RoomLuxmeterCal1,
        RoomLuxmeterCal2,
        RoomLuxmeterCal3,
        RoomLuxmeterCal4,
        RoomLuxmeterZones,
        ASequenceSettingsAction1,
        ASequenceSettingsAction2,
        ASequenceSettingsAction3,
        ASequenceSettingsAction4,
        ASequenceSettingsAction5,
        ASequenceSettingsAction6,
        ASequenceSettingsAction7,
        ASequenceSettingsAction8,
        ASequenceSettingsAction9,
        ASequenceSettingsAction10,
        ASequenceSettingsAction11,
        ASequenceSettingsAction12,
        ASequenceSettingsAction13,
        ASequenceSettingsAction14,
        ASequenceSettingsAction15,
        ASequenceSettingsAction16,
        BSequenceSettingsAction1,
        BSequenceSettingsAction2,
        BSequenceSettingsAction3,
        BSequenceSettingsAction4,
        BSequenceSettingsAction5,
        BSequenceSettingsAction6,
        BSequenceSettingsAction7,
        BSequenceSettingsAction8,
        BSequenceSettingsAction9,
        BSequenceSettingsAction10,
        BSequenceSettingsAction11,
        BSequenceSettingsAction12,
        BSequenceSettingsAction13,
        BSequenceSettingsAction14,
        BSequenceSettingsAction15,
        BSequenceSettingsAction16,
        RTC1,
        RTC2,
        RTC3,
        RTC4,
        RTC5,
        RTC6,
        RTC7,
        RTC8,
        Color1,
        Color2,
        Color3,
        Color4,
        Color5,
        Color6,
        Color7,
        Color8,
        ColorTable
    }

    /// <summary>
    /// Parameter Editor Types enum
    /// </summary>
    public enum ParameterEditorTypes
    {
        /// <summary>
        /// Editor kinds carry explicit, sparse codes with gaps between families, and
        /// CompositeSelectNoTilt at 504 is declared after CompositeSelect at 510, so declaration
        /// order does not follow numeric order. Each code must stay fixed once it is stored or
        /// exchanged; -1 lies below every real editor code.
        /// </summary>
        Unknown = -1,
        TextBox = 0,
        SliderInt = 100,
        SliderDouble = 101,
        RadioButton = 300,
        PushButton = 400,
        Select = 500,
        CompositeSelect = 510,
        /// <summary>
        /// Falls inside the 500 range with Select and CompositeSelect but below CompositeSelect, so
        /// a range test such as 500 to 509 would include it and exclude CompositeSelect.
        /// </summary>
        CompositeSelectNoTilt = 504,
        Time = 600,
        WebserverAnalogueLive = 700,
        ComboBoxEdit = 800,
        // The editor kinds the functions view's legacy commands and parameters name (switch, raiser,
        // roller text and fixed, the roller tilt of firmware 2, the roller spin edit); they had no code
        // here and are numbered after the others.
        Switch = 900,
        Raiser = 901,
        RollerText = 902,
        RollerFixed = 903,
        TiltRollerFW2 = 904,
        SpinEditIntForRoller = 905,
    }

    /// <summary>
    /// Parameter Setter Strategy enum
    /// </summary>
    public enum ParameterSetterStrategy
    {
        /// <summary>
        /// Explicit values keep these stable if members are reordered.
        /// </summary>
        Default = 0,
        RollerMovement = 1,
        RollerMovementAndTilting = 2
    }

    /// <summary>
    /// Sequence Dimmer Parameter Options
    /// </summary>
    public enum SequenceDimmerActionOptions
    {
        /// <summary>
        /// None Option.
        /// </summary>
        None = -1,
        /// <summary>
        /// If Dimmer is lower than S1 Value skip current index.
        /// </summary>
        SkipIfS1IsUnder = 0,
        /// <summary>
        /// If Dimmer is greater than S1 value skip current index.
        /// </summary>
        SkipIfS1IsOver = 1,
        /// <summary>
        /// If Dimmer is lower than S1 value hold current index.
        /// </summary>
        HoldIfS1IsUnder = 2,
        /// <summary>
        /// If Dimmer is greater than S1 value hold current index.
        /// </summary>
        HoldIfS1IsOver = 3
    }


    /// <summary>
    /// The byte backing type keeps values in the range 0 to 255, which is enough for the three
    /// categories.
    /// </summary>
    public enum SignalCategories : byte
    {
        /// <summary>
        /// Real is 0, so it is the value an uninitialised field of this type holds.
        /// </summary>
        Real = 0,
        Remote = 1,
        Tool = 2
    }

    /// <summary>
    /// The byte backing type limits values to 0 to 255.
    /// </summary>
    public enum SignalDirections : byte
    {
        /// <summary>
        /// NotApplicable is 0, so it is the default value for a field of this type.
        /// </summary>
        NotApplicable = 0,
        Input = 1,
        Output = 2,
        Diagnostic = 3,
        State = 4,
        // The names the functions and signals views give: Out/OUT and IN the outputs and inputs,
        // Internal a function's own state signals, Consumed its diagnostic (additional) states, and
        // Both a bidirectional signal, which had no code here.
        Out = Output, OUT = Output, IN = Input, Internal = State, Consumed = Diagnostic,
        // The newer functions' row builders and live data: the requested, read and correlated state
        // is the function's state, the response, API and provided signals its diagnostic ones.
        Request = State, Read = State, Correlated = State, Response = Diagnostic, Api = Diagnostic, Provided = Diagnostic,
        // The function wizards' signal-status pages: a function's observed (own state) signals, the
        // action and physical outputs it drives.
        Obs = State, Act = Output, PhysicalOut = Output,
        // The direction of search criteria that ask for inputs and outputs alike (signal finder).
        Both = 5
    }
    /// <summary>
    /// Values are explicit and not in declaration order: Short_ResetAndRevert is 28 while the Long_
    /// members start at 16, and 26 is not assigned. Grouping by Short_ and Long_ therefore cannot
    /// rely on numeric ranges. Any new member needs an unused number so stored or mapped values
    /// keep their meaning.
    /// </summary>
    public enum RollerblindWindowsOptions
    {
        /// <summary>
        /// -1 sits outside the range used by the real actions, so it can mark the absence of an
        /// action without colliding with Short_Stop at 0.
        /// </summary>
        NoneAction                      = -1,

        Short_Stop                      = 0,
        Short_ResetpositionTo0          = 1,
        Short_ResetPositionTo100        = 2,
        Short_FullPositionTo0           = 3,
        Short_FullPositionTo100         = 4,
        Short_FullPositionTo0AndReverse = 5,
        Short_StepPositionTo0           = 6,
        Short_StepPositionTo100         = 7,
        Short_FullTiltTo0Stop           = 8,
        Short_FullTiltTo100Stop         = 9,
        Short_FullTiltTo0               = 10,
        Short_FullTiltTo100             = 11,
        Short_FullTiltTo100AndReverse   = 12,
        Short_StepTiltTo0               = 13,
        Short_StepTiltTo100             = 14,
        Short_MovementToXXYY            = 15,
        /// <summary>
        /// Declared among the short actions but numbered after every long action, so code that
        /// treats values 0 to 15 as short would leave it out.
        /// </summary>
        Short_ResetAndRevert            = 28,

        Long_StartMovementTo0Stop       = 16,
        Long_StartMovementTo100Stop     = 17,
        Long_StartMovementTo0           = 18,
        Long_StartMovementTo100         = 19,
        Long_StartMovementTo0AndReverse = 20,
        Long_StartTiltTo100AndReverse   = 21,
        Long_FullTiltTo0Stop            = 22,
        Long_FullTiltTo100Stop          = 23,
        Long_FullTiltTo0                = 24,
        Long_FullTiltTo100              = 25,
        /// <summary>
        /// 26 is left unassigned between Long_FullTiltTo100 and Long_MovementToXXYY.
        /// </summary>
        Long_MovementToXXYY             = 27
    }
    /// <summary>
    /// Implicitly numbered from 0 in declaration order. Appending is the only change that keeps
    /// existing numbers; TimeHour12 and TimeDate come after PartNumber rather than next to
    /// TimeHour24, so new labels are added at the end instead of being grouped.
    /// </summary>
    public enum ReportHeaderLabels
    {
        Position,
        Timestamp,
        TimeHour24,
        Subnet,
        Sin,
        LocationName,
        ObjectName,
        PartNumber,
        TimeHour12,
        TimeDate,
        ModbusAddress,
        Input,
        Rising,
        LongPulse,
        Presence,
        Alarm,
        Date,
        Hour,
        Movement,
        VeryLongPulse,
        ShortPulse,
        Falling,
        FunctionValue,
        Output,
        Pir,
        ComPort
    }
    /// <summary>
    /// Implicitly numbered from 0, so Ascending is the default value. Reordering members changes
    /// the number of each one.
    /// </summary>
    public enum PidWorkMode
    {
        Ascending,
        Descending,
        BalancedAscending,
        BalancedDescending
    }

    /// <summary>
    /// Ok is 0, so it is the default value of a fresh ShowFileResults; every failure case is
    /// non-zero.
    /// </summary>
    public enum ShowFileResults
    {
        Ok,
        FileNotFound,
        ViewerNotFound,
        GeneralException
    }

    /// <summary>
    /// Flags enum: each member is a distinct power of two, so several faults can be combined in one
    /// value with bitwise OR and tested with HasFlag. A new member must take the next free bit
    /// (256) so it does not overlap an existing one; a value of 0 means no flag is set.
    /// </summary>
    [Flags]
    public enum ModuleDali8DiagnosticFlags
    {
        /// <summary>
        /// Example: a module with a lamp failure that also answers with a bad frame reports 2 | 4 =
        /// 6, and 6 &amp; 4 is non-zero, so ModuleReplaysWithIncorrectFrame reads as set.
        /// </summary>
        ModuleFailure = 1,
        ModuleLampFailure = 2,
        ModuleReplaysWithIncorrectFrame = 4,
        ModuleDoesntReplay = 8,
        NoAnswersFromAllDevices = 16,
        DaliBusShortCircuited = 32,
        VDaliBusLow = 64,
        MasterInternalPowerSupplyLow = 128,
    }
}
