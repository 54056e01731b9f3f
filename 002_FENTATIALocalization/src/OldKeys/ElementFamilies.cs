/*
 * Defines the fixed set of element-family localization keys as static readonly fields of one
 * static class. Each field is created from a string literal through the nested Key type's implicit
 * conversion. Each key string names a family first, then narrower sub-kinds after double
 * underscores, as in Module__LightSwitch or FunctionItem__Signals__Dimmer__Out. Static
 * initializers run top to bottom, so every Key field already exists when AllKeys, declared after
 * them, is constructed. Callers read the fields directly; because they are readonly, none can be
 * reassigned after type initialization.
 */
namespace FENTATIA.Localization.OldKeys
{
    using Localization.Keys;

    /// <summary>
    /// Being static, the class cannot be instantiated. Its field initializers run once, as part of
    /// the type initializer, in the order they are written. The key fields are grouped by the
    /// prefix of their strings, not by where they sit in the class.
    /// </summary>
    public static class ElementFamilies
    {
        /// <summary>
        /// A root-level key with no double underscore, like All, Command, Calendar, Module,
        /// Function, FunctionItem, Location, Signal, Option, SignalConsumed and Network further
        /// down. The literal goes through Key's implicit operator, so this line amounts to new
        /// Key("Undefined") with no old resx key. The same conversion creates every field below.
        /// </summary>
        public static readonly Key Undefined = "Undefined";
        /// <summary>
        /// This is a single Key whose string is "All". It is unrelated to the AllKeys field at the
        /// bottom of the class, which holds an AllKey instance rather than a Key.
        /// </summary>
        public static readonly Key All = "All";
        public static readonly Key Command = "Command";
        /// <summary>
        /// Calendar is a root key. FunctionItem__Calendar further down is a separate, longer
        /// string, so the two are different keys even though their last segment matches.
        /// </summary>
        public static readonly Key Calendar = "Calendar";
        /// <summary>
        /// The family key for modules; the entries after it carry "Module" before their first
        /// double underscore. Module keys also turn up much further down (Module__Modbus_Rtu,
        /// Module__SmokeDetector, Module__Dimmer and others), so code that needs every module key
        /// must go by prefix, not by position.
        /// </summary>
        public static readonly Key Module = "Module";
        /// <summary>
        /// Traced through the code: the literal "Module__LightSwitch" hits the implicit operator,
        /// which calls new Key("Module__LightSwitch"). That constructor calls
        /// base("Module__LightSwitch", null). The field name and the literal are spelled the same,
        /// so renaming one without the other makes them disagree.
        /// </summary>
        public static readonly Key Module__LightSwitch = "Module__LightSwitch";
        public static readonly Key Module__MotionDetector = "Module__MotionDetector";
        public static readonly Key Module__RemoteControl = "Module__RemoteControl";
        public static readonly Key Module__Temperature = "Module__Temperature";
        public static readonly Key Module__EnvironmentalSensor = "Module__EnvironmentalSensor";
        public static readonly Key Module__AlarmProduct = "Module__AlarmProduct";
        public static readonly Key Module__DecentralUnits = "Module__DecentralUnits";
        public static readonly Key Module__CabinetModule = "Module__CabinetModule";
        public static readonly Key Module__TouchScreen = "Module__TouchScreen";
        public static readonly Key Module__SMS = "Module__SMS";
        public static readonly Key Module__Standard = "Module__Standard";
        public static readonly Key Module__MasterGenerator = "Module__MasterGenerator";
        public static readonly Key Module__Trisorter = "Module__Trisorter";
        public static readonly Key Module__WaterDetector = "Module__WaterDetector";
        public static readonly Key Module__KeyPad = "Module__KeyPad";
        /// <summary>
        /// A single underscore stays inside one segment. "Decentral_Analogue" is one sub-kind under
        /// Module, whereas each double underscore starts a new level of the name.
        /// </summary>
        public static readonly Key Module__Decentral_Analogue = "Module__Decentral_Analogue";
        /// <summary>
        /// This literal is "Module__MODBUS_MASTER_RTU". Module__Modbus_Rtu and Module__Modbus_TcpIp
        /// further down are other strings with different wording and casing. Because each key is
        /// its exact literal, they must be kept character for character.
        /// </summary>
        public static readonly Key Module__MODBUS_MASTER_RTU = "Module__MODBUS_MASTER_RTU";
        public static readonly Key Module__LoRa = "Module__LoRa";
        /// <summary>
        /// The family key for functions. Function__ entries continue, interleaved with other
        /// families, all the way to Function__Program near the end of the list.
        /// </summary>
        public static readonly Key Function = "Function";
        public static readonly Key Function__Base = "Function__Base";
        /// <summary>
        /// Function__Base_And and Function__Base_Not extend "Base" with a single underscore, so
        /// under the double-underscore reading they are one-segment sub-kinds, not children of
        /// Function__Base. Function__Base_Math and Function__Base_Modbus further down follow the
        /// same form.
        /// </summary>
        public static readonly Key Function__Base_And = "Function__Base_And";
        public static readonly Key Function__Base_Not = "Function__Base_Not";
        public static readonly Key Function__Light = "Function__Light";
        public static readonly Key Function__LightWithDimmer = "Function__LightWithDimmer";
        public static readonly Key Function__CarHeating = "Function__CarHeating";
        /// <summary>
        /// Function__Timer is a separate key from Function__TimerDelay, Function__TimerRecycling
        /// and Function__TimerInterval declared later. They share a prefix of characters but are
        /// distinct strings.
        /// </summary>
        public static readonly Key Function__Timer = "Function__Timer";
        public static readonly Key Function__Rollerblind = "Function__Rollerblind";
        public static readonly Key Function__WindowControl = "Function__WindowControl";
        public static readonly Key Function__Sequence = "Function__Sequence";
        public static readonly Key Function__TempSysHeatOnly = "Function__TempSysHeatOnly";
        public static readonly Key Function__TempSysCoolingOnly = "Function__TempSysCoolingOnly";
        /// <summary>
        /// Function__TempRegulation here and Function__TemperatureRegulation further down are two
        /// different keys. Neither one stands in for the other.
        /// </summary>
        public static readonly Key Function__TempRegulation = "Function__TempRegulation";
        public static readonly Key Function__IntruderAlarmMain = "Function__IntruderAlarmMain";
        public static readonly Key Function__IntruderAlarmSecondary = "Function__IntruderAlarmSecondary";
        public static readonly Key Function__SmokeAlarm = "Function__SmokeAlarm";
        public static readonly Key Function__WaterAlarm = "Function__WaterAlarm";
        public static readonly Key Function__Multigate = "Function__Multigate";
        public static readonly Key Function__AnalogComparator = "Function__AnalogComparator";
        public static readonly Key Function__SimulatedHabitation = "Function__SimulatedHabitation";
        public static readonly Key Function__LightLevel = "Function__LightLevel";
        public static readonly Key Function__WindSpeed = "Function__WindSpeed";
        public static readonly Key Function__HumidityLevel = "Function__HumidityLevel";
        public static readonly Key Function__Sms = "Function__Sms";
        public static readonly Key Function__Scheduler = "Function__Scheduler";
        /// <summary>
        /// The family key for function items, the largest group in the class. Its strings nest
        /// deepest, with up to four double-underscore levels, as in
        /// FunctionItem__Signals__Dimmer__Out.
        /// </summary>
        public static readonly Key FunctionItem = "FunctionItem";
        public static readonly Key FunctionItem__Signals = "FunctionItem__Signals";
        public static readonly Key FunctionItem__Options = "FunctionItem__Options";
        /// <summary>
        /// Function-item signal keys come in two spellings. In FunctionItem__Signals_X, Signals_X
        /// is one segment joined by a single underscore. In FunctionItem__Signals__X, Signals and X
        /// are separate levels. Both forms occur throughout, and a key of one form never matches a
        /// key of the other.
        /// </summary>
        public static readonly Key FunctionItem__Signals_Digital_Input = "FunctionItem__Signals_Digital_Input";
        public static readonly Key FunctionItem__Signals_Digital_Input_Command = "FunctionItem__Signals_Digital_Input_Command";
        public static readonly Key FunctionItem__Signals_Digital_Input_Pir = "FunctionItem__Signals_Digital_Input_Pir";
        public static readonly Key FunctionItem__Signals_Analogue_Input_Luxmeter = "FunctionItem__Signals_Analogue_Input_Luxmeter";
        public static readonly Key FunctionItem__Signals_Output = "FunctionItem__Signals_Output";
        public static readonly Key FunctionItem__Signals_Output_Command = "FunctionItem__Signals_Output_Command";
        public static readonly Key FunctionItem__Signals_Output_Feedback = "FunctionItem__Signals_Output_Feedback";
        public static readonly Key FunctionItem__Calendar = "FunctionItem__Calendar";
        public static readonly Key FunctionItem__PirAutoScene = "FunctionItem__PirAutoScene";
        public static readonly Key FunctionItem__Range = "FunctionItem__Range";
        public static readonly Key FunctionItem__SetPoint = "FunctionItem__SetPoint";
        public static readonly Key FunctionItem__Options_Pir = "FunctionItem__Options_Pir";
        public static readonly Key FunctionItem__Options_Luxmeter = "FunctionItem__Options_Luxmeter";
        /// <summary>
        /// FunctionItem__Signals__Analogue (double underscore) and FunctionItem__Signals_Analogue,
        /// declared later, differ only in the number of underscores, so they are two distinct keys.
        /// </summary>
        public static readonly Key FunctionItem__Signals__Analogue = "FunctionItem__Signals__Analogue";
        public static readonly Key FunctionItem__Signals__FunctionState = "FunctionItem__Signals__FunctionState";
        public static readonly Key FunctionItem__Signals__Dimmer__Out = "FunctionItem__Signals__Dimmer__Out";
        public static readonly Key FunctionItem__Signals__Dimmer__In = "FunctionItem__Signals__Dimmer__In";
        public static readonly Key FunctionItem__Signals__Percentage = "FunctionItem__Signals__Percentage";
        public static readonly Key FunctionItem__Signals__Setpoint = "FunctionItem__Signals__Setpoint";
        public static readonly Key FunctionItem__Signals__Analogue_Humidity = "FunctionItem__Signals__Analogue_Humidity";
        public static readonly Key FunctionItem__Signals__Analogue_Wind = "FunctionItem__Signals__Analogue_Wind";
        public static readonly Key FunctionItem__Signals__Analogue_Wind_Settings = "FunctionItem__Signals__Analogue_Wind_Settings";
        public static readonly Key FunctionItem__Signals__SwitchOnOff__OverrideHigh = "FunctionItem__Signals__SwitchOnOff__OverrideHigh";
        public static readonly Key FunctionItem__Signals__SwitchOnOff__OverrideLow = "FunctionItem__Signals__SwitchOnOff__OverrideLow";
        public static readonly Key FunctionItem__Dimmer__SceneryInfo = "FunctionItem__Dimmer__SceneryInfo";
        /// <summary>
        /// The two TimeSpan keys share the "FunctionItem__TimeSpan" levels and differ only in the
        /// last segment, DelayOff or PirDelayOff.
        /// </summary>
        public static readonly Key FunctionItem__TimeSpan__DelayOff = "FunctionItem__TimeSpan__DelayOff";
        public static readonly Key FunctionItem__TimeSpan__PirDelayOff = "FunctionItem__TimeSpan__PirDelayOff";
        /// <summary>
        /// Starts a run of seven timeout keys: OFF and then A to F. The literal here is the
        /// upper-case "OFF", while the autoscene runs below end in "Off", so the two series spell
        /// that segment differently.
        /// </summary>
        public static readonly Key FunctionItem__Timeout__OFF = "FunctionItem__Timeout__OFF";
        public static readonly Key FunctionItem__Timeout__A = "FunctionItem__Timeout__A";
        public static readonly Key FunctionItem__Timeout__B = "FunctionItem__Timeout__B";
        public static readonly Key FunctionItem__Timeout__C = "FunctionItem__Timeout__C";
        public static readonly Key FunctionItem__Timeout__D = "FunctionItem__Timeout__D";
        public static readonly Key FunctionItem__Timeout__E = "FunctionItem__Timeout__E";
        public static readonly Key FunctionItem__Timeout__F = "FunctionItem__Timeout__F";
        /// <summary>
        /// Seven start-autoscene keys follow: Off, then A to F. They mirror the timeout letters
        /// above and the stop series below in their final segment only.
        /// </summary>
        public static readonly Key FunctionItem__Start__Autoscene__Off = "FunctionItem__Start__Autoscene__Off";
        public static readonly Key FunctionItem__Start__Autoscene__A = "FunctionItem__Start__Autoscene__A";
        public static readonly Key FunctionItem__Start__Autoscene__B = "FunctionItem__Start__Autoscene__B";
        public static readonly Key FunctionItem__Start__Autoscene__C = "FunctionItem__Start__Autoscene__C";
        public static readonly Key FunctionItem__Start__Autoscene__D = "FunctionItem__Start__Autoscene__D";
        public static readonly Key FunctionItem__Start__Autoscene__E = "FunctionItem__Start__Autoscene__E";
        public static readonly Key FunctionItem__Start__Autoscene__F = "FunctionItem__Start__Autoscene__F";
        /// <summary>
        /// Seven stop-autoscene keys, Off and A to F. Each is its own string and shares only its
        /// last segment with the matching start and timeout keys.
        /// </summary>
        public static readonly Key FunctionItem__Stop__Autoscene__Off = "FunctionItem__Stop__Autoscene__Off";
        public static readonly Key FunctionItem__Stop__Autoscene__A = "FunctionItem__Stop__Autoscene__A";
        public static readonly Key FunctionItem__Stop__Autoscene__B = "FunctionItem__Stop__Autoscene__B";
        public static readonly Key FunctionItem__Stop__Autoscene__C = "FunctionItem__Stop__Autoscene__C";
        public static readonly Key FunctionItem__Stop__Autoscene__D = "FunctionItem__Stop__Autoscene__D";
        public static readonly Key FunctionItem__Stop__Autoscene__E = "FunctionItem__Stop__Autoscene__E";
        public static readonly Key FunctionItem__Stop__Autoscene__F = "FunctionItem__Stop__Autoscene__F";
        public static readonly Key FunctionItem__LuxmeterSettingsForDimmerNight = "FunctionItem__LuxmeterSettingsForDimmerNight";
        public static readonly Key FunctionItem__LuxmeterSettingsForDimmerDay = "FunctionItem__LuxmeterSettingsForDimmerDay";
        public static readonly Key FunctionItem__IntruderSirenOptions = "FunctionItem__IntruderSirenOptions";
        public static readonly Key FunctionItem__IntruderAlarmMain = "FunctionItem__IntruderAlarmMain";
        public static readonly Key FunctionItem__OverrideInformation = "FunctionItem__OverrideInformation";
        /// <summary>
        /// The family key for locations. Every Location__ key in this class sits in the contiguous
        /// block that follows, 23 entries ending with Location__Level.
        /// </summary>
        public static readonly Key Location = "Location";
        public static readonly Key Location__InstallationRoot = "Location__InstallationRoot";
        public static readonly Key Location__Default = "Location__Default";
        public static readonly Key Location__Lane = "Location__Lane";
        public static readonly Key Location__Line = "Location__Line";
        public static readonly Key Location__None = "Location__None";
        public static readonly Key Location__House = "Location__House";
        public static readonly Key Location__Building = "Location__Building";
        public static readonly Key Location__Floor = "Location__Floor";
        public static readonly Key Location__Flat = "Location__Flat";
        public static readonly Key Location__Rooms = "Location__Rooms";
        public static readonly Key Location__Room = "Location__Room";
        public static readonly Key Location__Walls = "Location__Walls";
        public static readonly Key Location__Wall = "Location__Wall";
        public static readonly Key Location__Cabinet = "Location__Cabinet";
        public static readonly Key Location__Box = "Location__Box";
        public static readonly Key Location__Garage = "Location__Garage";
        public static readonly Key Location__Bathroom = "Location__Bathroom";
        public static readonly Key Location__Bathroom2 = "Location__Bathroom2";
        public static readonly Key Location__Kitchen = "Location__Kitchen";
        public static readonly Key Location__Livingroom = "Location__Livingroom";
        public static readonly Key Location__Garden = "Location__Garden";
        public static readonly Key Location__Office = "Location__Office";
        public static readonly Key Location__Level = "Location__Level";
        /// <summary>
        /// The family key for signals. Signal__Function and Signal__Module follow. A FunctionItem
        /// key sits between them and their Diagnostic children. SignalConsumed further down has no
        /// double underscore, so it is a root key and not part of this family.
        /// </summary>
        public static readonly Key Signal = "Signal";
        public static readonly Key Signal__Function = "Signal__Function";
        public static readonly Key Signal__Module = "Signal__Module";
        /// <summary>
        /// From here on the families interleave: FunctionItem, Module, Function and root keys
        /// appear mixed together. Only the prefix of the literal tells which family an entry
        /// belongs to.
        /// </summary>
        public static readonly Key FunctionItem__Signals__Dimmer_Options = "FunctionItem__Signals__Dimmer_Options";
        /// <summary>
        /// Signal__Function__Diagnostic and Signal__Module__Diagnostic add a third level under the
        /// two Signal sub-kinds above.
        /// </summary>
        public static readonly Key Signal__Function__Diagnostic = "Signal__Function__Diagnostic";
        public static readonly Key Signal__Module__Diagnostic = "Signal__Module__Diagnostic";
        public static readonly Key FunctionItem__Signals__StressLightCondition = "FunctionItem__Signals__StressLightCondition";
        public static readonly Key FunctionItem__Signals__RollerBlinds__MotorOptions = "FunctionItem__Signals__RollerBlinds__MotorOptions";
        public static readonly Key FunctionItem__Signals__RollerBlind__Input = "FunctionItem__Signals__RollerBlind__Input";
        public static readonly Key FunctionItem__Signals__RollerBlind__Output = "FunctionItem__Signals__RollerBlind__Output";
        public static readonly Key FunctionItem__Rollerblind__Input__Up__Options = "FunctionItem__Rollerblind__Input__Up__Options";
        public static readonly Key FunctionItem__Rollerblind__Input__Down__Options = "FunctionItem__Rollerblind__Input__Down__Options";
        public static readonly Key FunctionItem__Rollerblind__Input__Options = "FunctionItem__Rollerblind__Input__Options";
        public static readonly Key FunctionItem__Signals__Feedbacks = "FunctionItem__Signals__Feedbacks";
        public static readonly Key FunctionItem__Signals__WindSpeed = "FunctionItem__Signals__WindSpeed";
        public static readonly Key FunctionItem__Signals__WindSpeed__Options = "FunctionItem__Signals__WindSpeed__Options";
        public static readonly Key FunctionItem__Signals__IntruderAlarmMain = "FunctionItem__Signals__IntruderAlarmMain";
        /// <summary>
        /// FunctionItem__Signals__Arming here and FunctionItem__Signals_Arming a few lines below
        /// differ only by one underscore, so both exist as separate keys.
        /// </summary>
        public static readonly Key FunctionItem__Signals__Arming = "FunctionItem__Signals__Arming";
        public static readonly Key FunctionItem__Signals__Alarm = "FunctionItem__Signals__Alarm";
        public static readonly Key FunctionItem__IntruderAlarmMain__AlarmOptions = "FunctionItem__IntruderAlarmMain__AlarmOptions";
        public static readonly Key FunctionItem__Signals__PreAlarm = "FunctionItem__Signals__PreAlarm";
        public static readonly Key FunctionItem__Signals__Siren__Output = "FunctionItem__Signals__Siren__Output";
        /// <summary>
        /// Module__Modbus_Rtu is a different string from Module__MODBUS_MASTER_RTU near the top of
        /// the module block and from Module__Modbus_TcpIp further down.
        /// </summary>
        public static readonly Key Module__Modbus_Rtu = "Module__Modbus_Rtu";
        public static readonly Key FunctionItem__Signals__Zone_Functions = "FunctionItem__Signals__Zone_Functions";
        public static readonly Key FunctionItem__Signals__TemporaryDisable = "FunctionItem__Signals__TemporaryDisable";
        public static readonly Key FunctionItem__Group = "FunctionItem__Group";
        public static readonly Key FunctionItem__Options_StressLight = "FunctionItem__Options_StressLight";
        public static readonly Key FunctionItem__Signals__Feedbacks_StressLight = "FunctionItem__Signals__Feedbacks_StressLight";
        public static readonly Key FunctionItem__Signals_Arming = "FunctionItem__Signals_Arming";
        public static readonly Key Function__Siren = "Function__Siren";
        public static readonly Key FunctionItem__Signals__AlarmReset = "FunctionItem__Signals__AlarmReset";
        public static readonly Key FunctionItem__Signals_AlarmZoneCollector = "FunctionItem__Signals_AlarmZoneCollector";
        public static readonly Key FunctionItem__Signals_SirenOutputSignal = "FunctionItem__Signals_SirenOutputSignal";
        public static readonly Key FunctionItem__Signals__RollerBlind__UpSignal = "FunctionItem__Signals__RollerBlind__UpSignal";
        public static readonly Key FunctionItem__Signals__RollerBlind__CloseSignal = "FunctionItem__Signals__RollerBlind__CloseSignal";
        public static readonly Key FunctionItem__Signals__RollerBlind__DownSignal = "FunctionItem__Signals__RollerBlind__DownSignal";
        public static readonly Key FunctionItem__Signals__RollerBlind__WindOption = "FunctionItem__Signals__RollerBlind__WindOption";
        public static readonly Key FunctionItem__Signals__RollerBlind__Rain = "FunctionItem__Signals__RollerBlind__Rain";
        public static readonly Key FunctionItem__Signals__RollerBlind__WindSpeed = "FunctionItem__Signals__RollerBlind__WindSpeed";
        /// <summary>
        /// Rollerblind keys use two casings. FunctionItem__Signals__RollerBlind__X uses
        /// "RollerBlind", while FunctionItem__Rollerblind__Signals_X uses "Rollerblind" with the
        /// levels in the other order. Casing is part of each literal, so these are distinct
        /// strings.
        /// </summary>
        public static readonly Key FunctionItem__Rollerblind__Signals_Link = "FunctionItem__Rollerblind__Signals_Link";
        public static readonly Key FunctionItem__Rollerblind__Signals_Lux = "FunctionItem__Rollerblind__Signals_Lux";
        public static readonly Key FunctionItem__Signals__RollerBlind__LuxThreshols = "FunctionItem__Signals__RollerBlind__LuxThreshols";
        /// <summary>
        /// Window keys parallel the RollerBlind ones: LuxThreshols, WindSpeed, Rain and Signals_Lux
        /// each exist in both forms. Within each pair, only the RollerBlind or Window segment
        /// differs.
        /// </summary>
        public static readonly Key FunctionItem__Signals__Window__LuxThreshols = "FunctionItem__Signals__Window__LuxThreshols";
        public static readonly Key FunctionItem__EnergySaveTimer = "FunctionItem__EnergySaveTimer";
        public static readonly Key FunctionItem__Signals__OverrideHigh = "FunctionItem__Signals__OverrideHigh";
        public static readonly Key FunctionItem__Signals__OverrideLow = "FunctionItem__Signals__OverrideLow";
        public static readonly Key FunctionItem__Signals__DisableAutomatis = "FunctionItem__Signals__DisableAutomatis";
        public static readonly Key FunctionItem__Signals__Window__WindSpeed = "FunctionItem__Signals__Window__WindSpeed";
        public static readonly Key FunctionItem__Window__Signals_Lux = "FunctionItem__Window__Signals_Lux";
        public static readonly Key FunctionItem__Signals__Window__Rain = "FunctionItem__Signals__Window__Rain";
        public static readonly Key FunctionItem__Window__Signals_Temperature = "FunctionItem__Window__Signals_Temperature";
        public static readonly Key FunctionItem__Signals_Digital_Input_Command_Alarms = "FunctionItem__Signals_Digital_Input_Command_Alarms";
        public static readonly Key FunctionItem__Signals_Sequence_Dimmer = "FunctionItem__Signals_Sequence_Dimmer";
        /// <summary>
        /// A module key declared among function-item keys. Being in the middle of this run does not
        /// change its family, which comes from its "Module" prefix.
        /// </summary>
        public static readonly Key Module__SmokeDetector = "Module__SmokeDetector";
        /// <summary>
        /// FunctionItem__Signals_Input (single underscore) and FunctionItem__Signals__Input,
        /// declared later, are two separate keys.
        /// </summary>
        public static readonly Key FunctionItem__Signals_Input = "FunctionItem__Signals_Input";
        public static readonly Key FunctionItem__Signals__RollerBlind__OpenSignal = "FunctionItem__Signals__RollerBlind__OpenSignal";
        public static readonly Key Function__Playback = "Function__Playback";
        public static readonly Key Function__TemperatureSystemCooling = "Function__TemperatureSystemCooling";
        public static readonly Key FunctionItem__Signals_Analogue_Output = "FunctionItem__Signals_Analogue_Output";
        public static readonly Key Function__TemperatureZone = "Function__TemperatureZone";
        public static readonly Key FunctionItem__Signals__TemperatureSystemHeat = "FunctionItem__Signals__TemperatureSystemHeat";
        public static readonly Key FunctionItem__Signals__TemdisInterface = "FunctionItem__Signals__TemdisInterface";
        public static readonly Key FunctionItem__Signals__TeperatureInputs = "FunctionItem__Signals__TeperatureInputs";
        public static readonly Key FunctionItem__Signals__Valve = "FunctionItem__Signals__Valve";
        public static readonly Key FunctionItem__Signals__RollerBlind__EmergencySignal = "FunctionItem__Signals__RollerBlind__EmergencySignal";
        public static readonly Key Function__TemperatureSystemHeating = "Function__TemperatureSystemHeating";
        /// <summary>
        /// A contiguous run of module keys starts here and ends at Module__TriacModule. After it,
        /// function-item keys come in again before Module__ReleModule and
        /// Module__RollerblindModule.
        /// </summary>
        public static readonly Key Module__Dimmer = "Module__Dimmer";
        public static readonly Key Module__TempSensor = "Module__TempSensor";
        public static readonly Key Module__TempDisplay = "Module__TempDisplay";
        public static readonly Key Module__WaterSensor = "Module__WaterSensor";
        public static readonly Key Module__WindSensor = "Module__WindSensor";
        public static readonly Key Module__Wireless = "Module__Wireless";
        public static readonly Key Module__LuxSensor = "Module__LuxSensor";
        public static readonly Key Module__AnalogueOutput = "Module__AnalogueOutput";
        public static readonly Key Module__HumiditySensor = "Module__HumiditySensor";
        public static readonly Key Module__AnalogueInput = "Module__AnalogueInput";
        public static readonly Key Module__InputModule = "Module__InputModule";
        public static readonly Key Module__IOModule = "Module__IOModule";
        public static readonly Key Module__TriacModule = "Module__TriacModule";
        public static readonly Key FunctionItem__Alarm_Output_Options = "FunctionItem__Alarm_Output_Options";
        public static readonly Key FunctionItem__Feedbacks_FeedbackOptions = "FunctionItem__Feedbacks_FeedbackOptions";
        public static readonly Key FunctionItem__Feedbacks_BuzzerOptions = "FunctionItem__Feedbacks_BuzzerOptions";
        public static readonly Key Module__ReleModule = "Module__ReleModule";
        public static readonly Key Module__RollerblindModule = "Module__RollerblindModule";
        public static readonly Key FunctionItem__Signals__Analogue_Temperature = "FunctionItem__Signals__Analogue_Temperature";
        public static readonly Key FunctionItem__Signals_Analogue_Input = "FunctionItem__Signals_Analogue_Input";
        public static readonly Key FunctionItem__PresetThresholds = "FunctionItem__PresetThresholds";
        public static readonly Key FunctionItem__SafeFunction = "FunctionItem__SafeFunction";
        public static readonly Key FunctionItem__SetLimits = "FunctionItem__SetLimits";
        public static readonly Key FunctionItem__Pir_Parameters = "FunctionItem__Pir_Parameters";
        /// <summary>
        /// Heat and cool come in pairs of analogue output and input keys: Output_Heat, Output_Cool,
        /// Input_Cool, Input_Heat. Each pair differs only in the final word.
        /// </summary>
        public static readonly Key FunctionItem__Signals_Analogue_Output_Heat = "FunctionItem__Signals_Analogue_Output_Heat";
        public static readonly Key FunctionItem__Signals_Analogue_Output_Cool = "FunctionItem__Signals_Analogue_Output_Cool";
        public static readonly Key FunctionItem__Signals_Analogue_Input_Cool = "FunctionItem__Signals_Analogue_Input_Cool";
        public static readonly Key FunctionItem__Signals_Analogue_Input_Heat = "FunctionItem__Signals_Analogue_Input_Heat";
        public static readonly Key FunctionItem__Signals__TemperatureSystemCool = "FunctionItem__Signals__TemperatureSystemCool";
        public static readonly Key FunctionItem__Signals_FanOutputDelta = "FunctionItem__Signals_FanOutputDelta";
        public static readonly Key Function__RollerblindNoTilt = "Function__RollerblindNoTilt";
        public static readonly Key FunctionItem__Signals__RollerBlind__TiltClockwiseSignal = "FunctionItem__Signals__RollerBlind__TiltClockwiseSignal";
        public static readonly Key FunctionItem__Signals__RollerBlind__TiltAnticlockwiseSignal = "FunctionItem__Signals__RollerBlind__TiltAnticlockwiseSignal";
        public static readonly Key FunctionItem__Signals_PercentageTilt = "FunctionItem__Signals_PercentageTilt";
        public static readonly Key FunctionItem__Signals_PercentageMovment = "FunctionItem__Signals_PercentageMovment";
        public static readonly Key Module__EnergyMeter = "Module__EnergyMeter";
        public static readonly Key Function__Database = "Function__Database";
        public static readonly Key FunctionItem__Signals_AnalogueOutput_Command = "FunctionItem__Signals_AnalogueOutput_Command";
        public static readonly Key Function__Counter = "Function__Counter";
        /// <summary>
        /// Counter-related inputs have separate keys: InputIncrement, InputDecrement and
        /// InputDReset here. FunctionItem__Signals_Digital_InputReset_Command and
        /// FunctionItem__Signals_Digital_Reset_Command further down are different strings again.
        /// </summary>
        public static readonly Key FunctionItem__Signals_Digital_InputIncrement_Command = "FunctionItem__Signals_Digital_InputIncrement_Command";
        public static readonly Key FunctionItem__Signals_Digital_InputDecrement_Command = "FunctionItem__Signals_Digital_InputDecrement_Command";
        public static readonly Key FunctionItem__Signals_Digital_InputDReset_Command = "FunctionItem__Signals_Digital_InputDReset_Command";
        public static readonly Key FunctionItem__Signals_AnalogueVariables_Command = "FunctionItem__Signals_AnalogueVariables_Command";
        public static readonly Key FunctionItem__Signals__Input = "FunctionItem__Signals__Input";
        public static readonly Key Function__Base_Math = "Function__Base_Math";
        public static readonly Key Function__TimerDelay = "Function__TimerDelay";
        public static readonly Key Function__TimerRecycling = "Function__TimerRecycling";
        public static readonly Key Function__TimerInterval = "Function__TimerInterval";
        public static readonly Key FunctionItem__Signals_Digital_Start_Command = "FunctionItem__Signals_Digital_Start_Command";
        public static readonly Key FunctionItem__Signals_Digital_Stop_Command = "FunctionItem__Signals_Digital_Stop_Command";
        public static readonly Key FunctionItem__Gsm_Configuration = "FunctionItem__Gsm_Configuration";
        public static readonly Key FunctionItem__Signals_SendSms = "FunctionItem__Signals_SendSms";
        public static readonly Key FunctionItem__Signals_ReceiveSms = "FunctionItem__Signals_ReceiveSms";
        public static readonly Key Function__Mail = "Function__Mail";
        public static readonly Key FunctionItem__Signals_SendMail = "FunctionItem__Signals_SendMail";
        public static readonly Key FunctionItem__Signals_ReceiveMail = "FunctionItem__Signals_ReceiveMail";
        public static readonly Key FunctionItem__Signals_ReportManage = "FunctionItem__Signals_ReportManage";
        public static readonly Key FunctionItem__Signals_ReportManageHystory = "FunctionItem__Signals_ReportManageHystory";
        public static readonly Key FunctionItem__Signals_ReportManageEvent = "FunctionItem__Signals_ReportManageEvent";
        public static readonly Key FunctionItem__Signals__Shared_AuxiliaryTemperatureSignals_Temdis = "FunctionItem__Signals__Shared_AuxiliaryTemperatureSignals_Temdis";
        public static readonly Key FunctionItem__Signals__Shared_ExternalTemperature_Temdis = "FunctionItem__Signals__Shared_ExternalTemperature_Temdis";
        /// <summary>
        /// The Shared keys nest at different depths.
        /// FunctionItem__Signals__Shared_ExternalTemperature has Signals as its own level.
        /// FunctionItem__Shared_AuxiliaryTemperatureSignals puts Shared_ directly under
        /// FunctionItem.
        /// </summary>
        public static readonly Key FunctionItem__Signals__Shared_ExternalTemperature = "FunctionItem__Signals__Shared_ExternalTemperature";
        public static readonly Key FunctionItem__Shared_AuxiliaryTemperatureSignals = "FunctionItem__Shared_AuxiliaryTemperatureSignals";
        public static readonly Key FunctionItem__Signals_Reference = "FunctionItem__Signals_Reference";
        public static readonly Key FunctionItem__Signals_Reference2 = "FunctionItem__Signals_Reference2";
        public static readonly Key Function__LightConstant = "Function__LightConstant";
        public static readonly Key FunctionItem__Pir_Parameters_heat = "FunctionItem__Pir_Parameters_heat";
        public static readonly Key FunctionItem__Pir_Parameters_cool = "FunctionItem__Pir_Parameters_cool";
        public static readonly Key FunctionItem__Signals_Digital_Input_Pause_Command = "FunctionItem__Signals_Digital_Input_Pause_Command";
        public static readonly Key Function__DimmerSequence = "Function__DimmerSequence";
        public static readonly Key Module__WeatherStation = "Module__WeatherStation";
        public static readonly Key Function__Base_Modbus = "Function__Base_Modbus";
        public static readonly Key Function__Bacnet = "Function__Bacnet";
        public static readonly Key FunctionItem__Signals__Outputs = "FunctionItem__Signals__Outputs";
        public static readonly Key FunctionItem__Signals__RollerBlind__SignalsControl = "FunctionItem__Signals__RollerBlind__SignalsControl";
        public static readonly Key FunctionItem__Signals_RelePowerSupply = "FunctionItem__Signals_RelePowerSupply";
        public static readonly Key FunctionItem__Signals_Digital_StartStop_Command = "FunctionItem__Signals_Digital_StartStop_Command";
        public static readonly Key FunctionItem__Signals_GlassSwitchInterface_Command = "FunctionItem__Signals_GlassSwitchInterface_Command";
        public static readonly Key FunctionItem__Signals__TemdisIglassInterface = "FunctionItem__Signals__TemdisIglassInterface";
        public static readonly Key FunctionItem__Signals_DigitalValues = "FunctionItem__Signals_DigitalValues";
        public static readonly Key Function__MathAnalogue = "Function__MathAnalogue";
        public static readonly Key FunctionItem__Signals_Digital_AnalogueInput_Command = "FunctionItem__Signals_Digital_AnalogueInput_Command";
        public static readonly Key FunctionItem__Signals_Digital_MathOptions_Command = "FunctionItem__Signals_Digital_MathOptions_Command";
        public static readonly Key FunctionItem__Signals_Counter_Command = "FunctionItem__Signals_Counter_Command";
        public static readonly Key FunctionItem__Signals_Digital_CounterOptions_Command = "FunctionItem__Signals_Digital_CounterOptions_Command";
        public static readonly Key FunctionItem__Signals__Feedbacks_Setpoint = "FunctionItem__Signals__Feedbacks_Setpoint";
        /// <summary>
        /// Eight feedback keys follow, for Cool and then Heat. Each set has Off, T3, T2 and T1, in
        /// that order.
        /// </summary>
        public static readonly Key FunctionItem__Signals__Cool_OffFeedback = "FunctionItem__Signals__Cool_OffFeedback";
        public static readonly Key FunctionItem__Signals__Cool_T3Feedback = "FunctionItem__Signals__Cool_T3Feedback";
        public static readonly Key FunctionItem__Signals__Cool_T2Feedback = "FunctionItem__Signals__Cool_T2Feedback";
        public static readonly Key FunctionItem__Signals__Cool_T1Feedback = "FunctionItem__Signals__Cool_T1Feedback";
        public static readonly Key FunctionItem__Signals__Heat_OffFeedback = "FunctionItem__Signals__Heat_OffFeedback";
        public static readonly Key FunctionItem__Signals__Heat_T3Feedback = "FunctionItem__Signals__Heat_T3Feedback";
        public static readonly Key FunctionItem__Signals__Heat_T2Feedback = "FunctionItem__Signals__Heat_T2Feedback";
        public static readonly Key FunctionItem__Signals__Heat_T1Feedback = "FunctionItem__Signals__Heat_T1Feedback";
        public static readonly Key Function__AnaloguePid = "Function__AnaloguePid";
        public static readonly Key FunctionItem__Signals_Digital_InputReset_Command = "FunctionItem__Signals_Digital_InputReset_Command";
        public static readonly Key FunctionItem__SetFunctionSignals = "FunctionItem__SetFunctionSignals";
        public static readonly Key FunctionItem__Signals_Analogue = "FunctionItem__Signals_Analogue";
        public static readonly Key FunctionItem__FunctionPidOptions = "FunctionItem__FunctionPidOptions";
        public static readonly Key Function__Chiller = "Function__Chiller";
        public static readonly Key Module__Climatix = "Module__Climatix";
        public static readonly Key Function__AnalogueOutput = "Function__AnalogueOutput";
        public static readonly Key Function__TwinAnalogueOutput = "Function__TwinAnalogueOutput";
        public static readonly Key Function__TwinDigitalOutput = "Function__TwinDigitalOutput";
        public static readonly Key FunctionItem__Signals_Digital_Input__Service = "FunctionItem__Signals_Digital_Input__Service";
        public static readonly Key FunctionItem__Signals_Digital_Input__Fault = "FunctionItem__Signals_Digital_Input__Fault";
        public static readonly Key Function__TwinDigitalOutputGroup = "Function__TwinDigitalOutputGroup";
        public static readonly Key FunctionItem__Signals_Digital_Options = "FunctionItem__Signals_Digital_Options";
        public static readonly Key FunctionItem__Signals__PumpAnalogue = "FunctionItem__Signals__PumpAnalogue";
        public static readonly Key FunctionItem__Signals_Digital_Input__OnOffAnalogue = "FunctionItem__Signals_Digital_Input__OnOffAnalogue";
        public static readonly Key FunctionItem__Signals_Digital_Input__Disable = "FunctionItem__Signals_Digital_Input__Disable";
        public static readonly Key FunctionItem__Signals_Digital_Input__UpdatePriority = "FunctionItem__Signals_Digital_Input__UpdatePriority";
        public static readonly Key FunctionItem__Signals_Digital_GroupOptions = "FunctionItem__Signals_Digital_GroupOptions";
        public static readonly Key Function__TwinAnalogueOutputGroup = "Function__TwinAnalogueOutputGroup";
        public static readonly Key FunctionItem__Signals__PumpDigital = "FunctionItem__Signals__PumpDigital";
        public static readonly Key FunctionItem__Signals_Digital_Input__OnOffDigital = "FunctionItem__Signals_Digital_Input__OnOffDigital";
        public static readonly Key FunctionItem__Signals_Digital_Input__RecalcNumOutputs = "FunctionItem__Signals_Digital_Input__RecalcNumOutputs";
        public static readonly Key Function__HourCounting = "Function__HourCounting";
        public static readonly Key FunctionItem__Signals_Digital_Reset_Command = "FunctionItem__Signals_Digital_Reset_Command";
        public static readonly Key FunctionItem__Signals_Property_Command = "FunctionItem__Signals_Property_Command";
        public static readonly Key Function__RemoteModbusVariable = "Function__RemoteModbusVariable";
        public static readonly Key FunctionItem__Signals__Dimmer__OutZone1 = "FunctionItem__Signals__Dimmer__OutZone1";
        public static readonly Key FunctionItem__Signals__Dimmer__OutZone2 = "FunctionItem__Signals__Dimmer__OutZone2";
        public static readonly Key FunctionItem__Signals_Zone_Options = "FunctionItem__Signals_Zone_Options";
        public static readonly Key FunctionItem__Signals_CorridorLight = "FunctionItem__Signals_CorridorLight";
        /// <summary>
        /// Function__CompatibilityLightWithDimmer is distinct from Function__LightWithDimmer near
        /// the top. Function__CompatibilityRollerblind and Function__CompatibilityWindowControl
        /// below likewise stand beside Function__Rollerblind and Function__WindowControl rather
        /// than replacing them.
        /// </summary>
        public static readonly Key Function__CompatibilityLightWithDimmer = "Function__CompatibilityLightWithDimmer";
        /// <summary>
        /// These scenario keys are declared in the order 1, 2, 4, 3, and Scenario6 comes before
        /// Scenario5 further down. Declaration order only sets when each field is initialized, all
        /// before AllKeys, and has no effect on the key strings.
        /// </summary>
        public static readonly Key FunctionItem__Scenario1_20p = "FunctionItem__Scenario1_20p";
        public static readonly Key FunctionItem__Scenario2_40p = "FunctionItem__Scenario2_40p";
        public static readonly Key FunctionItem__Scenario4_80p = "FunctionItem__Scenario4_80p";
        public static readonly Key FunctionItem__Scenario3_60p = "FunctionItem__Scenario3_60p";
        public static readonly Key FunctionItem__Signals__Automation_Override = "FunctionItem__Signals__Automation_Override";
        public static readonly Key FunctionItem__RealTime = "FunctionItem__RealTime";
        public static readonly Key Function__CompatibilityRollerblind = "Function__CompatibilityRollerblind";
        public static readonly Key FunctionItem__Signals__RollerBlind__OutputUpSignal = "FunctionItem__Signals__RollerBlind__OutputUpSignal";
        public static readonly Key FunctionItem__Signals__RollerBlind__OutputDownSignal = "FunctionItem__Signals__RollerBlind__OutputDownSignal";
        public static readonly Key FunctionItem__Signals__RollerBlind__ControlledOutputOptions = "FunctionItem__Signals__RollerBlind__ControlledOutputOptions";
        public static readonly Key Function__DigitalThermostat = "Function__DigitalThermostat";
        public static readonly Key FunctionItem__Signals_Analogue_Thermostat = "FunctionItem__Signals_Analogue_Thermostat";
        public static readonly Key FunctionItem__Signals_Analogue_NightSetback = "FunctionItem__Signals_Analogue_NightSetback";
        public static readonly Key Function__CompatibilityWindowControl = "Function__CompatibilityWindowControl";
        public static readonly Key FunctionItem__Signals__RollerBlind__RainSensor = "FunctionItem__Signals__RollerBlind__RainSensor";
        public static readonly Key FunctionItem__Rollerblind__Signals_Temperature = "FunctionItem__Rollerblind__Signals_Temperature";
        public static readonly Key FunctionItem__Signals__RollerBlind__TemperatureThreshols = "FunctionItem__Signals__RollerBlind__TemperatureThreshols";
        public static readonly Key Function__TemperatureRegulation = "Function__TemperatureRegulation";
        public static readonly Key FunctionItem__Signals_Analogue_TemperatureSignals = "FunctionItem__Signals_Analogue_TemperatureSignals";
        public static readonly Key FunctionItem__Signals_HeatingOutputs = "FunctionItem__Signals_HeatingOutputs";
        public static readonly Key FunctionItem__Signals_CoolingOutputs = "FunctionItem__Signals_CoolingOutputs";
        public static readonly Key FunctionItem__OutdoorTemperatureSensor = "FunctionItem__OutdoorTemperatureSensor";
        public static readonly Key FunctionItem__HeatingOffSignals = "FunctionItem__HeatingOffSignals";
        public static readonly Key FunctionItem__CoolingOffSignals = "FunctionItem__CoolingOffSignals";
        public static readonly Key FunctionItem__HeatingNightSetbackSignals = "FunctionItem__HeatingNightSetbackSignals";
        public static readonly Key FunctionItem__CoolingNightSetbackSignals = "FunctionItem__CoolingNightSetbackSignals";
        public static readonly Key FunctionItem__HeatingInfo = "FunctionItem__HeatingInfo";
        public static readonly Key FunctionItem__CoolingInfo = "FunctionItem__CoolingInfo";
        public static readonly Key FunctionItem__CoolingOptions = "FunctionItem__CoolingOptions";
        public static readonly Key FunctionItem__HeatingOptions = "FunctionItem__HeatingOptions";
        public static readonly Key FunctionItem__TemperatureOptions = "FunctionItem__TemperatureOptions";
        public static readonly Key FunctionItem__Scenario6 = "FunctionItem__Scenario6";
        public static readonly Key FunctionItem__Scenario5 = "FunctionItem__Scenario5";
        /// <summary>
        /// Option is a root key with no prefix. SignalConsumed and Network below are root keys too.
        /// </summary>
        public static readonly Key Option = "Option";
        public static readonly Key SignalConsumed = "SignalConsumed";
        public static readonly Key Module__Modbus_TcpIp = "Module__Modbus_TcpIp";
        /// <summary>
        /// Six direct-setpoint keys follow, heat and cool with T1 to T3, declared as Heat T1, Heat
        /// T2, Cool T1 to T3, then Heat T3.
        /// </summary>
        public static readonly Key FunctionItem__Signals__HeatDirectSetpoint_T1 = "FunctionItem__Signals__HeatDirectSetpoint_T1";
        public static readonly Key FunctionItem__Signals__HeatDirectSetpoint_T2 = "FunctionItem__Signals__HeatDirectSetpoint_T2";
        public static readonly Key FunctionItem__Signals__CoolDirectSetpoint_T1 = "FunctionItem__Signals__CoolDirectSetpoint_T1";
        public static readonly Key FunctionItem__Signals__CoolDirectSetpoint_T2 = "FunctionItem__Signals__CoolDirectSetpoint_T2";
        public static readonly Key FunctionItem__Signals__CoolDirectSetpoint_T3 = "FunctionItem__Signals__CoolDirectSetpoint_T3";
        public static readonly Key FunctionItem__Signals__HeatDirectSetpoint_T3 = "FunctionItem__Signals__HeatDirectSetpoint_T3";
        public static readonly Key Module__VirtualModule = "Module__VirtualModule";
        public static readonly Key Network = "Network";
        public static readonly Key Module__CarPark = "Module__CarPark";
        public static readonly Key Function__Dpo = "Function__Dpo";
        public static readonly Key FunctionItem__Disable_Signals_Options = "FunctionItem__Disable_Signals_Options";
        public static readonly Key FunctionItem__Signals_Digital_Input__OverridePrioritySignal = "FunctionItem__Signals_Digital_Input__OverridePrioritySignal";
        public static readonly Key FunctionItem__ConstantLightSettings = "FunctionItem__ConstantLightSettings";
        public static readonly Key FunctionItem__Constant__SceneryInfo = "FunctionItem__Constant__SceneryInfo";
        public static readonly Key Function__Mzc = "Function__Mzc";
        public static readonly Key FunctionItem__Signals_Digital_InputsFirst_Command = "FunctionItem__Signals_Digital_InputsFirst_Command";
        public static readonly Key FunctionItem__Signals_Digital_InputsSecond_Command = "FunctionItem__Signals_Digital_InputsSecond_Command";
        public static readonly Key FunctionItem__DpoSettings = "FunctionItem__DpoSettings";
        public static readonly Key FunctionItem__Signals_Digital_DpoEntry_Command = "FunctionItem__Signals_Digital_DpoEntry_Command";
        public static readonly Key FunctionItem__Signals_Digital_DpoExit_Command = "FunctionItem__Signals_Digital_DpoExit_Command";
        public static readonly Key FunctionItem__OverwriteInputs = "FunctionItem__OverwriteInputs";
        public static readonly Key FunctionItem__MzcSettings = "FunctionItem__MzcSettings";
        public static readonly Key FunctionItem__Signals_OverwriteAnalogueInputs = "FunctionItem__Signals_OverwriteAnalogueInputs";
        public static readonly Key Function__Indicator = "Function__Indicator";
        public static readonly Key FunctionItem__Signals_Digital_SensorSignals_Command = "FunctionItem__Signals_Digital_SensorSignals_Command";
        public static readonly Key FunctionItem__Signals_Digital_Indicator_Command = "FunctionItem__Signals_Digital_Indicator_Command";
        public static readonly Key Function__SystemFunction = "Function__SystemFunction";
        public static readonly Key FunctionItem__SystemFunction_Options = "FunctionItem__SystemFunction_Options";
        public static readonly Key Function__FastDisplay = "Function__FastDisplay";
        public static readonly Key FunctionItem__Signals_Output_Displays = "FunctionItem__Signals_Output_Displays";
        public static readonly Key FunctionItem__Signals_Digital_Counters = "FunctionItem__Signals_Digital_Counters";
        public static readonly Key Function__ModbusTcpOutputBridge = "Function__ModbusTcpOutputBridge";
        public static readonly Key FunctionItem__Signals_Digital_InputValue_Command = "FunctionItem__Signals_Digital_InputValue_Command";
        public static readonly Key Function__ModbusOutputBridge = "Function__ModbusOutputBridge";
        public static readonly Key Function__LightDali = "Function__LightDali";
        public static readonly Key FunctionItem__Signals_Functions = "FunctionItem__Signals_Functions";
        public static readonly Key FunctionItem__Signals__Function_Options = "FunctionItem__Signals__Function_Options";
        public static readonly Key FunctionItem__Signals__Function_ColorTable = "FunctionItem__Signals__Function_ColorTable";
        public static readonly Key FunctionItem__Signals__Function_EnergySaveTimer = "FunctionItem__Signals__Function_EnergySaveTimer";
        public static readonly Key FunctionItem__Signals__Function_RoomPresence = "FunctionItem__Signals__Function_RoomPresence";
        public static readonly Key FunctionItem__Signals__Function_DayNightOptions = "FunctionItem__Signals__Function_DayNightOptions";
        /// <summary>
        /// FunctionItem__Signals_Sequence_DimmerForDaliA and DimmerForDaliB are separate keys
        /// beside FunctionItem__Signals_Sequence_Dimmer declared much earlier.
        /// </summary>
        public static readonly Key FunctionItem__Signals_Sequence_DimmerForDaliA = "FunctionItem__Signals_Sequence_DimmerForDaliA";
        public static readonly Key FunctionItem__Signals_Sequence_DimmerForDaliB = "FunctionItem__Signals_Sequence_DimmerForDaliB";
        public static readonly Key FunctionItem__Signals_Digital_GroupCommand = "FunctionItem__Signals_Digital_GroupCommand";
        public static readonly Key FunctionItem__Signals_LightFunctionList = "FunctionItem__Signals_LightFunctionList";
        public static readonly Key Function__LightGroupCommand = "Function__LightGroupCommand";
        public static readonly Key FunctionItem__Signals__RecoverySignal = "FunctionItem__Signals__RecoverySignal";
        public static readonly Key FunctionItem__Settings = "FunctionItem__Settings";
        public static readonly Key FunctionItem__Rollerblind__Signals_OnUp = "FunctionItem__Rollerblind__Signals_OnUp";
        public static readonly Key FunctionItem__Rollerblind__Signals_OnDown = "FunctionItem__Rollerblind__Signals_OnDown";
        public static readonly Key Function__BusDiagnostic = "Function__BusDiagnostic";
        public static readonly Key Function__AstronomicalClock = "Function__AstronomicalClock";
        public static readonly Key Function__Switch = "Function__Switch";
        public static readonly Key Function__Program = "Function__Program";
        /// <summary>
        /// The last Key field before AllKeys. It adds GroupAdjustment under
        /// FunctionItem__Signals__Dimmer, next to Dimmer__Out, Dimmer__In, Dimmer__OutZone1 and
        /// Dimmer__OutZone2.
        /// </summary>
        public static readonly Key FunctionItem__Signals__Dimmer__GroupAdjustment = "FunctionItem__Signals__Dimmer__GroupAdjustment";

