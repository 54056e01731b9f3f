/*
 * Declares the string keys of one catalogue as static readonly Key fields, each written as a
 * string literal that Key's implicit conversion turns into new Key(literal), so no field here
 * passes an oldResxKey. The literals are underscore-separated paths that start with In_, Out_,
 * Status_ or Diagnostic_, apart from the lone Undefined, and many narrower keys repeat a broader
 * key's string and append segments. Static field initializers run in textual order, so by the time
 * AllKeys is built at the end of the class every Key field above it already holds its instance.
 * Key and AllKey are thin subclasses that hand their arguments straight to Keys.BaseKey and
 * AllKeysBase.
 */
using System.Resources;

namespace FENTATIA.Localization.OldKeys
{
    /// <summary>
    /// Holds nothing but static state, so every member is reached as SignalModalities.Name. Where a
    /// field sits in the class does not group it with anything; only the text of its literal places
    /// it under a prefix, and the order of declarations matters only for the order in which the
    /// static initializers run.
    /// </summary>
    public static class SignalModalities
    {
        /// <summary>
        /// The only key whose string has no category prefix and consists of a single segment. Like
        /// every field below, it gets its Key through the implicit string conversion declared at
        /// the end of the class.
        /// </summary>
        public static readonly Key Undefined = "Undefined";
        /// <summary>
        /// Root of the In_Real_Digital family: the next eight literals all begin with this exact
        /// string and add one or more segments. Example: In_Real_Digital_Pir_Movment_Dx is
        /// In_Real_Digital (three segments) plus _Pir, _Movment and _Dx, six segments in all.
        /// </summary>
        public static readonly Key In_Real_Digital = "In_Real_Digital";
        /// <summary>
        /// Not the same key as In_Real_Digital_Button declared much further down; the two literals
        /// differ and so produce two distinct Key instances.
        /// </summary>
        public static readonly Key In_Real_Digital_PushButton = "In_Real_Digital_PushButton";
        /// <summary>
        /// Rain extends this Switch string by one segment, the same way Pir is extended below.
        /// </summary>
        public static readonly Key In_Real_Digital_Switch = "In_Real_Digital_Switch";
        public static readonly Key In_Real_Digital_Switch_Rain = "In_Real_Digital_Switch_Rain";
        /// <summary>
        /// Four keys extend this one: Movment and Presence directly, and Dx and Sx by extending
        /// Movment. In_Real_Digital_Pir_Dupline, declared far below, extends it as well.
        /// </summary>
        public static readonly Key In_Real_Digital_Pir = "In_Real_Digital_Pir";
        public static readonly Key In_Real_Digital_Pir_Movment = "In_Real_Digital_Pir_Movment";
        public static readonly Key In_Real_Digital_Pir_Presence = "In_Real_Digital_Pir_Presence";
        /// <summary>
        /// The literal is copied verbatim from the field name, spelling included; the field name
        /// and the string passed to BaseKey always match here, so renaming one without the other
        /// would change the key text.
        /// </summary>
        public static readonly Key In_Real_Digital_Pir_Movment_Dx = "In_Real_Digital_Pir_Movment_Dx";
        public static readonly Key In_Real_Digital_Pir_Movment_Sx = "In_Real_Digital_Pir_Movment_Sx";
        /// <summary>
        /// Root of the In_Real_Analogue family. The Temp branch adds a second level (Outdoor,
        /// Indoor, Room, System); the remaining suffixes in this block sit directly under
        /// In_Real_Analogue.
        /// </summary>
        public static readonly Key In_Real_Analogue = "In_Real_Analogue";
        /// <summary>
        /// Parent of the four Temp_ keys that follow; each of them is this literal plus one more
        /// segment.
        /// </summary>
        public static readonly Key In_Real_Analogue_Temp = "In_Real_Analogue_Temp";
        public static readonly Key In_Real_Analogue_Temp_Outdoor = "In_Real_Analogue_Temp_Outdoor";
        public static readonly Key In_Real_Analogue_Temp_Indoor = "In_Real_Analogue_Temp_Indoor";
        public static readonly Key In_Real_Analogue_Temp_Room = "In_Real_Analogue_Temp_Room";
        public static readonly Key In_Real_Analogue_Temp_System = "In_Real_Analogue_Temp_System";
        /// <summary>
        /// Letter case in these suffixes is kept exactly as written (KWh here, kW and kVA below,
        /// kWh in the Modbus block further down), and the literals differ on that case.
        /// </summary>
        public static readonly Key In_Real_Analogue_KWh = "In_Real_Analogue_KWh";
        public static readonly Key In_Real_Analogue_kWdmd = "In_Real_Analogue_kWdmd";
        public static readonly Key In_Real_Analogue_kW = "In_Real_Analogue_kW";
        public static readonly Key In_Real_Analogue_kVAr = "In_Real_Analogue_kVAr";
        public static readonly Key In_Real_Analogue_kVA = "In_Real_Analogue_kVA";
        /// <summary>
        /// V and A are one-letter suffixes used as they stand; they are not shared with the Modbus
        /// keys further down, which add L1, L2 or L3 after them.
        /// </summary>
        public static readonly Key In_Real_Analogue_V = "In_Real_Analogue_V";
        public static readonly Key In_Real_Analogue_A = "In_Real_Analogue_A";
        public static readonly Key In_Real_Analogue_PF = "In_Real_Analogue_PF";
        public static readonly Key In_Real_Analogue_Lux = "In_Real_Analogue_Lux";
        public static readonly Key In_Real_Analogue_Wind = "In_Real_Analogue_Wind";
        public static readonly Key In_Real_Analogue_Humidity = "In_Real_Analogue_Humidity";
        /// <summary>
        /// The suffix Volt_010 spans two underscore-separated segments, so this key is not a child
        /// of any shorter key declared here.
        /// </summary>
        public static readonly Key In_Real_Analogue_Volt_010 = "In_Real_Analogue_Volt_010";
        public static readonly Key In_Real_Analogue_Thermistor = "In_Real_Analogue_Thermistor";
        public static readonly Key In_Real_Analogue_Potentiometer = "In_Real_Analogue_Potentiometer";
        /// <summary>
        /// Last key of the first analogue block; later analogue keys such as Co2, Pulse and the
        /// Diagnostic_ ones are scattered through the rest of the class.
        /// </summary>
        public static readonly Key In_Real_Analogue_LoRa = "In_Real_Analogue_LoRa";

        /// <summary>
        /// Although it sits after the analogue block, this literal starts with In_Real_Digital and
        /// belongs to that family. Smoke and Water extend it here, and In_Real_Digital_Alarm_Wind
        /// extends it much further down.
        /// </summary>
        public static readonly Key In_Real_Digital_Alarm = "In_Real_Digital_Alarm";
        /// <summary>
        /// Paired with Status_Fx_Predefined_Digital_Alarm_Smoke and _Water below, which carry the
        /// same last segment under the Status_ prefix.
        /// </summary>
        public static readonly Key In_Real_Digital_Alarm_Smoke = "In_Real_Digital_Alarm_Smoke";
        public static readonly Key In_Real_Digital_Alarm_Water = "In_Real_Digital_Alarm_Water";

        /// <summary>
        /// KeyPad adds a segment to In_Real_Digital, and Bell and Lock each add one more, giving
        /// five-segment strings.
        /// </summary>
        public static readonly Key In_Real_Digital_KeyPad = "In_Real_Digital_KeyPad";
        public static readonly Key In_Real_Digital_KeyPad_Bell = "In_Real_Digital_KeyPad_Bell";
        public static readonly Key In_Real_Digital_KeyPad_Lock = "In_Real_Digital_KeyPad_Lock";

        /// <summary>
        /// The In_Remote_ keys and the Out_Remote_ keys below use the same five suffixes in the
        /// same order: Sms, Email, WebServer, TouchScreen and ModBus.
        /// </summary>
        public static readonly Key In_Remote_Sms = "In_Remote_Sms";
        public static readonly Key In_Remote_Email = "In_Remote_Email";
        public static readonly Key In_Remote_WebServer = "In_Remote_WebServer";
        public static readonly Key In_Remote_TouchScreen = "In_Remote_TouchScreen";
        /// <summary>
        /// ModBus here is spelled with a capital B, unlike the Modbus segment used in the
        /// In_Real_Analogue_Modbus_ and Out_Real_ keys, so the strings do not share that segment.
        /// </summary>
        public static readonly Key In_Remote_ModBus = "In_Remote_ModBus";

        /// <summary>
        /// Root of the Out_Real_Digital family. Led has its own children (White, Blue) and Motor
        /// has Rotation, while Rele and Buzzer are single-level leaves.
        /// </summary>
        public static readonly Key Out_Real_Digital = "Out_Real_Digital";
        public static readonly Key Out_Real_Digital_Led = "Out_Real_Digital_Led";
        public static readonly Key Out_Real_Digital_Led_White = "Out_Real_Digital_Led_White";
        public static readonly Key Out_Real_Digital_Led_Blue = "Out_Real_Digital_Led_Blue";
        public static readonly Key Out_Real_Digital_Rele = "Out_Real_Digital_Rele";
        public static readonly Key Out_Real_Digital_Motor = "Out_Real_Digital_Motor";
        public static readonly Key Out_Real_Digital_Motor_Rotation = "Out_Real_Digital_Motor_Rotation";
        /// <summary>
        /// Out_Real_Dimmer is not under Out_Real_Digital: its third segment is Dimmer. Hidden
        /// extends it here, and 0_10, Dupline_*, Wireless and the DimmerDali variants elsewhere are
        /// further keys that start with Out_Real_Dimmer.
        /// </summary>
        public static readonly Key Out_Real_Dimmer = "Out_Real_Dimmer";
        /// <summary>
        /// Same Hidden suffix that In_Real_Digital_Dimmer_Interface_Hidden adds to its parent
        /// further down.
        /// </summary>
        public static readonly Key Out_Real_Dimmer_Hidden = "Out_Real_Dimmer_Hidden";
        public static readonly Key Out_Real_Digital_Buzzer = "Out_Real_Digital_Buzzer";

        /// <summary>
        /// Mirrors the In_Remote_ block with the Out_ prefix; each of the five literals differs
        /// from its input twin only in that first segment.
        /// </summary>
        public static readonly Key Out_Remote_Sms = "Out_Remote_Sms";
        public static readonly Key Out_Remote_Email = "Out_Remote_Email";
        public static readonly Key Out_Remote_WebServer = "Out_Remote_WebServer";
        public static readonly Key Out_Remote_TouchScreen = "Out_Remote_TouchScreen";
        public static readonly Key Out_Remote_ModBus = "Out_Remote_ModBus";

        /// <summary>
        /// Status_Fx and Status_Fx_Base are the two shortest Status_ keys. The key for the
        /// Status_Fx_Predefined level itself is declared much further down, after the alarm and
        /// override blocks.
        /// </summary>
        public static readonly Key Status_Fx = "Status_Fx";
        public static readonly Key Status_Fx_Base = "Status_Fx_Base";

        /// <summary>
        /// These two split the predefined keys into Digital and Analogue branches; most later
        /// Status_Fx_Predefined_ keys continue one of these two strings, but some (Alarm_,
        /// Scheduler, Playback, Temp_Zone, Simulated_Habitation) skip that segment.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital = "Status_Fx_Predefined_Digital";
        public static readonly Key Status_Fx_Predefined_Analogue = "Status_Fx_Predefined_Analogue";

        /// <summary>
        /// A separate key from Status_Fx_Predefined_Digital_AutomationDisable_Alarm further down,
        /// which extends this literal by one segment, and from
        /// Diagnostic_Fx_Predefined_Digital_AutomationDisable, which shares its suffix under a
        /// different prefix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_AutomationDisable = "Status_Fx_Predefined_Digital_AutomationDisable";
        /// <summary>
        /// Lux has several children: Dimmer here, and Constant, Compatibility_Dimmer and Dali
        /// declared in separate places below.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Lux = "Status_Fx_Predefined_Digital_Lux";
        /// <summary>
        /// Parent of the six keys that follow, each adding one segment: TMax, TShort,
        /// LoadDisconnected, Fault, IMax and IShort.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dimmer = "Status_Fx_Predefined_Digital_Lux_Dimmer";
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dimmer_TMax = "Status_Fx_Predefined_Digital_Lux_Dimmer_TMax";
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dimmer_TShort = "Status_Fx_Predefined_Digital_Lux_Dimmer_TShort";
        /// <summary>
        /// The Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_ block further down reuses Fault,
        /// LoadDisconnected, IShort, IMax and TMax as suffixes; only the leading segment differs.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected = "Status_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected";
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dimmer_Fault = "Status_Fx_Predefined_Digital_Lux_Dimmer_Fault";
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dimmer_IMax = "Status_Fx_Predefined_Digital_Lux_Dimmer_IMax";
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dimmer_IShort = "Status_Fx_Predefined_Digital_Lux_Dimmer_IShort";

        /// <summary>
        /// These two use the Analogue branch and have no Status_Fx_Predefined_Analogue_Lux_Dimmer
        /// parent key in this class; their strings simply share that prefix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Lux_Dimmer_Percentage = "Status_Fx_Predefined_Analogue_Lux_Dimmer_Percentage";
        public static readonly Key Status_Fx_Predefined_Analogue_Lux_Dimmer_CurrentScenario = "Status_Fx_Predefined_Analogue_Lux_Dimmer_CurrentScenario";

        /// <summary>
        /// Parent of the Main and Zone sub-branches and of Smoke, Water and Secondary. Main has
        /// four children (Armed, Disarmed, Alarm, PreAlarm); Zone has two (Alarm, PreAlarm).
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Alarm = "Status_Fx_Predefined_Digital_Alarm";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Main = "Status_Fx_Predefined_Digital_Alarm_Main";
        /// <summary>
        /// Arming for Main and Armed, Disarmed, Arming for Zone are declared further down with the
        /// shorter prefix Status_Fx_Predefined_Alarm_, without the Digital segment, so those
        /// strings do not extend this one.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Main_Armed = "Status_Fx_Predefined_Digital_Alarm_Main_Armed";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Main_Disarmed = "Status_Fx_Predefined_Digital_Alarm_Main_Disarmed";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Main_Alarm = "Status_Fx_Predefined_Digital_Alarm_Main_Alarm";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Main_PreAlarm = "Status_Fx_Predefined_Digital_Alarm_Main_PreAlarm";
        /// <summary>
        /// Zone's own children here are only Alarm and PreAlarm; the other zone states live under
        /// Status_Fx_Predefined_Alarm_Zone_.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Zone = "Status_Fx_Predefined_Digital_Alarm_Zone";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Zone_Alarm = "Status_Fx_Predefined_Digital_Alarm_Zone_Alarm";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Zone_PreAlarm = "Status_Fx_Predefined_Digital_Alarm_Zone_PreAlarm";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Smoke = "Status_Fx_Predefined_Digital_Alarm_Smoke";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Water = "Status_Fx_Predefined_Digital_Alarm_Water";
        public static readonly Key Status_Fx_Predefined_Digital_Alarm_Secondary = "Status_Fx_Predefined_Digital_Alarm_Secondary";

        /// <summary>
        /// On and Off are the first two Override suffixes; NoSafeState, SafeState, Open, Close and
        /// Reset are added under the same prefix much further down, with no key for the Override
        /// level itself.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Override_On = "Status_Fx_Predefined_Digital_Override_On";
        public static readonly Key Status_Fx_Predefined_Digital_Override_Off = "Status_Fx_Predefined_Digital_Override_Off";

        /// <summary>
        /// A single leaf key under the Digital branch; nothing else in this class extends it.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_AnalogueComparator = "Status_Fx_Predefined_Digital_AnalogueComparator";

        /// <summary>
        /// Extended later by CarHeating_Feedback under both the Status_ and the Diagnostic_
        /// prefixes.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_CarHeating = "Status_Fx_Predefined_Digital_CarHeating";
        public static readonly Key Status_Fx_Predefined_Analogue_Humidity = "Status_Fx_Predefined_Analogue_Humidity";
        /// <summary>
        /// Light_Level adds two segments to the Analogue branch in one key; no Light parent key is
        /// declared.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Light_Level = "Status_Fx_Predefined_Analogue_Light_Level";

        public static readonly Key Status_Fx_Predefined_Digital_Multigate = "Status_Fx_Predefined_Digital_Multigate";

        /// <summary>
        /// Extended further down by Rollerblind_NoTilt, and distinct from
        /// Status_Fx_Predefined_Digital_Compatibility_Rollerblind, where Compatibility sits before
        /// Rollerblind.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Rollerblind = "Status_Fx_Predefined_Digital_Rollerblind";
        public static readonly Key Status_Fx_Predefined_Digital_Sequence = "Status_Fx_Predefined_Digital_Sequence";
        /// <summary>
        /// Skips both the Digital and Analogue segments and goes straight from Predefined to
        /// Simulated_Habitation.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Simulated_Habitation = "Status_Fx_Predefined_Simulated_Habitation";
        /// <summary>
        /// Temp_Sys_Heating and Temp_Sys_Cooling below share this Temp_ prefix, but neither extends
        /// Temp_Regulation; all three sit directly under Digital.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Temp_Regulation = "Status_Fx_Predefined_Digital_Temp_Regulation";
        public static readonly Key Status_Fx_Predefined_Digital_Temp_Sys_Heating = "Status_Fx_Predefined_Digital_Temp_Sys_Heating";
        public static readonly Key Status_Fx_Predefined_Digital_Temp_Sys_Cooling = "Status_Fx_Predefined_Digital_Temp_Sys_Cooling";
        /// <summary>
        /// Parent of the Timer_Delay, Timer_Recycling and Timer_Interval keys declared much further
        /// down.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Timer = "Status_Fx_Predefined_Digital_Timer";

        /// <summary>
        /// Analogue counterpart of the Digital window keys and of
        /// Status_Fx_Predefined_Digital_Compatibility_WindowControl further down; these are
        /// separate strings.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_WindowControl = "Status_Fx_Predefined_Analogue_WindowControl";
        public static readonly Key Status_Fx_Predefined_Analogue_WindSpeed = "Status_Fx_Predefined_Analogue_WindSpeed";