        /// <summary>
        /// The nested key type used by every field above. It adds nothing to BaseKey but a
        /// constructor and a string conversion. Being nested, ElementFamilies.Key is its own type,
        /// distinct from any other class named Key.
        /// </summary>
        public class Key : BaseKey
        {
            /// <summary>
            /// Passes both arguments straight to BaseKey. oldResxKey defaults to null, and the
            /// implicit operator below never supplies it. Since every field here is initialized
            /// from a string literal through that operator, every key in this class is built with a
            /// null old resx key.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }

            /// <summary>
            /// Lets a string literal stand wherever a Key is expected, which is how the field
            /// initializers work. Each conversion calls new, so converting the same string twice
            /// yields two separate Key instances.
            /// </summary>
            public static implicit operator Key(string key)
                => new Key(key);
        }
        
        /// <summary>
        /// Static field initializers run in textual order. When this runs, every Key field above
        /// already holds its instance. A Key field declared below this line would still be null
        /// while AllKey's constructor runs.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// A subclass of AllKeysBase that declares no members of its own; it only fixes the
        /// argument passed to the base constructor.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// Takes no arguments, so each new AllKey(), including the one stored in AllKeys,
            /// passes the same false value to AllKeysBase.
            /// </summary>
            public AllKey() : base(false)
            {
            }
        }
    }
}