        /// <summary>
        /// First In_Real_Analogue_Diagnostic_ block; the diagnostic keys for the In_Real families
        /// continue in several later blocks, mostly one key per declaration.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_Spike = "In_Real_Analogue_Diagnostic_Spike";
        public static readonly Key In_Real_Analogue_Diagnostic_Tmax = "In_Real_Analogue_Diagnostic_Tmax";
        public static readonly Key In_Real_Analogue_Diagnostic_IpMax = "In_Real_Analogue_Diagnostic_IpMax";
        /// <summary>
        /// The suffix is written with a lowercase first letter and is kept exactly as typed.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_lShort = "In_Real_Analogue_Diagnostic_lShort";
        public static readonly Key In_Real_Analogue_Diagnostic_QualityIndex = "In_Real_Analogue_Diagnostic_QualityIndex";

        /// <summary>
        /// Starts the In_Real_Digital_Diagnostic_ suffixes; the shorter In_Real_Digital_Diagnostic
        /// key itself is declared much further down.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_lmax = "In_Real_Digital_Diagnostic_lmax";
        public static readonly Key In_Real_Digital_Diagnostic_LoadNotPresent = "In_Real_Digital_Diagnostic_LoadNotPresent";

        /// <summary>
        /// Out_Real_Digital leaf; the Status_ counterpart Status_Fx_Predefined_Digital_Siren is
        /// declared with the override keys.
        /// </summary>
        public static readonly Key Out_Real_Digital_Siren = "Out_Real_Digital_Siren";

        /// <summary>
        /// This group uses Status_Fx_Predefined_Alarm_ without the Digital segment, so its strings
        /// never begin with Status_Fx_Predefined_Digital_Alarm_, even where the last segment
        /// matches.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Alarm_Main_Arming = "Status_Fx_Predefined_Alarm_Main_Arming";

        /// <summary>
        /// Disarmed, Armed and Arming give Zone the same three states that Main has across the two
        /// prefixes, while Zone_Alarm and Zone_PreAlarm stay under the Digital prefix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Alarm_Zone_Disarmed = "Status_Fx_Predefined_Alarm_Zone_Disarmed";
        public static readonly Key Status_Fx_Predefined_Alarm_Zone_Armed = "Status_Fx_Predefined_Alarm_Zone_Armed";
        public static readonly Key Status_Fx_Predefined_Alarm_Zone_Arming = "Status_Fx_Predefined_Alarm_Zone_Arming";

        /// <summary>
        /// Nine motion and position leaves directly under the Digital branch, not under Rollerblind
        /// or Window, even though a Digital_Window key is declared among them.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Rolling_UP = "Status_Fx_Predefined_Digital_Rolling_UP";
        public static readonly Key Status_Fx_Predefined_Digital_Rolling_DOWN = "Status_Fx_Predefined_Digital_Rolling_DOWN";
        public static readonly Key Status_Fx_Predefined_Digital_Full_UP = "Status_Fx_Predefined_Digital_Full_UP";
        public static readonly Key Status_Fx_Predefined_Digital_Full_DOWN = "Status_Fx_Predefined_Digital_Full_DOWN";
        /// <summary>
        /// Close, Open, Closing and Opening are siblings of this key, not its children; each adds
        /// one segment to Status_Fx_Predefined_Digital.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Window = "Status_Fx_Predefined_Digital_Window";
        public static readonly Key Status_Fx_Predefined_Digital_Close = "Status_Fx_Predefined_Digital_Close";
        public static readonly Key Status_Fx_Predefined_Digital_Open = "Status_Fx_Predefined_Digital_Open";
        public static readonly Key Status_Fx_Predefined_Digital_Closing = "Status_Fx_Predefined_Digital_Closing";
        public static readonly Key Status_Fx_Predefined_Digital_Opening = "Status_Fx_Predefined_Digital_Opening";

        /// <summary>
        /// Six voltage keys: three with N as the last segment and three with a second L-number, the
        /// pairs running L1_L2, L2_L3, L3_L1.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_V_L1_N = "In_Real_Analogue_Modbus_V_L1_N";
        public static readonly Key In_Real_Analogue_Modbus_V_L2_N = "In_Real_Analogue_Modbus_V_L2_N";
        public static readonly Key In_Real_Analogue_Modbus_V_L3_N = "In_Real_Analogue_Modbus_V_L3_N";
        public static readonly Key In_Real_Analogue_Modbus_V_L1_L2 = "In_Real_Analogue_Modbus_V_L1_L2";
        public static readonly Key In_Real_Analogue_Modbus_V_L2_L3 = "In_Real_Analogue_Modbus_V_L2_L3";
        public static readonly Key In_Real_Analogue_Modbus_V_L3_L1 = "In_Real_Analogue_Modbus_V_L3_L1";

        /// <summary>
        /// Three current keys, one per L-number, with no N or paired form.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_A_L1 = "In_Real_Analogue_Modbus_A_L1";
        public static readonly Key In_Real_Analogue_Modbus_A_L2 = "In_Real_Analogue_Modbus_A_L2";
        public static readonly Key In_Real_Analogue_Modbus_A_L3 = "In_Real_Analogue_Modbus_A_L3";

        /// <summary>
        /// Declared L1, L3, L2; because each literal is written out, the order only affects when
        /// each field is initialized, not which string it holds.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_W_L1 = "In_Real_Analogue_Modbus_W_L1";
        public static readonly Key In_Real_Analogue_Modbus_W_L3 = "In_Real_Analogue_Modbus_W_L3";
        public static readonly Key In_Real_Analogue_Modbus_W_L2 = "In_Real_Analogue_Modbus_W_L2";

        /// <summary>
        /// TOT stands beside the three per-L keys as a fourth leaf; none of the four extends
        /// another.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_kWh_TOT = "In_Real_Analogue_Modbus_kWh_TOT";
        public static readonly Key In_Real_Analogue_Modbus_kWh_L1 = "In_Real_Analogue_Modbus_kWh_L1";
        public static readonly Key In_Real_Analogue_Modbus_kWh_L2 = "In_Real_Analogue_Modbus_kWh_L2";
        public static readonly Key In_Real_Analogue_Modbus_kWh_L3 = "In_Real_Analogue_Modbus_kWh_L3";

        /// <summary>
        /// Counter_ adds two segments to In_Real_Analogue_Modbus for each of Gas, ColdWater and
        /// HotWater; there is no Counter parent key.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_Counter_Gas = "In_Real_Analogue_Modbus_Counter_Gas";
        public static readonly Key In_Real_Analogue_Modbus_Counter_ColdWater = "In_Real_Analogue_Modbus_Counter_ColdWater";
        public static readonly Key In_Real_Analogue_Modbus_Counter_HotWater = "In_Real_Analogue_Modbus_Counter_HotWater";

        /// <summary>
        /// Zone_Signal_Not_Present and Zone_Temporary_Disable continue the
        /// Status_Fx_Predefined_Alarm_Zone_ strings, while Temporary_Disarmed sits directly under
        /// Alarm_.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Alarm_Zone_Signal_Not_Present = "Status_Fx_Predefined_Alarm_Zone_Signal_Not_Present";
        public static readonly Key Status_Fx_Predefined_Alarm_Zone_Temporary_Disable = "Status_Fx_Predefined_Alarm_Zone_Temporary_Disable";
        public static readonly Key Status_Fx_Predefined_Alarm_Temporary_Disarmed = "Status_Fx_Predefined_Alarm_Temporary_Disarmed";

        /// <summary>
        /// Armed and Disarmed here sit directly under Alarm_, one segment shorter than the Main_
        /// and Zone_ forms.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Alarm_Armed = "Status_Fx_Predefined_Alarm_Armed";
        public static readonly Key Status_Fx_Predefined_Alarm_Disarmed = "Status_Fx_Predefined_Alarm_Disarmed";

        /// <summary>
        /// The Predefined level key itself; many keys above already begin with this string even
        /// though it is declared after them.
        /// </summary>
        public static readonly Key Status_Fx_Predefined = "Status_Fx_Predefined";
        public static readonly Key Status_Fx_Predefined_Digital_Siren = "Status_Fx_Predefined_Digital_Siren";
        /// <summary>
        /// Adds five more Override suffixes to the On and Off pair declared earlier under the same
        /// prefix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Override_NoSafeState = "Status_Fx_Predefined_Digital_Override_NoSafeState";
        public static readonly Key Status_Fx_Predefined_Digital_Override_SafeState = "Status_Fx_Predefined_Digital_Override_SafeState";
        public static readonly Key Status_Fx_Predefined_Digital_Override_Open = "Status_Fx_Predefined_Digital_Override_Open";
        public static readonly Key Status_Fx_Predefined_Digital_Override_Close = "Status_Fx_Predefined_Digital_Override_Close";
        public static readonly Key Status_Fx_Predefined_Digital_Override_Reset = "Status_Fx_Predefined_Digital_Override_Reset";

        /// <summary>
        /// Paired with Status_Fx_Predefined_Digital_IntruderAlarmMain, declared further down with
        /// the playback keys.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_IntruderAlarmZone = "Status_Fx_Predefined_Digital_IntruderAlarmZone";

        /// <summary>
        /// Start of the Diagnostic_Fx_Predefined_ keys. Apart from Generic, Generic_Fault and
        /// Load_Disconnected, they continue with Digital or Analogue, just like the Status_ keys.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_AlarmAutomationDisable = "Diagnostic_Fx_Predefined_Digital_AlarmAutomationDisable";
        public static readonly Key Diagnostic_Fx_Predefined_Generic = "Diagnostic_Fx_Predefined_Generic";
        /// <summary>
        /// Differs from Diagnostic_Fx_Predefined_Digital_LoadDisconnected below both by the missing
        /// Digital segment and by the underscore inside Load_Disconnected; the two are separate
        /// keys.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Load_Disconnected = "Diagnostic_Fx_Predefined_Load_Disconnected";
        public static readonly Key Diagnostic_Fx_Predefined_Generic_Fault = "Diagnostic_Fx_Predefined_Generic_Fault";
        /// <summary>
        /// Not the same string as Diagnostic_Fx_Predefined_Digital_SignalNotPresent further down,
        /// which drops the inner underscores, so the two fields hold different keys.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Signal_Not_Present = "Diagnostic_Fx_Predefined_Digital_Signal_Not_Present";

        /// <summary>
        /// Diagnostic twins of the Status_Fx_Predefined_Digital_Lux_Dimmer_ keys: same suffixes
        /// under a different first segment, with no TShort entry here.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_Fault = "Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_Fault";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected = "Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IShort = "Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IShort";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IMax = "Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IMax";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_TMax = "Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_TMax";

        /// <summary>
        /// OnUp and OnDown are leaves of the Digital branch; they are not linked to the Rolling_ or
        /// Full_ keys beyond sharing that prefix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_OnUp = "Status_Fx_Predefined_Digital_OnUp";
        public static readonly Key Status_Fx_Predefined_Digital_OnDown = "Status_Fx_Predefined_Digital_OnDown";

        /// <summary>
        /// Shares its suffix with Status_Fx_Predefined_Digital_AutomationDisable; only the first
        /// segment differs.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_AutomationDisable = "Diagnostic_Fx_Predefined_Digital_AutomationDisable";

        /// <summary>
        /// AlarmArmed and AlarmDisarmed are single segments, unlike the Status_ keys that spell
        /// Alarm, Main and Armed as separate segments.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_AlarmArmed = "Diagnostic_Fx_Predefined_Digital_AlarmArmed";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_AlarmDisarmed = "Diagnostic_Fx_Predefined_Digital_AlarmDisarmed";

        /// <summary>
        /// SignalNotPresent and LoadDisconnected here have no inner underscores, which makes them
        /// different strings from the earlier Signal_Not_Present and Load_Disconnected keys.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_SignalNotPresent = "Diagnostic_Fx_Predefined_Digital_SignalNotPresent";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_LoadDisconnected = "Diagnostic_Fx_Predefined_Digital_LoadDisconnected";

        /// <summary>
        /// OverrideHighActive and OverrideLowActive are extended later by _Alarm, _Playback,
        /// _Alarm_Intruder and _Sequence; the Heat and Cool variants are separate strings, not
        /// extensions.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideHighActive = "Diagnostic_Fx_Predefined_Digital_OverrideHighActive";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideLowActive = "Diagnostic_Fx_Predefined_Digital_OverrideLowActive";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_AlarmReset = "Diagnostic_Fx_Predefined_Digital_AlarmReset";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideAlarmOn = "Diagnostic_Fx_Predefined_Digital_OverrideAlarmOn";
        /// <summary>
        /// BatteryLow and SensorDirty reappear as suffixes of In_Real_Digital_Diagnostic_ further
        /// down, together with BatteryNotPresent and HwError from the later Diagnostic_ block.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_BatteryLow = "Diagnostic_Fx_Predefined_Digital_BatteryLow";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_SensorDirty = "Diagnostic_Fx_Predefined_Digital_SensorDirty";


        /// <summary>
        /// Scheduler skips the Digital and Analogue segment; Tilting, Level and Command each add
        /// one segment to it.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Scheduler = "Status_Fx_Predefined_Scheduler";
        public static readonly Key Status_Fx_Predefined_Scheduler_Tilting = "Status_Fx_Predefined_Scheduler_Tilting";
        public static readonly Key Status_Fx_Predefined_Scheduler_Level = "Status_Fx_Predefined_Scheduler_Level";
        public static readonly Key Status_Fx_Predefined_Scheduler_Command = "Status_Fx_Predefined_Scheduler_Command";

        /// <summary>
        /// The Digital level key for diagnostics, declared after many keys that already extend its
        /// string.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital = "Diagnostic_Fx_Predefined_Digital";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_BatteryNotPresent = "Diagnostic_Fx_Predefined_Digital_BatteryNotPresent";
        /// <summary>
        /// Dirty here and SensorDirty above are two separate suffixes under the same prefix.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Dirty = "Diagnostic_Fx_Predefined_Digital_Dirty";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_HwError = "Diagnostic_Fx_Predefined_Digital_HwError";


        /// <summary>
        /// Voltage diagnostics; the last one spreads Vin_Sensor_Power_Supply over four segments
        /// with no intermediate parent keys.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_VBattery = "In_Real_Analogue_Diagnostic_VBattery";
        public static readonly Key In_Real_Analogue_Diagnostic_VSensor = "In_Real_Analogue_Diagnostic_VSensor";
        public static readonly Key In_Real_Analogue_Diagnostic_Vin_Sensor_Power_Supply = "In_Real_Analogue_Diagnostic_Vin_Sensor_Power_Supply";

        /// <summary>
        /// Together with Status_Fx_Predefined_Digital_IntruderAlarmZone above, this forms an
        /// intruder pair whose Main and Zone parts are joined to the word IntruderAlarm instead of
        /// being separate segments.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_IntruderAlarmMain = "Status_Fx_Predefined_Digital_IntruderAlarmMain";
        /// <summary>
        /// Extended only indirectly: the Diagnostic_ OverrideHighActive_Playback and
        /// OverrideLowActive_Playback keys end with the same word but do not begin with this
        /// string.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Playback = "Status_Fx_Predefined_Playback";
        /// <summary>
        /// Pos_Rollerblind_CurrentPositions and Pos_Window_CurrentPositions share the Pos_ prefix
        /// and the CurrentPositions suffix and differ only in the middle segment.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions = "Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions";
        public static readonly Key Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions = "Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions";

        /// <summary>
        /// Shares the 0_10 ending with Out_Real_Analogue_0_10 below; the two differ in the third
        /// segment, Dimmer versus Analogue.
        /// </summary>
        public static readonly Key Out_Real_Dimmer_0_10 = "Out_Real_Dimmer_0_10";

        /// <summary>
        /// A three-segment key whose third segment is neither Digital nor Analogue.
        /// </summary>
        public static readonly Key In_Real_Feedback = "In_Real_Feedback";

        /// <summary>
        /// Temp_Zone sits directly under Predefined, unlike the Digital_Temp_ keys declared
        /// earlier.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Temp_Zone = "Status_Fx_Predefined_Temp_Zone";

        /// <summary>
        /// Temdis is used as it stands; In_Real_Digital_Temdis_Interface further down carries the
        /// same segment on the input side.
        /// </summary>
        public static readonly Key Out_Real_Temdis = "Out_Real_Temdis";

        /// <summary>
        /// First of several Out_Real_Analogue_ keys; the parent Out_Real_Analogue itself is
        /// declared a few entries below.
        /// </summary>
        public static readonly Key Out_Real_Analogue_0_10 = "Out_Real_Analogue_0_10";

        public static readonly Key Out_Real_Analogue_Volt = "Out_Real_Analogue_Volt";

        public static readonly Key Out_Real_Analogue_Percentage = "Out_Real_Analogue_Percentage";

        /// <summary>
        /// Pulse sits directly under In_Real_Analogue, beside the earlier analogue suffixes.
        /// </summary>
        public static readonly Key In_Real_Analogue_Pulse = "In_Real_Analogue_Pulse";

        /// <summary>
        /// Extends In_Real_Digital_Alarm, joining Smoke and Water declared near the top of the
        /// class.
        /// </summary>
        public static readonly Key In_Real_Digital_Alarm_Wind = "In_Real_Digital_Alarm_Wind";

        /// <summary>
        /// Declared after three keys that already extend it (0_10, Volt, Percentage); because every
        /// literal is written in full, that order changes nothing about their strings.
        /// </summary>
        public static readonly Key Out_Real_Analogue = "Out_Real_Analogue";

        /// <summary>
        /// Extends Status_Fx_Predefined_Digital_Rollerblind by one segment.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Rollerblind_NoTilt = "Status_Fx_Predefined_Digital_Rollerblind_NoTilt";

        /// <summary>
        /// Analogue level key for diagnostics; many Diagnostic_Fx_Predefined_Analogue_ keys follow
        /// it further down.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue = "Diagnostic_Fx_Predefined_Analogue";
        public static readonly Key Status_Fx_Predefined_Analogue_Counter = "Status_Fx_Predefined_Analogue_Counter";

        /// <summary>
        /// EnergyMeter sits beside the Modbus V_, A_, W_ and kWh_ keys but is not their parent:
        /// those strings do not contain EnergyMeter.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_EnergyMeter = "In_Real_Analogue_Modbus_EnergyMeter";

        public static readonly Key Status_Fx_Predefined_Digital_Database = "Status_Fx_Predefined_Digital_Database";

        /// <summary>
        /// Delay, Recycling and Interval each add one segment to
        /// Status_Fx_Predefined_Digital_Timer.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Timer_Delay = "Status_Fx_Predefined_Digital_Timer_Delay";
        public static readonly Key Status_Fx_Predefined_Digital_Timer_Recycling = "Status_Fx_Predefined_Digital_Timer_Recycling";
        public static readonly Key Status_Fx_Predefined_Digital_Timer_Interval = "Status_Fx_Predefined_Digital_Timer_Interval";

        /// <summary>
        /// Extends Status_Fx_Predefined_Digital_AutomationDisable by one segment.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_AutomationDisable_Alarm = "Status_Fx_Predefined_Digital_AutomationDisable_Alarm";

        /// <summary>
        /// _Alarm and _Playback extend the earlier OverrideHighActive and OverrideLowActive keys by
        /// one segment each.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm = "Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm = "Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Playback = "Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Playback";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Playback = "Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Playback";

        /// <summary>
        /// Another Out_Real_Digital leaf, beside Rele and Motor.
        /// </summary>
        public static readonly Key Out_Real_Digital_Triac = "Out_Real_Digital_Triac";

        /// <summary>
        /// Extends OverrideLowActive_Alarm by a further segment; the High counterpart on the next
        /// line extends OverrideHighActive_Alarm the same way.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm_Intruder = "Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm_Intruder";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm_Intruder = "Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm_Intruder";

        /// <summary>
        /// Sms and Mail below are Status_ keys in the Digital branch, separate from the In_Remote_
        /// and Out_Remote_ Sms and Email keys.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Sms = "Status_Fx_Predefined_Digital_Sms";

        /// <summary>
        /// CurrentStep sits under Digital even though the value it names reads as a step number;
        /// the key string decides nothing about the value type.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_CurrentStep = "Diagnostic_Fx_Predefined_Digital_CurrentStep";

        public static readonly Key Status_Fx_Predefined_Digital_Mail = "Status_Fx_Predefined_Digital_Mail";

        /// <summary>
        /// _Sequence extensions of OverrideHighActive and OverrideLowActive, matching the earlier
        /// _Alarm and _Playback pairs.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Sequence = "Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Sequence";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Sequence = "Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Sequence";

        /// <summary>
        /// Another child of the Lux key under the Digital branch, next to Lux_Dimmer.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Constant = "Status_Fx_Predefined_Digital_Lux_Constant";

        /// <summary>
        /// Dimmer_Sequence does not extend Status_Fx_Predefined_Digital_Sequence; Dimmer comes
        /// before Sequence in this literal.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Dimmer_Sequence = "Status_Fx_Predefined_Digital_Dimmer_Sequence";

        /// <summary>
        /// HeatActive and CoolActive forms of the override keys; each is a single segment, so none
        /// of them extends OverrideHighActive or OverrideLowActive.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideHighHeatActive = "Diagnostic_Fx_Predefined_Digital_OverrideHighHeatActive";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideLowHeatActive = "Diagnostic_Fx_Predefined_Digital_OverrideLowHeatActive";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideHighCoolActive = "Diagnostic_Fx_Predefined_Digital_OverrideHighCoolActive";
        public static readonly Key Diagnostic_Fx_Predefined_Digital_OverrideLowCoolActive = "Diagnostic_Fx_Predefined_Digital_OverrideLowCoolActive";

        /// <summary>
        /// Current_Lux_Set exists under both Status_ and Diagnostic_, while Current_Lux_Read exists
        /// only under Diagnostic_.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Current_Lux_Set = "Status_Fx_Predefined_Analogue_Current_Lux_Set";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Current_Lux_Read = "Diagnostic_Fx_Predefined_Analogue_Current_Lux_Read";
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Current_Lux_Set = "Diagnostic_Fx_Predefined_Analogue_Current_Lux_Set";

        /// <summary>
        /// Extends Status_Fx_Predefined_Digital_CarHeating; the next key carries the same suffix
        /// under Diagnostic_.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_CarHeating_Feedback = "Status_Fx_Predefined_Digital_CarHeating_Feedback";

        public static readonly Key Diagnostic_Fx_Predefined_Digital_CarHeating_Feedback = "Diagnostic_Fx_Predefined_Digital_CarHeating_Feedback";

        /// <summary>
        /// Co2 sits directly under In_Real_Analogue.
        /// </summary>
        public static readonly Key In_Real_Analogue_Co2 = "In_Real_Analogue_Co2";

        /// <summary>
        /// The gps key below extends this one by a lowercase segment; In_Real_Digital_Gps uses a
        /// capitalised Gps, so the two literals differ in case.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_WeatherStation = "In_Real_Analogue_Modbus_WeatherStation";

        public static readonly Key In_Real_Analogue_Modbus_WeatherStation_gps = "In_Real_Analogue_Modbus_WeatherStation_gps";

        public static readonly Key In_Real_Digital_Gps = "In_Real_Digital_Gps";

        /// <summary>
        /// Iglass follows Dimmer under Out_Real_Digital, so this key does not begin with
        /// Out_Real_Dimmer.
        /// </summary>
        public static readonly Key Out_Real_Digital_Dimmer_Iglass = "Out_Real_Digital_Dimmer_Iglass";

        /// <summary>
        /// Separate from In_Real_Digital_PushButton near the top; Button here is its own segment.
        /// </summary>
        public static readonly Key In_Real_Digital_Button = "In_Real_Digital_Button";

        /// <summary>
        /// Hidden extends this key the same way Out_Real_Dimmer_Hidden extends Out_Real_Dimmer.
        /// </summary>
        public static readonly Key In_Real_Digital_Dimmer_Interface = "In_Real_Digital_Dimmer_Interface";
        public static readonly Key In_Real_Digital_Dimmer_Interface_Hidden = "In_Real_Digital_Dimmer_Interface_Hidden";

        public static readonly Key In_Real_Digital_Temdis_Interface = "In_Real_Digital_Temdis_Interface";

        /// <summary>
        /// DimmerDali is one segment; Type8, Group and Master are later appended straight to it
        /// without an underscore, as in Out_Real_DimmerDaliType8.
        /// </summary>
        public static readonly Key Out_Real_DimmerDali = "Out_Real_DimmerDali";

        /// <summary>
        /// Start of the analogue math keys; Diff_ab_Input, Avg_OffsetConverted, Min_Input,
        /// Max_Input, Delta_value and Rollover_event all sit directly under Analogue, not under
        /// MathAnalogue.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_MathAnalogue = "Status_Fx_Predefined_Analogue_MathAnalogue";

        public static readonly Key Status_Fx_Predefined_Analogue_Diff_ab_Input = "Status_Fx_Predefined_Analogue_Diff_ab_Input";

        public static readonly Key Status_Fx_Predefined_Analogue_Avg_OffsetConverted = "Status_Fx_Predefined_Analogue_Avg_OffsetConverted";

        public static readonly Key Status_Fx_Predefined_Analogue_Min_Input = "Status_Fx_Predefined_Analogue_Min_Input";

        public static readonly Key Status_Fx_Predefined_Analogue_Max_Input = "Status_Fx_Predefined_Analogue_Max_Input";

        /// <summary>
        /// Delta_value and Rollover_event keep a lowercase second word;
        /// Status_Fx_Predefined_Digital_Rollover_Event further down uses a capital E, so those two
        /// literals differ in case as well as branch.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Delta_value = "Status_Fx_Predefined_Analogue_Delta_value";

        public static readonly Key Status_Fx_Predefined_Analogue_Rollover_event = "Status_Fx_Predefined_Analogue_Rollover_event";

        /// <summary>
        /// Feedback_Status is separate from In_Real_Feedback and from the CarHeating_Feedback keys;
        /// each is a distinct string.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Feedback_Status = "Status_Fx_Predefined_Digital_Feedback_Status";

        /// <summary>
        /// Pid_value and Pid_input_value extend this key by one and two segments, both with
        /// lowercase words after Pid.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Pid = "Status_Fx_Predefined_Analogue_Pid";

        public static readonly Key Status_Fx_Predefined_Analogue_Pid_value = "Status_Fx_Predefined_Analogue_Pid_value";

        public static readonly Key Status_Fx_Predefined_Analogue_Pid_input_value = "Status_Fx_Predefined_Analogue_Pid_input_value";

        /// <summary>
        /// Chiller is a single leaf in the Digital branch.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Chiller = "Status_Fx_Predefined_Digital_Chiller";

        /// <summary>
        /// Climatix joins EnergyMeter and WeatherStation as named Modbus sources under
        /// In_Real_Analogue_Modbus.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus_Climatix = "In_Real_Analogue_Modbus_Climatix";

        /// <summary>
        /// OutCoolingValue and OutHeatingValue are single segments under the Analogue diagnostic
        /// branch.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_OutCoolingValue = "Diagnostic_Fx_Predefined_Analogue_OutCoolingValue";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_OutHeatingValue = "Diagnostic_Fx_Predefined_Analogue_OutHeatingValue";

        /// <summary>
        /// Analogue Output key; the Twin keys below do not extend it, since Twin comes before
        /// Output in their literals.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Output = "Status_Fx_Predefined_Analogue_Output";

        /// <summary>
        /// Reset_Output_Value spans three segments with no shorter parent keys declared.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Reset_Output_Value = "Diagnostic_Fx_Predefined_Analogue_Reset_Output_Value";

        /// <summary>
        /// LinearizedMinOutValue and LinearizedMaxOutValue differ only in Min versus Max.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue = "Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue = "Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue";

        /// <summary>
        /// TwinOutput exists in both Analogue and Digital branches; the two Group keys below carry
        /// their own Digital or Analogue word inside the suffix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_TwinOutput = "Status_Fx_Predefined_Analogue_TwinOutput";

        public static readonly Key Status_Fx_Predefined_Digital_TwinOutput = "Status_Fx_Predefined_Digital_TwinOutput";

        public static readonly Key Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup = "Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup";

        public static readonly Key Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup = "Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup";

        /// <summary>
        /// ErrorState is a single leaf in the Analogue diagnostic branch.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_ErrorState = "Diagnostic_Fx_Predefined_Analogue_ErrorState";

        /// <summary>
        /// A separate key from WarningLimitReached, declared further down; that literal is one word
        /// longer, not an extra segment.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_WarningLimit = "Diagnostic_Fx_Predefined_Digital_WarningLimit";

        /// <summary>
        /// WorkHourCounter is a Diagnostic_ key, HourCounter below is a Status_ key, and
        /// WorkHourSet much further down is a Digital diagnostic; the three strings share no
        /// parent.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_WorkHourCounter = "Diagnostic_Fx_Predefined_Analogue_WorkHourCounter";

        public static readonly Key Status_Fx_Predefined_Analogue_HourCounter = "Status_Fx_Predefined_Analogue_HourCounter";

        /// <summary>
        /// AlarmStatus sits with AlarmArmed, AlarmDisarmed and AlarmReset as one-segment Alarm
        /// suffixes in the Digital diagnostic branch.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_AlarmStatus = "Diagnostic_Fx_Predefined_Digital_AlarmStatus";

        /// <summary>
        /// RemoteModbusVariable is a single segment, so this key shares no prefix with the
        /// In_Real_Analogue_Modbus keys.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_RemoteModbusVariable = "Status_Fx_Predefined_Analogue_RemoteModbusVariable";

        /// <summary>
        /// Declared after In_Real_Digital_Diagnostic_lmax and _LoadNotPresent, which already extend
        /// this string, and before the long run of further In_Real_Digital_Diagnostic_ suffixes
        /// below.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic = "In_Real_Digital_Diagnostic";

        /// <summary>
        /// Extends In_Real_Digital_Pir, beside the Movment and Presence children declared near the
        /// top.
        /// </summary>
        public static readonly Key In_Real_Digital_Pir_Dupline = "In_Real_Digital_Pir_Dupline";

        /// <summary>
        /// Temp_Sync spans two segments under Out_Real_Analogue.
        /// </summary>
        public static readonly Key Out_Real_Analogue_Temp_Sync = "Out_Real_Analogue_Temp_Sync";

        /// <summary>
        /// TempDat is one segment, so this key does not extend In_Real_Analogue_Temp.
        /// </summary>
        public static readonly Key In_Real_Analogue_TempDat = "In_Real_Analogue_TempDat";

        /// <summary>
        /// Output counterpart to the In_Real_Digital_Alarm key near the top; only the first segment
        /// differs.
        /// </summary>
        public static readonly Key Out_Real_Digital_Alarm = "Out_Real_Digital_Alarm";

        /// <summary>
        /// Status_Fx_Predefined_Digital_Thermostat further down shares this last segment under the
        /// Status_ prefix.
        /// </summary>
        public static readonly Key In_Real_Digital_Thermostat = "In_Real_Digital_Thermostat";

        /// <summary>
        /// NightSetBack, Heat and Cool are Out_Real_Digital leaves.
        /// </summary>
        public static readonly Key Out_Real_Digital_NightSetBack = "Out_Real_Digital_NightSetBack";

        public static readonly Key Out_Real_Digital_Heat = "Out_Real_Digital_Heat";

        public static readonly Key Out_Real_Digital_Cool = "Out_Real_Digital_Cool";

        /// <summary>
        /// Tilt and Movement are Analogue leaves, separate from
        /// Status_Fx_Predefined_Scheduler_Tilting.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Tilt = "Status_Fx_Predefined_Analogue_Tilt";

        public static readonly Key Status_Fx_Predefined_Analogue_Movement = "Status_Fx_Predefined_Analogue_Movement";

        /// <summary>
        /// Compatibility sits after Lux here, while the Rollerblind and WindowControl compatibility
        /// keys below place it directly after Digital.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer = "Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer";

        /// <summary>
        /// Dupline dimmer keys: Dim, DimC1, DimC2, Off here and DimC3 a little later all extend
        /// Out_Real_Dimmer_Dupline; In_Real_Dimmer_Dupline_St among them uses the In_ prefix.
        /// </summary>
        public static readonly Key Out_Real_Dimmer_Dupline_Dim = "Out_Real_Dimmer_Dupline_Dim";

        public static readonly Key Out_Real_Dimmer_Dupline_DimC1 = "Out_Real_Dimmer_Dupline_DimC1";

        public static readonly Key Out_Real_Dimmer_Dupline_DimC2 = "Out_Real_Dimmer_Dupline_DimC2";

        /// <summary>
        /// The only In_Real_Dimmer key in this class; its third segment is Dimmer rather than
        /// Digital or Analogue.
        /// </summary>
        public static readonly Key In_Real_Dimmer_Dupline_St = "In_Real_Dimmer_Dupline_St";

        public static readonly Key Out_Real_Dimmer_Dupline_Off = "Out_Real_Dimmer_Dupline_Off";

        /// <summary>
        /// Motor_Up and Motor_Down extend Out_Real_Digital_Dupline, and do not extend
        /// Out_Real_Digital_Motor.
        /// </summary>
        public static readonly Key Out_Real_Digital_Dupline_Motor_Up = "Out_Real_Digital_Dupline_Motor_Up";

        public static readonly Key Out_Real_Digital_Dupline_Motor_Down = "Out_Real_Digital_Dupline_Motor_Down";

        /// <summary>
        /// Compatibility comes before Rollerblind, so this key does not begin with
        /// Status_Fx_Predefined_Digital_Rollerblind.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Compatibility_Rollerblind = "Status_Fx_Predefined_Digital_Compatibility_Rollerblind";

        public static readonly Key Status_Fx_Predefined_Digital_Thermostat = "Status_Fx_Predefined_Digital_Thermostat";

        public static readonly Key Status_Fx_Predefined_Digital_Compatibility_WindowControl = "Status_Fx_Predefined_Digital_Compatibility_WindowControl";

        /// <summary>
        /// TemperatureRegulation is one segment, distinct from the earlier Temp_Regulation key
        /// under the same prefix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_TemperatureRegulation = "Status_Fx_Predefined_Digital_TemperatureRegulation";

        /// <summary>
        /// Completes the DimC1 to DimC3 set, declared apart from the first two.
        /// </summary>
        public static readonly Key Out_Real_Dimmer_Dupline_DimC3 = "Out_Real_Dimmer_Dupline_DimC3";

        /// <summary>
        /// Heating and Cooling here are one-word suffixes, unlike the Status_ keys Temp_Sys_Heating
        /// and Temp_Sys_Cooling.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Digital_Heating = "Diagnostic_Fx_Predefined_Digital_Heating";

        public static readonly Key Diagnostic_Fx_Predefined_Digital_Cooling = "Diagnostic_Fx_Predefined_Digital_Cooling";

        /// <summary>
        /// Wireless is another child of Out_Real_Dimmer.
        /// </summary>
        public static readonly Key Out_Real_Dimmer_Wireless = "Out_Real_Dimmer_Wireless";

        /// <summary>
        /// Dupline here sits under Out_Real_Analogue, while the Dupline dimmer keys above sit under
        /// Out_Real_Dimmer.
        /// </summary>
        public static readonly Key Out_Real_Analogue_Dupline = "Out_Real_Analogue_Dupline";

        /// <summary>
        /// TRoom is one segment and does not extend any Temp key.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_TRoom = "Diagnostic_Fx_Predefined_Analogue_TRoom";

        /// <summary>
        /// Parent of the In_Real_Analogue_Modbus_ keys declared higher up, such as V_L1_N and
        /// Counter_Gas.
        /// </summary>
        public static readonly Key In_Real_Analogue_Modbus = "In_Real_Analogue_Modbus";

        public static readonly Key In_Real_Digital_Diagnostic_Presence = "In_Real_Digital_Diagnostic_Presence";

        public static readonly Key In_Real_Digital_Diagnostic_ConfigurationOk = "In_Real_Digital_Diagnostic_ConfigurationOk";

        /// <summary>
        /// VBus here and In_Real_Analogue_Vbus below differ in the case of B and in the Diagnostic
        /// segment; they are separate keys.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_VBus = "In_Real_Analogue_Diagnostic_VBus";

        /// <summary>
        /// VDali is a single segment under In_Real_Analogue.
        /// </summary>
        public static readonly Key In_Real_Analogue_VDali = "In_Real_Analogue_VDali";

        /// <summary>
        /// These four In_Real_Digital_Diagnostic_ suffixes reuse BatteryLow, BatteryNotPresent,
        /// SensorDirty and HwError from the Diagnostic_Fx_Predefined_Digital_ keys above.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_BatteryLow = "In_Real_Digital_Diagnostic_BatteryLow";

        public static readonly Key In_Real_Digital_Diagnostic_BatteryNotPresent = "In_Real_Digital_Diagnostic_BatteryNotPresent";

        public static readonly Key In_Real_Digital_Diagnostic_SensorDirty = "In_Real_Digital_Diagnostic_SensorDirty";

        public static readonly Key In_Real_Digital_Diagnostic_HwError = "In_Real_Digital_Diagnostic_HwError";

        /// <summary>
        /// In_Real_Digital_Modbus, Out_Real_Digital_Modbus and Out_Real_Analogue_Modbus, with
        /// In_Real_Analogue_Modbus above, cover all four In/Out and Digital/Analogue combinations.
        /// </summary>
        public static readonly Key In_Real_Digital_Modbus = "In_Real_Digital_Modbus";

        public static readonly Key Out_Real_Digital_Modbus = "Out_Real_Digital_Modbus";

        public static readonly Key Out_Real_Analogue_Modbus = "Out_Real_Analogue_Modbus";

        /// <summary>
        /// A run of one-word In_Real_Digital_Diagnostic_ suffixes; none of them extends another.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_WrongConnection = "In_Real_Digital_Diagnostic_WrongConnection";

        public static readonly Key In_Real_Digital_Diagnostic_ShortCircuit = "In_Real_Digital_Diagnostic_ShortCircuit";

        public static readonly Key In_Real_Digital_Diagnostic_OverLoadWarning = "In_Real_Digital_Diagnostic_OverLoadWarning";

        public static readonly Key In_Real_Digital_Diagnostic_OverLoadProtection = "In_Real_Digital_Diagnostic_OverLoadProtection";

        public static readonly Key In_Real_Digital_Diagnostic_PeakOverSupply = "In_Real_Digital_Diagnostic_PeakOverSupply";

        /// <summary>
        /// VSupply is an analogue diagnostic placed among digital ones; its In_Real_Analogue_
        /// prefix is what sets its branch.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_VSupply = "In_Real_Analogue_Diagnostic_VSupply";

        public static readonly Key In_Real_Digital_Diagnostic_OverTemperature = "In_Real_Digital_Diagnostic_OverTemperature";

        public static readonly Key In_Real_Digital_Diagnostic_OverPeak = "In_Real_Digital_Diagnostic_OverPeak";

        public static readonly Key In_Real_Digital_Diagnostic_OverVoltage = "In_Real_Digital_Diagnostic_OverVoltage";

        /// <summary>
        /// Battery_Level spans two segments, unlike the one-word battery suffixes in the digital
        /// diagnostics.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_Battery_Level = "In_Real_Analogue_Diagnostic_Battery_Level";

        /// <summary>
        /// Dali_Lamp_Failure and Dali_Network_Shorted share the Dali_ prefix;
        /// Dali_Ballast_No_Answer further down joins them.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_Dali_Lamp_Failure = "In_Real_Digital_Diagnostic_Dali_Lamp_Failure";

        public static readonly Key In_Real_Digital_Diagnostic_Dali_Network_Shorted = "In_Real_Digital_Diagnostic_Dali_Network_Shorted";

        /// <summary>
        /// SubMaster_ keys: four analogue ones here, a WiDup variant of QualityIndex that adds
        /// another segment, and a digital Errors key; Pull_Down_Level between them is not part of
        /// that prefix.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_SubMaster_Current = "In_Real_Analogue_Diagnostic_SubMaster_Current";

        public static readonly Key In_Real_Analogue_Diagnostic_SubMaster_Voltage = "In_Real_Analogue_Diagnostic_SubMaster_Voltage";

        public static readonly Key In_Real_Analogue_Diagnostic_SubMaster_ErrorCounter = "In_Real_Analogue_Diagnostic_SubMaster_ErrorCounter";

        public static readonly Key In_Real_Analogue_Diagnostic_SubMaster_QualityIndex = "In_Real_Analogue_Diagnostic_SubMaster_QualityIndex";

        public static readonly Key In_Real_Analogue_Diagnostic_Pull_Down_Level = "In_Real_Analogue_Diagnostic_Pull_Down_Level";

        public static readonly Key In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex = "In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex";

        public static readonly Key In_Real_Digital_Diagnostic_SubMaster_Errors = "In_Real_Digital_Diagnostic_SubMaster_Errors";

        /// <summary>
        /// Vbus and Vcc sit directly under In_Real_Analogue, without the Diagnostic segment.
        /// </summary>
        public static readonly Key In_Real_Analogue_Vbus = "In_Real_Analogue_Vbus";

        public static readonly Key In_Real_Analogue_Vcc = "In_Real_Analogue_Vcc";

        /// <summary>
        /// CurrentBusRepeated and VoltageBusRepeated appear twice: here with the Diagnostic segment
        /// and a few lines below without it.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_CurrentBusRepeated = "In_Real_Analogue_Diagnostic_CurrentBusRepeated";

        public static readonly Key In_Real_Analogue_Diagnostic_VoltageBusRepeated = "In_Real_Analogue_Diagnostic_VoltageBusRepeated";

        /// <summary>
        /// Carpark is extended later by Counter, and Counter by Second and First.
        /// </summary>
        public static readonly Key In_Real_Digital_Carpark = "In_Real_Digital_Carpark";

        public static readonly Key Status_Fx_Predefined_Digital_Dpo = "Status_Fx_Predefined_Digital_Dpo";

        public static readonly Key In_Real_Analogue_CurrentBusRepeated = "In_Real_Analogue_CurrentBusRepeated";

        public static readonly Key In_Real_Analogue_VoltageBusRepeated = "In_Real_Analogue_VoltageBusRepeated";

        /// <summary>
        /// These suffixes are written in lowercase with inner underscores, and each literal is kept
        /// exactly as typed.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_nullcpaddress = "In_Real_Digital_Diagnostic_nullcpaddress";

        public static readonly Key In_Real_Digital_Diagnostic_startup = "In_Real_Digital_Diagnostic_startup";

        public static readonly Key In_Real_Digital_Diagnostic_crosstalk = "In_Real_Digital_Diagnostic_crosstalk";

        public static readonly Key In_Real_Digital_Diagnostic_unstable = "In_Real_Digital_Diagnostic_unstable";

        /// <summary>
        /// powvoltage_drop and dvoltage_drop extend the shorter powvoltage and dvoltage suffixes
        /// declared a few keys below in the same digital branch.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_powvoltage_drop = "In_Real_Digital_Diagnostic_powvoltage_drop";

        public static readonly Key In_Real_Digital_Diagnostic_dvoltage_drop = "In_Real_Digital_Diagnostic_dvoltage_drop";

        public static readonly Key In_Real_Digital_Diagnostic_base_holder_fault = "In_Real_Digital_Diagnostic_base_holder_fault";

        public static readonly Key In_Real_Digital_Diagnostic_local_button_fault = "In_Real_Digital_Diagnostic_local_button_fault";

        public static readonly Key In_Real_Digital_Diagnostic_calibration_error = "In_Real_Digital_Diagnostic_calibration_error";

        public static readonly Key In_Real_Digital_Diagnostic_remote_calibration = "In_Real_Digital_Diagnostic_remote_calibration";

        public static readonly Key In_Real_Digital_Diagnostic_local_calibration = "In_Real_Digital_Diagnostic_local_calibration";

        /// <summary>
        /// Dali_Ballast_No_Answer completes the Dali_ group declared earlier in the digital
        /// diagnostics.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_Dali_Ballast_No_Answer = "In_Real_Digital_Diagnostic_Dali_Ballast_No_Answer";

        /// <summary>
        /// Extends In_Real_Digital_Carpark; Counter_Second and Counter_First below extend this key.
        /// </summary>
        public static readonly Key In_Real_Digital_Carpark_Counter = "In_Real_Digital_Carpark_Counter";

        public static readonly Key In_Real_Digital_Diagnostic_dvoltage = "In_Real_Digital_Diagnostic_dvoltage";

        public static readonly Key In_Real_Digital_Diagnostic_powvoltage = "In_Real_Digital_Diagnostic_powvoltage";

        public static readonly Key In_Real_Digital_Diagnostic_sensorerror = "In_Real_Digital_Diagnostic_sensorerror";

        /// <summary>
        /// powvoltage and dvoltage here carry the same suffixes as the digital keys just above,
        /// under In_Real_Analogue_Diagnostic_.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_powvoltage = "In_Real_Analogue_Diagnostic_powvoltage";

        public static readonly Key In_Real_Analogue_Diagnostic_dvoltage = "In_Real_Analogue_Diagnostic_dvoltage";

        /// <summary>
        /// WorkingTimeLimit is separate from WorkHourCounter and WorkHourSet; none of these strings
        /// extends another.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_WorkingTimeLimit = "Diagnostic_Fx_Predefined_Analogue_WorkingTimeLimit";

        public static readonly Key Diagnostic_Fx_Predefined_Digital_WarningLimitReached = "Diagnostic_Fx_Predefined_Digital_WarningLimitReached";

        /// <summary>
        /// On_Heat_Active_Setpoint and On_Cool_Active_Setpoint differ only in Heat versus Cool.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_On_Heat_Active_Setpoint = "Diagnostic_Fx_Predefined_Analogue_On_Heat_Active_Setpoint";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_On_Cool_Active_Setpoint = "Diagnostic_Fx_Predefined_Analogue_On_Cool_Active_Setpoint";

        /// <summary>
        /// display_not_correct and display_disconnected share the lowercase display_ prefix.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_display_not_correct = "In_Real_Digital_Diagnostic_display_not_correct";

        public static readonly Key In_Real_Digital_Diagnostic_display_disconnected = "In_Real_Digital_Diagnostic_display_disconnected";

        /// <summary>
        /// Mzc is used as it stands; it is a single segment under the Analogue branch.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Analogue_Mzc = "Status_Fx_Predefined_Analogue_Mzc";

        /// <summary>
        /// EntryExitCounter, EntryCounter and ExitCounter are three separate one-word suffixes, not
        /// a parent and two children.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_EntryExitCounter = "Diagnostic_Fx_Predefined_Analogue_EntryExitCounter";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_EntryCounter = "Diagnostic_Fx_Predefined_Analogue_EntryCounter";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_ExitCounter = "Diagnostic_Fx_Predefined_Analogue_ExitCounter";

        /// <summary>
        /// Second is declared before First; as with the W_L keys, that affects only initialization
        /// order.
        /// </summary>
        public static readonly Key In_Real_Digital_Carpark_Counter_Second = "In_Real_Digital_Carpark_Counter_Second";

        public static readonly Key In_Real_Digital_Carpark_Counter_First = "In_Real_Digital_Carpark_Counter_First";

        /// <summary>
        /// TotalZoneBays, Cars_in_transit and Over_total_available are Analogue diagnostics with
        /// mixed-case segments kept as typed.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_TotalZoneBays = "Diagnostic_Fx_Predefined_Analogue_TotalZoneBays";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Cars_in_transit = "Diagnostic_Fx_Predefined_Analogue_Cars_in_transit";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Over_total_available = "Diagnostic_Fx_Predefined_Analogue_Over_total_available";

        /// <summary>
        /// Indicator appears under both Status_ Digital and Out_Real_Digital, differing only in the
        /// prefix.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Indicator = "Status_Fx_Predefined_Digital_Indicator";

        public static readonly Key Out_Real_Digital_Indicator = "Out_Real_Digital_Indicator";

        /// <summary>
        /// System_Function sits directly under Predefined, without a Digital or Analogue segment.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_System_Function = "Status_Fx_Predefined_System_Function";

        /// <summary>
        /// Carpark_Predown_Display extends Out_Real_Digital, not the In_Real_Digital_Carpark keys.
        /// </summary>
        public static readonly Key Out_Real_Digital_Carpark_Predown_Display = "Out_Real_Digital_Carpark_Predown_Display";

        public static readonly Key Status_Fx_Predefined_Digital_FastDisplay = "Status_Fx_Predefined_Digital_FastDisplay";

        /// <summary>
        /// ModbusTcpOutputBridge and ModbusOutputBridge differ by Tcp inside the same segment.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_ModbusTcpOutputBridge = "Status_Fx_Predefined_Digital_ModbusTcpOutputBridge";

        public static readonly Key Status_Fx_Predefined_Digital_ModbusOutputBridge = "Status_Fx_Predefined_Digital_ModbusOutputBridge";

        /// <summary>
        /// Dali is another child of the Lux key in the Digital branch.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Lux_Dali = "Status_Fx_Predefined_Digital_Lux_Dali";

        /// <summary>
        /// DimmerOutputLevel and DimmerColourLevel differ only in Output versus Colour.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_DimmerOutputLevel = "Diagnostic_Fx_Predefined_Analogue_DimmerOutputLevel";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_DimmerColourLevel = "Diagnostic_Fx_Predefined_Analogue_DimmerColourLevel";

        public static readonly Key Status_Fx_Predefined_Digital_LightGroupCommand = "Status_Fx_Predefined_Digital_LightGroupCommand";

        /// <summary>
        /// Option exists under both In_Real and Out_Real as a three-segment key.
        /// </summary>
        public static readonly Key In_Real_Option = "In_Real_Option";

        public static readonly Key Out_Real_Option = "Out_Real_Option";

        /// <summary>
        /// Type8, Group and Master are appended directly to DimmerDali, so each literal starts with
        /// Out_Real_DimmerDali with no extra underscore.
        /// </summary>
        public static readonly Key Out_Real_DimmerDaliType8 = "Out_Real_DimmerDaliType8";

        public static readonly Key Out_Real_DimmerDaliGroup = "Out_Real_DimmerDaliGroup";

        public static readonly Key Out_Real_DimmerDaliMaster = "Out_Real_DimmerDaliMaster";

        /// <summary>
        /// Master_Zone, Slave_Zone_1 and Slave_Zone_2 share the Zone word but not a common parent
        /// key.
        /// </summary>
        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Master_Zone = "Diagnostic_Fx_Predefined_Analogue_Master_Zone";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Slave_Zone_1 = "Diagnostic_Fx_Predefined_Analogue_Slave_Zone_1";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_Slave_Zone_2 = "Diagnostic_Fx_Predefined_Analogue_Slave_Zone_2";

        public static readonly Key Diagnostic_Fx_Predefined_Analogue_TempAvg = "Diagnostic_Fx_Predefined_Analogue_TempAvg";

        public static readonly Key Diagnostic_Fx_Predefined_Digital_WorkHourSet = "Diagnostic_Fx_Predefined_Digital_WorkHourSet";

        /// <summary>
        /// Reset_Event and Rollover_Event capitalise Event, unlike
        /// Status_Fx_Predefined_Analogue_Rollover_event.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Reset_Event = "Status_Fx_Predefined_Digital_Reset_Event";

        public static readonly Key Status_Fx_Predefined_Digital_Rollover_Event = "Status_Fx_Predefined_Digital_Rollover_Event";

        /// <summary>
        /// Dali8Diagnostic and Dali8MasterDiagnostic are one-segment suffixes of
        /// In_Real_Analogue_Diagnostic_.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_Dali8Diagnostic = "In_Real_Analogue_Diagnostic_Dali8Diagnostic";

        public static readonly Key In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic = "In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic";

        /// <summary>
        /// AstronomicalClock, Switch and Program are Digital leaves; Switch here is separate from
        /// In_Real_Digital_Switch.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_AstronomicalClock = "Status_Fx_Predefined_Digital_AstronomicalClock";

        public static readonly Key Status_Fx_Predefined_Digital_Switch = "Status_Fx_Predefined_Digital_Switch";

        public static readonly Key Status_Fx_Predefined_Digital_Program = "Status_Fx_Predefined_Digital_Program";

        /// <summary>
        /// Meter diagnostics; Invalid_meter_setup extends Invalid_meter by one segment.
        /// </summary>
        public static readonly Key In_Real_Digital_Diagnostic_Autoscan_in_progress = "In_Real_Digital_Diagnostic_Autoscan_in_progress";

        public static readonly Key In_Real_Digital_Diagnostic_No_meter_connected = "In_Real_Digital_Diagnostic_No_meter_connected";

        public static readonly Key In_Real_Digital_Diagnostic_Invalid_meter = "In_Real_Digital_Diagnostic_Invalid_meter";

        public static readonly Key In_Real_Digital_Diagnostic_Invalid_meter_setup = "In_Real_Digital_Diagnostic_Invalid_meter_setup";

        /// <summary>
        /// Rssi is used as it stands, as an analogue diagnostic suffix.
        /// </summary>
        public static readonly Key In_Real_Analogue_Diagnostic_Rssi = "In_Real_Analogue_Diagnostic_Rssi";

        /// <summary>
        /// Master_Status and Slave_Status extend Status_Fx_Predefined_Digital_Modbus, which has no
        /// key of its own here.
        /// </summary>
        public static readonly Key Status_Fx_Predefined_Digital_Modbus_Master_Status = "Status_Fx_Predefined_Digital_Modbus_Master_Status";

        public static readonly Key Status_Fx_Predefined_Digital_Modbus_Slave_Status = "Status_Fx_Predefined_Digital_Modbus_Slave_Status";

        /// <summary>
        /// Static initializers run in declaration order, so when this AllKey is constructed every
        /// Key field above already holds its instance; a Key field declared below this line would
        /// still be null at that moment.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Derives from Keys.BaseKey and adds only a constructor and the string conversion, so
        /// every field above is a BaseKey as well.
        /// </summary>
        public class Key : Keys.BaseKey
        {
            /// <summary>
            /// Passes both arguments to BaseKey unchanged; when oldResxKey is omitted it is null,
            /// which is the case for every field in this class.
            /// </summary>
            public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            /// <summary>
            /// Lets a string literal be assigned to a Key, which is how every field above is
            /// initialized. C# looks for user-defined conversions only on the source and target
            /// types, so this one applies where the target is this Key, not where the target is
            /// BaseKey.
            /// </summary>
            static public implicit operator Key(string key)
            {
                // Creates a new instance on every conversion, so two fields initialized from the
                // same literal would hold two separate objects.
                return new Key(key);
            }
        }
        /// <summary>
        /// Derives from AllKeysBase and adds only a parameterless constructor; the single instance
        /// used here is the AllKeys field above.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            /// <summary>
            /// Always passes false to AllKeysBase; this type offers no way to construct it with
            /// another value.
            /// </summary>
            public AllKey() : base(false) { }
        }
    }
}
