/*
 * Declares the integer codes the model uses for signal kinds, smart-light dimmer settings,
 * sub-master modes, temperature actions, display options, work-mode commands, error levels, option
 * categories and visibility states. Every member has an explicit value, so source order never
 * decides a number, and moving a member within its enum leaves every value unchanged.
 * TemperatureActions and Visibilities give one value more than one name. Such names compare equal,
 * and ToString on that value may return any one of its names. Changing a number alters what any
 * integer cast back to that enum means.
 */
namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Classifies a signal by its name prefix: In_Real_ and In_Remote_ are inputs, Out_Real_ and
    /// Out_Remote_ are outputs, and Status_Fx_ and Diagnostic_Fx_ are function states. Only the
    /// first values are grouped by family: inputs take 1 to 40 and outputs 100 to 112. From 113 on
    /// the families interleave, so a range test such as value &lt; 100 does not select the inputs.
    /// For example, In_Real_Analogue_Diagnostic_Spike is 156 and In_Real_Analogue_Co2 is 287.
    /// </summary>
    public enum SignalModalities
    {
        /// <summary>
        /// Zero is default(SignalModalities), so an unassigned field or a new array element reads
        /// as Undefined until it is set.
        /// </summary>
        Undefined               = 0,
        /// <summary>
        /// The enum holds no parent link between kinds, only names. Sub-kinds 2 to 9 follow
        /// In_Real_Digital (1), and 11 to 29 follow In_Real_Analogue (10), but further digital
        /// input kinds resume at 30.
        /// </summary>
        In_Real_Digital         = 1,
        In_Real_Digital_PushButton = 2,
        In_Real_Digital_Switch  = 3,
        In_Real_Digital_Switch_Rain = 4,
        In_Real_Digital_Pir     = 5,
        In_Real_Digital_Pir_Movment = 6,
        In_Real_Digital_Pir_Presence = 7,
        In_Real_Digital_Pir_Movment_Dx = 8,
        In_Real_Digital_Pir_Movment_Sx = 9,
        In_Real_Analogue            = 10,
        In_Real_Analogue_Temp       = 11,
        In_Real_Analogue_Temp_Outdoor = 12,
        In_Real_Analogue_Temp_Indoor = 13,
        In_Real_Analogue_Temp_Room  = 14,
        In_Real_Analogue_Temp_System = 15,
        In_Real_Analogue_KWh        = 16,
        In_Real_Analogue_kWdmd      = 17,
        In_Real_Analogue_kW         = 18,
        In_Real_Analogue_kVAr       = 19,
        In_Real_Analogue_kVA        = 20,
        In_Real_Analogue_V          = 21,
        In_Real_Analogue_A          = 22,
        In_Real_Analogue_PF         = 23,
        In_Real_Analogue_Lux        = 24,
        In_Real_Analogue_Wind       = 25,
        In_Real_Analogue_Humidity   = 26,
        In_Real_Analogue_Volt_010   = 27,
        In_Real_Analogue_Thermistor = 28,
        In_Real_Analogue_Potentiometer = 29,
        /// <summary>
        /// Digital inputs therefore span more than one range: 1 to 9, 30 to 35, and later single
        /// values such as 253 for the wind alarm and 292 for the button.
        /// </summary>
        In_Real_Digital_Alarm       = 30,
        In_Real_Digital_Alarm_Smoke = 31,
        In_Real_Digital_Alarm_Water = 32,
        In_Real_Digital_KeyPad      = 33,
        In_Real_Digital_KeyPad_Bell = 34,
        In_Real_Digital_KeyPad_Lock = 35,
        /// <summary>
        /// The In_Remote_ kinds 36 to 40 match the Out_Remote_ kinds 108 to 112 name for name, in
        /// the same order, always 72 apart. For example, In_Remote_ModBus is 40 and
        /// Out_Remote_ModBus is 112.
        /// </summary>
        In_Remote_Sms               = 36,
        In_Remote_Email             = 37,
        In_Remote_WebServer         = 38,
        In_Remote_TouchScreen       = 39,
        In_Remote_ModBus            = 40,
        /// <summary>
        /// No member has a value from 41 to 99. Casting such an integer gives a value for which
        /// Enum.IsDefined returns false and ToString returns the plain digits.
        /// </summary>
        Out_Real_Digital            = 100,
        Out_Real_Digital_Led        = 101,
        Out_Real_Digital_Rele       = 102,
        Out_Real_Digital_Motor      = 103,
        Out_Real_Digital_Motor_Rotation = 104,
        Out_Real_Dimmer             = 105,
        Out_Real_Dimmer_Hidden      = 106,
        Out_Real_Digital_Buzzer     = 107,
        Out_Remote_Sms              = 108,
        Out_Remote_Email            = 109,
        Out_Remote_WebServer        = 110,
        Out_Remote_TouchScreen      = 111,
        Out_Remote_ModBus           = 112,
        /// <summary>
        /// Status_Fx (113) and Status_Fx_Base (114) open the function states. Status_Fx_Predefined
        /// itself comes only at 201, after dozens of its own Predefined sub-kinds.
        /// </summary>
        Status_Fx                               = 113,
        Status_Fx_Base                          = 114,
        Status_Fx_Predefined_Digital             = 115,
        Status_Fx_Predefined_Analogue           = 116,
        Status_Fx_Predefined_Digital_AutomationDisable = 117,
        Status_Fx_Predefined_Digital_Lux        = 118,
        Status_Fx_Predefined_Digital_Lux_Dimmer = 119,
        /// <summary>
        /// Dimmer conditions from 120 to 125 have Diagnostic_Fx_ twins at 214 to 218 in a different
        /// order: Fault, LoadDisconnected, IShort, IMax, TMax. TShort (121) has no twin there, so
        /// mapping between the sets must go by name and not by offset.
        /// </summary>
        Status_Fx_Predefined_Digital_Lux_Dimmer_TMax   = 120,
        Status_Fx_Predefined_Digital_Lux_Dimmer_TShort = 121,
        Status_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected = 122,
        Status_Fx_Predefined_Digital_Lux_Dimmer_Fault  = 123,
        Status_Fx_Predefined_Digital_Lux_Dimmer_IMax   = 124,
        Status_Fx_Predefined_Digital_Lux_Dimmer_IShort = 125,
        Status_Fx_Predefined_Analogue_Lux_Dimmer_Percentage  = 126,
        Status_Fx_Predefined_Analogue_Lux_Dimmer_CurrentScenario = 127,
        Status_Fx_Predefined_Digital_Alarm = 128,
        Status_Fx_Predefined_Digital_Alarm_Main = 129,
        /// <summary>
        /// The main alarm's Arming state sits apart at 164, and its name drops _Digital_. Zone
        /// states are split too: Alarm and PreAlarm are at 135 and 136, while Disarmed, Armed and
        /// Arming are at 165 to 167.
        /// </summary>
        Status_Fx_Predefined_Digital_Alarm_Main_Armed    = 130,
        Status_Fx_Predefined_Digital_Alarm_Main_Disarmed = 131,
        Status_Fx_Predefined_Digital_Alarm_Main_Alarm  = 132,
        Status_Fx_Predefined_Digital_Alarm_Main_PreAlarm = 133,
        Status_Fx_Predefined_Digital_Alarm_Zone = 134,
        Status_Fx_Predefined_Digital_Alarm_Zone_Alarm    = 135,
        Status_Fx_Predefined_Digital_Alarm_Zone_PreAlarm = 136,
        Status_Fx_Predefined_Digital_Alarm_Smoke  = 137,
        Status_Fx_Predefined_Digital_Alarm_Water  = 138,
        Status_Fx_Predefined_Digital_Alarm_Secondary  = 139,
        Status_Fx_Predefined_Digital_Override_On      = 140,
        Status_Fx_Predefined_Digital_Override_Off     = 141,
        Status_Fx_Predefined_Digital_AnalogueComparator = 142,
        Status_Fx_Predefined_Digital_CarHeating = 143,
        Status_Fx_Predefined_Analogue_Humidity = 144,
        Status_Fx_Predefined_Analogue_Light_Level = 145,
        Status_Fx_Predefined_Digital_Multigate = 146,
        Status_Fx_Predefined_Digital_Rollerblind = 147,
        Status_Fx_Predefined_Digital_Sequence = 148,
        Status_Fx_Predefined_Simulated_Habitation = 149,
        Status_Fx_Predefined_Digital_Temp_Regulation = 150,
        Status_Fx_Predefined_Digital_Temp_Sys_Heating = 151,
        Status_Fx_Predefined_Digital_Temp_Sys_Cooling = 152,
        Status_Fx_Predefined_Digital_Timer = 153,
        Status_Fx_Predefined_Analogue_WindowControl = 154,
        Status_Fx_Predefined_Analogue_WindSpeed = 155,
        /// <summary>
        /// Enum.Parse matches names exactly unless ignoreCase is passed. The names at 159 and 161
        /// are lShort and lmax with a lowercase l, while 216 and 217 use IShort and IMax.
        /// </summary>
        In_Real_Analogue_Diagnostic_Spike       = 156,
        In_Real_Analogue_Diagnostic_Tmax        = 157,
        In_Real_Analogue_Diagnostic_IpMax       = 158,
        In_Real_Analogue_Diagnostic_lShort      =  159,
        In_Real_Analogue_Diagnostic_QualityIndex =  160,
        In_Real_Digital_Diagnostic_lmax         =  161,
        In_Real_Digital_Diagnostic_LoadNotPresent = 162,
        Out_Real_Digital_Siren      = 163,
        Status_Fx_Predefined_Alarm_Main_Arming = 164,
        Status_Fx_Predefined_Alarm_Zone_Disarmed = 165,
        Status_Fx_Predefined_Alarm_Zone_Armed = 166,
        Status_Fx_Predefined_Alarm_Zone_Arming = 167,
        Status_Fx_Predefined_Digital_Rolling_UP  = 168,
        Status_Fx_Predefined_Digital_Rolling_DOWN    = 169,
        Status_Fx_Predefined_Digital_Full_UP    = 170,
        Status_Fx_Predefined_Digital_Full_DOWN  = 171,
        Status_Fx_Predefined_Digital_Window     = 172,
        Status_Fx_Predefined_Digital_Close         = 173,
        Status_Fx_Predefined_Digital_Open          = 174,
        Status_Fx_Predefined_Digital_Closing       = 175,
        Status_Fx_Predefined_Digital_Opening       = 176,
        /// <summary>
        /// Per-phase readings rise L1, L2, L3 for V_Lx_N (177 to 179), V_Lx_Ly (180 to 182), A (183
        /// to 185) and kWh (190 to 192, after the total at 189). The W readings run W_L1 186, W_L3
        /// 187, W_L2 188, so W_L1 plus 1 is W_L3.
        /// </summary>
        In_Real_Analogue_Modbus_V_L1_N      = 177,
        In_Real_Analogue_Modbus_V_L2_N      = 178,
        In_Real_Analogue_Modbus_V_L3_N      = 179,
        In_Real_Analogue_Modbus_V_L1_L2     = 180,
        In_Real_Analogue_Modbus_V_L2_L3     = 181,
        In_Real_Analogue_Modbus_V_L3_L1     = 182,
        In_Real_Analogue_Modbus_A_L1        = 183,
        In_Real_Analogue_Modbus_A_L2        = 184,
        In_Real_Analogue_Modbus_A_L3        = 185,
        In_Real_Analogue_Modbus_W_L1        = 186,
        In_Real_Analogue_Modbus_W_L3        = 187,
        In_Real_Analogue_Modbus_W_L2        = 188,
        In_Real_Analogue_Modbus_kWh_TOT     = 189,
        In_Real_Analogue_Modbus_kWh_L1      = 190,
        In_Real_Analogue_Modbus_kWh_L2      = 191,
        In_Real_Analogue_Modbus_kWh_L3      = 192,
        In_Real_Analogue_Modbus_Counter_Gas = 193,
        In_Real_Analogue_Modbus_Counter_ColdWater = 194,
        In_Real_Analogue_Modbus_Counter_HotWater = 195,
        /// <summary>
        /// The Status_Fx_Predefined_Alarm_ names without _Digital_ occupy 164 to 167 and 196 to
        /// 200. Alarm_Armed (199) and Alarm_Disarmed (200) are distinct values from
        /// Digital_Alarm_Main_Armed (130) and Digital_Alarm_Main_Disarmed (131).
        /// </summary>
        Status_Fx_Predefined_Alarm_Zone_Signal_Not_Present = 196,
        Status_Fx_Predefined_Alarm_Zone_Temporary_Disable = 197,
        Status_Fx_Predefined_Alarm_Temporary_Disarmed = 198,
        Status_Fx_Predefined_Alarm_Armed  = 199,
        Status_Fx_Predefined_Alarm_Disarmed  = 200,
        Status_Fx_Predefined                    = 201,
        Status_Fx_Predefined_Digital_Siren         = 202,
        Status_Fx_Predefined_Digital_Override_NoSafeState = 203,
        Status_Fx_Predefined_Digital_Override_SafeState = 204,
        Status_Fx_Predefined_Digital_Override_Open      = 205,
        Status_Fx_Predefined_Digital_Override_Close     = 206,
        Status_Fx_Predefined_Digital_Override_Reset     = 207,
        Status_Fx_Predefined_Digital_IntruderAlarmZone = 208,
        /// <summary>
        /// The Diagnostic_Fx_ kinds begin at 209 and recur in scattered places up to 449,
        /// interleaved with inputs, outputs and status kinds.
        /// </summary>
        Diagnostic_Fx_Predefined_Digital_AlarmAutomationDisable        = 209,
        Diagnostic_Fx_Predefined_Generic                       = 210,
        /// <summary>
        /// Some near-identical names carry different values and are not interchangeable.
        /// Load_Disconnected is 211 and Digital_LoadDisconnected is 223. Digital_Signal_Not_Present
        /// is 213 and Digital_SignalNotPresent is 222. Digital_SensorDirty is 229 and Digital_Dirty
        /// is 236.
        /// </summary>
        Diagnostic_Fx_Predefined_Load_Disconnected             = 211,
        Diagnostic_Fx_Predefined_Generic_Fault                 = 212,
        Diagnostic_Fx_Predefined_Digital_Signal_Not_Present    = 213,
        Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_Fault              = 214,
        Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_LoadDisconnected   = 215,
        Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IShort             = 216,
        Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_IMax               = 217,
        Diagnostic_Fx_Predefined_Digital_Lux_Dimmer_TMax               = 218,
        Diagnostic_Fx_Predefined_Digital_AutomationDisable             = 219,
        Diagnostic_Fx_Predefined_Digital_AlarmArmed = 220,
        Diagnostic_Fx_Predefined_Digital_AlarmDisarmed = 221,
        Diagnostic_Fx_Predefined_Digital_SignalNotPresent = 222,
        Diagnostic_Fx_Predefined_Digital_LoadDisconnected = 223,
        Diagnostic_Fx_Predefined_Digital_OverrideHighActive = 224,
        Diagnostic_Fx_Predefined_Digital_OverrideLowActive = 225,
        Diagnostic_Fx_Predefined_Digital_AlarmReset = 226,
        Diagnostic_Fx_Predefined_Digital_OverrideAlarmOn = 227,
        /// <summary>
        /// These diagnostics are separate from the input diagnostics with matching endings. For
        /// example, Diagnostic_Fx_Predefined_Digital_BatteryLow is 228, but
        /// In_Real_Digital_Diagnostic_BatteryLow is 359.
        /// </summary>
        Diagnostic_Fx_Predefined_Digital_BatteryLow = 228,
        Diagnostic_Fx_Predefined_Digital_SensorDirty = 229,
        Status_Fx_Predefined_Scheduler          = 230,
        Status_Fx_Predefined_Scheduler_Tilting  = 231,
        Status_Fx_Predefined_Scheduler_Level    = 232,
        Status_Fx_Predefined_Scheduler_Command  = 233,
        Diagnostic_Fx_Predefined_Digital = 234,
        Diagnostic_Fx_Predefined_Digital_BatteryNotPresent = 235,
        Diagnostic_Fx_Predefined_Digital_Dirty = 236,
        Diagnostic_Fx_Predefined_Digital_HwError = 237,
        In_Real_Analogue_Diagnostic_VBattery    =  238,
        In_Real_Analogue_Diagnostic_VSensor     =  239,
        In_Real_Analogue_Diagnostic_Vin_Sensor_Power_Supply = 240,
        Status_Fx_Predefined_Digital_IntruderAlarmMain = 241,
        Status_Fx_Predefined_Playback = 242,
        Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions = 243,
        Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions = 244,
        /// <summary>
        /// The 0-10 dimmer output (245) and the 0-10 analogue output (249) are two kinds with
        /// separate values.
        /// </summary>
        Out_Real_Dimmer_0_10        = 245,
        In_Real_Feedback = 246,
        Status_Fx_Predefined_Temp_Zone = 247,
        Out_Real_Temdis             = 248,
        Out_Real_Analogue_0_10      = 249,
        Out_Real_Analogue_Volt      = 250,
        Out_Real_Analogue_Percentage = 251,
        In_Real_Analogue_Pulse = 252,
        In_Real_Digital_Alarm_Wind  = 253,
        /// <summary>
        /// Out_Real_Analogue, whose name heads the analogue outputs, takes 254, after the sub-kinds
        /// 249 to 251. Out_Real_Digital (100) and Out_Real_Dimmer (105), by contrast, come before
        /// their first sub-kinds.
        /// </summary>
        Out_Real_Analogue = 254,
        /// <summary>
        /// 255 is the largest value a byte holds. From 256 on, an unchecked cast to byte wraps: 256
        /// becomes 0 (Undefined) and 257 becomes 1 (In_Real_Digital). So these kinds need at least
        /// 16 bits wherever they are stored as numbers.
        /// </summary>
        Status_Fx_Predefined_Digital_Rollerblind_NoTilt = 255,
        Diagnostic_Fx_Predefined_Analogue                      = 256,
        Status_Fx_Predefined_Analogue_Counter = 257,
        In_Real_Analogue_Modbus_EnergyMeter = 258,
        Status_Fx_Predefined_Digital_Database = 259,
        Status_Fx_Predefined_Digital_Timer_Delay = 260,
        Status_Fx_Predefined_Digital_Timer_Recycling = 261,
        Status_Fx_Predefined_Digital_Timer_Interval = 262,
        Status_Fx_Predefined_Digital_AutomationDisable_Alarm = 263,
        Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm = 264,
        Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm = 265,
        Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Playback = 266,
        Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Playback = 267,
        Out_Real_Digital_Triac      = 268,
        Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm_Intruder = 269,
        Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm_Intruder = 270,
        Status_Fx_Predefined_Digital_Sms = 271,
        Diagnostic_Fx_Predefined_Digital_CurrentStep = 272,
        Status_Fx_Predefined_Digital_Mail = 273,
        Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Sequence = 274,
        Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Sequence = 275,
        Status_Fx_Predefined_Digital_Lux_Constant = 276,
        Status_Fx_Predefined_Digital_Dimmer_Sequence = 277,
        /// <summary>
        /// Heat and cool overrides each have their own High and Low value (278 to 281), apart from
        /// the plain OverrideHighActive (224) and OverrideLowActive (225).
        /// </summary>
        Diagnostic_Fx_Predefined_Digital_OverrideHighHeatActive = 278,
        Diagnostic_Fx_Predefined_Digital_OverrideLowHeatActive = 279,
        Diagnostic_Fx_Predefined_Digital_OverrideHighCoolActive = 280,
        Diagnostic_Fx_Predefined_Digital_OverrideLowCoolActive = 281,
        Status_Fx_Predefined_Analogue_Current_Lux_Set = 282,
        Diagnostic_Fx_Predefined_Analogue_Current_Lux_Read = 283,
        Diagnostic_Fx_Predefined_Analogue_Current_Lux_Set = 284,
        Status_Fx_Predefined_Digital_CarHeating_Feedback = 285,
        Diagnostic_Fx_Predefined_Digital_CarHeating_Feedback = 286,
        In_Real_Analogue_Co2 = 287,
        In_Real_Analogue_Modbus_WeatherStation = 288,
        In_Real_Analogue_Modbus_WeatherStation_gps = 289,
        In_Real_Digital_Gps = 290,
        Out_Real_Digital_Dimmer_Iglass      = 291,
        In_Real_Digital_Button = 292,
        In_Real_Digital_Dimmer_Interface = 293,
        In_Real_Digital_Dimmer_Interface_Hidden = 294,
        In_Real_Digital_Temdis_Interface = 295,
        Out_Real_DimmerDali         = 296,
        /// <summary>
        /// The analogue math states 297 to 303 and the Pid states 305 to 307 are each consecutive.
        /// Digital_Feedback_Status (304) sits between the two runs.
        /// </summary>
        Status_Fx_Predefined_Analogue_MathAnalogue        = 297,
        Status_Fx_Predefined_Analogue_Diff_ab_Input       = 298,
        Status_Fx_Predefined_Analogue_Avg_OffsetConverted = 299,
        Status_Fx_Predefined_Analogue_Min_Input           = 300,
        Status_Fx_Predefined_Analogue_Max_Input           = 301,
        Status_Fx_Predefined_Analogue_Delta_value         = 302,
        Status_Fx_Predefined_Analogue_Rollover_event      = 303,
        Status_Fx_Predefined_Digital_Feedback_Status      = 304,
        Status_Fx_Predefined_Analogue_Pid                 = 305,
        Status_Fx_Predefined_Analogue_Pid_value           = 306,
        Status_Fx_Predefined_Analogue_Pid_input_value     = 307,
        Status_Fx_Predefined_Digital_Chiller            = 308,
        In_Real_Analogue_Modbus_Climatix = 309,
        Diagnostic_Fx_Predefined_Analogue_OutCoolingValue = 310,
        Diagnostic_Fx_Predefined_Analogue_OutHeatingValue = 311,
        Status_Fx_Predefined_Analogue_Output = 312,
        Diagnostic_Fx_Predefined_Analogue_Reset_Output_Value = 313,
        Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue = 314,
        Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue = 315,
        Status_Fx_Predefined_Analogue_TwinOutput = 316,
        Status_Fx_Predefined_Digital_TwinOutput = 317,
        Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup = 318,
        Status_Fx_Predefined_Analogue_TwinAnalogueOutputGroup = 319,
        Diagnostic_Fx_Predefined_Analogue_ErrorState = 320,
        Diagnostic_Fx_Predefined_Digital_WarningLimit = 321,
        Diagnostic_Fx_Predefined_Analogue_WorkHourCounter = 322,
        Status_Fx_Predefined_Analogue_HourCounter = 323,
        Diagnostic_Fx_Predefined_Digital_AlarmStatus = 324,
        Status_Fx_Predefined_Analogue_RemoteModbusVariable = 325,
        In_Real_Digital_Diagnostic = 326,
        /// <summary>
        /// The Dupline kinds are spread out: 327, 338 to 344, and 349.
        /// </summary>
        In_Real_Digital_Pir_Dupline = 327,
        Out_Real_Analogue_Temp_Sync = 328,
        In_Real_Analogue_TempDat = 329,
        Out_Real_Digital_Alarm = 330,
        In_Real_Digital_Thermostat = 331,
        Out_Real_Digital_NightSetBack = 332,
        Out_Real_Digital_Heat = 333,
        Out_Real_Digital_Cool = 334,
        Status_Fx_Predefined_Analogue_Tilt =  335,
        Status_Fx_Predefined_Analogue_Movement = 336,
        Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer = 337,
        Out_Real_Dimmer_Dupline_Dim = 338,
        Out_Real_Dimmer_Dupline_DimC1 = 339,
        Out_Real_Dimmer_Dupline_DimC2 = 340,
        In_Real_Dimmer_Dupline_St = 341,
        Out_Real_Dimmer_Dupline_Off = 342,
        Out_Real_Digital_Dupline_Motor_Up = 343,
        Out_Real_Digital_Dupline_Motor_Down = 344,
        Status_Fx_Predefined_Digital_Compatibility_Rollerblind = 345,
        Status_Fx_Predefined_Digital_Thermostat = 346,
        Status_Fx_Predefined_Digital_Compatibility_WindowControl = 347,
        Status_Fx_Predefined_Digital_TemperatureRegulation = 348,
        /// <summary>
        /// Dupline_DimC3 is 349, not 341. Value 341 is In_Real_Dimmer_Dupline_St, an input, which
        /// sits between the DimC2 and Off outputs.
        /// </summary>
        Out_Real_Dimmer_Dupline_DimC3 = 349,
        Diagnostic_Fx_Predefined_Digital_Heating = 350,
        Diagnostic_Fx_Predefined_Digital_Cooling = 351,
        Out_Real_Dimmer_Wireless = 352,
        Out_Real_Analogue_Dupline = 353,
        Diagnostic_Fx_Predefined_Analogue_TRoom = 354,
        /// <summary>
        /// Modbus kinds with similar names are distinct values: In_Real_Analogue_Modbus is 355,
        /// while the digital input, digital output and analogue output are 363 to 365.
        /// </summary>
        In_Real_Analogue_Modbus = 355,
        In_Real_Digital_Diagnostic_Presence = 356,
        In_Real_Digital_Diagnostic_ConfigurationOk = 357,
        In_Real_Analogue_Diagnostic_VBus = 358,
        In_Real_Digital_Diagnostic_BatteryLow = 359,
        In_Real_Digital_Diagnostic_BatteryNotPresent = 360,
        In_Real_Digital_Diagnostic_SensorDirty = 361,
        In_Real_Digital_Diagnostic_HwError = 362,
        In_Real_Digital_Modbus      = 363,
        Out_Real_Digital_Modbus     = 364,
        Out_Real_Analogue_Modbus    = 365,
        In_Real_Digital_Diagnostic_WrongConnection = 366,
        In_Real_Digital_Diagnostic_ShortCircuit = 367,
        In_Real_Digital_Diagnostic_OverLoadWarning = 368,
        In_Real_Digital_Diagnostic_OverLoadProtection = 369,
        In_Real_Digital_Diagnostic_PeakOverSupply = 370,
        In_Real_Analogue_Diagnostic_VSupply = 371,
        In_Real_Digital_Diagnostic_OverTemperature = 372,
        In_Real_Digital_Diagnostic_OverPeak = 373,
        In_Real_Digital_Diagnostic_OverVoltage = 374,
        In_Real_Analogue_Diagnostic_Battery_Level = 375,
        In_Real_Digital_Diagnostic_Dali_Lamp_Failure = 376,
        In_Real_Digital_Diagnostic_Dali_Network_Shorted = 377,
        In_Real_Analogue_Diagnostic_SubMaster_Current = 378,
        In_Real_Analogue_Diagnostic_SubMaster_Voltage = 379,
        In_Real_Analogue_Diagnostic_SubMaster_ErrorCounter = 380,
        In_Real_Analogue_Diagnostic_SubMaster_QualityIndex = 381,
        In_Real_Analogue_Diagnostic_Pull_Down_Level = 382,
        In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex = 383,
        In_Real_Digital_Diagnostic_SubMaster_Errors = 384,
        In_Real_Analogue_Vbus = 385,
        In_Real_Analogue_Diagnostic_CurrentBusRepeated = 386,
        In_Real_Analogue_Diagnostic_VoltageBusRepeated = 387,
        In_Real_Digital_Carpark = 388,
        Status_Fx_Predefined_Digital_Dpo = 389,
        In_Real_Analogue_CurrentBusRepeated = 390,
        In_Real_Analogue_VoltageBusRepeated = 391,
        /// <summary>
        /// These input diagnostic names are lowercase after the prefix. Enum.Parse without
        /// ignoreCase needs that exact spelling, for example "In_Real_Digital_Diagnostic_startup"
        /// for 393.
        /// </summary>
        In_Real_Digital_Diagnostic_nullcpaddress = 392,
        In_Real_Digital_Diagnostic_startup = 393,
        In_Real_Digital_Diagnostic_crosstalk = 394,
        In_Real_Digital_Diagnostic_unstable = 395,
        In_Real_Digital_Diagnostic_powvoltage_drop = 396,
        In_Real_Digital_Diagnostic_dvoltage_drop = 397,
        In_Real_Digital_Diagnostic_base_holder_fault = 398,
        In_Real_Digital_Diagnostic_local_button_fault = 399,
        In_Real_Digital_Diagnostic_calibration_error = 400,
        In_Real_Digital_Diagnostic_remote_calibration = 401,
        In_Real_Digital_Diagnostic_local_calibration = 402,
        In_Real_Digital_Diagnostic_Dali_Ballast_No_Answer = 403,
        In_Real_Digital_Carpark_Counter = 404,
        In_Real_Digital_Diagnostic_dvoltage = 405,
        In_Real_Digital_Diagnostic_powvoltage = 406,
        In_Real_Digital_Diagnostic_sensorerror = 407,
        In_Real_Analogue_Diagnostic_powvoltage = 408,
        In_Real_Analogue_Diagnostic_dvoltage = 409,
        Diagnostic_Fx_Predefined_Analogue_WorkingTimeLimit = 410,
        Diagnostic_Fx_Predefined_Digital_WarningLimitReached = 411,
        Diagnostic_Fx_Predefined_Analogue_On_Heat_Active_Setpoint = 412,
        Diagnostic_Fx_Predefined_Analogue_On_Cool_Active_Setpoint = 413,
        In_Real_Digital_Diagnostic_display_not_correct = 414,
        In_Real_Digital_Diagnostic_display_disconnected = 415,
        Status_Fx_Predefined_Analogue_Mzc = 416,
        Diagnostic_Fx_Predefined_Analogue_EntryExitCounter = 417,
        Diagnostic_Fx_Predefined_Analogue_EntryCounter = 418,
        Diagnostic_Fx_Predefined_Analogue_ExitCounter = 419,
        /// <summary>
        /// The carpark counter kinds are not adjacent: Counter is 404, Counter_Second is 420 and
        /// Counter_First is 421. First has the higher value.
        /// </summary>
        In_Real_Digital_Carpark_Counter_Second = 420,
        In_Real_Digital_Carpark_Counter_First = 421,
        Diagnostic_Fx_Predefined_Analogue_TotalZoneBays = 422,
        Diagnostic_Fx_Predefined_Analogue_Cars_in_transit = 423,
        Diagnostic_Fx_Predefined_Analogue_Over_total_available = 424,
        Status_Fx_Predefined_Digital_Indicator = 425,
        Out_Real_Digital_Indicator = 426,
        Status_Fx_Predefined_System_Function = 427,
        Out_Real_Digital_Carpark_Predown_Display = 428,
        Status_Fx_Predefined_Digital_FastDisplay = 429,
        Status_Fx_Predefined_Digital_ModbusTcpOutputBridge = 430,
        Status_Fx_Predefined_Digital_ModbusOutputBridge = 431,
        Status_Fx_Predefined_Digital_Lux_Dali = 432,
        Diagnostic_Fx_Predefined_Analogue_DimmerOutputLevel = 433,
        Diagnostic_Fx_Predefined_Analogue_DimmerColourLevel = 434,
        Status_Fx_Predefined_Digital_LightGroupCommand = 435,
        In_Real_Option           = 436,
        Out_Real_Option          = 437,
        /// <summary>
        /// The DALI outputs grow outward from Out_Real_DimmerDali (296) to Type8, Group and Master
        /// at 438 to 440.
        /// </summary>
        Out_Real_DimmerDaliType8    = 438,
        Out_Real_DimmerDaliGroup    = 439,
        Out_Real_DimmerDaliMaster   = 440,
        Status_Fx_Predefined_Digital_OnUp = 441,
        Status_Fx_Predefined_Digital_OnDown = 442,
        Diagnostic_Fx_Predefined_Analogue_TempAvg = 443,
        Status_Fx_Predefined_Digital_Rollover_Event = 444,
        Status_Fx_Predefined_Digital_Reset_Event = 445,
        Diagnostic_Fx_Predefined_Analogue_Master_Zone = 446,
        Diagnostic_Fx_Predefined_Analogue_Slave_Zone_1 = 447,
        Diagnostic_Fx_Predefined_Analogue_Slave_Zone_2 = 448,
        Diagnostic_Fx_Predefined_Digital_WorkHourSet = 449,
        Status_Fx_Predefined_Digital_BusDiagnostic = 450,
        Status_Fx_Predefined_Digital_AstronomicalClock = 451,
        In_Real_Analogue_Diagnostic_Dali8Diagnostic = 452,
        In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic = 453,
        In_Real_Analogue_Vcc = 454,
        In_Real_Analogue_VDali = 455,
        Status_Fx_Predefined_Digital_Switch = 456,
        Status_Fx_Predefined_Digital_Program = 457,
        Out_Real_Digital_Led_White   = 458,
        Out_Real_Digital_Led_Blue    = 459,
        In_Real_Analogue_LoRa = 460,
        In_Real_Analogue_Diagnostic_Timestamp = 461,
        In_Real_Digital_Diagnostic_Autoscan_in_progress = 462,
        In_Real_Digital_Diagnostic_No_meter_connected = 463,
        In_Real_Digital_Diagnostic_Invalid_meter = 464,
        In_Real_Digital_Diagnostic_Invalid_meter_setup = 465,
        In_Real_Analogue_Diagnostic_Rssi = 466,
        /// <summary>
        /// The Modbus master and slave status kinds take consecutive values, 467 then 468.
        /// </summary>
        Status_Fx_Predefined_Digital_Modbus_Master_Status = 467,
        Status_Fx_Predefined_Digital_Modbus_Slave_Status = 468,
        // Status readings of LoRa E5 nodes (temperature, humidity, software and hardware versions)
        // and the counter's bit time, which the database never logs.
        In_Real_Temperature_LoraE5_Status = 469,
        In_Real_Humidity_LoraE5_Status = 470,
        In_Real_Integer_Version_Software_LoraE5_Status = 471,
        In_Real_Integer_Version_Hardware_LoraE5_Status = 472,
        /// <summary>
        /// The highest value of the first commit. A new kind takes a value above the highest, never a
        /// gap such as 41 to 99.
        /// </summary>
        In_Real_Counter_bittime_Status = 473,
        // The dimmer work modes the dimmer wizards' option pages (Light004, Light005) tell apart
        // beside the plain, 0-10 V and DALI dimmer kinds, and the current (mA) output mode the counter
        // wizard's output page sets a 0 to 100 range for; no module here gives its signals these modes.
        RelativeControl = 479,
        Dali_Feedback = 480,
        Dali_Constant_Light = 481,
        /// <summary>
        /// ANALOG_OUTPUT_MA (482) is the largest value in this enum, even though LoadSupport (478)
        /// is declared last.
        /// </summary>
        ANALOG_OUTPUT_MA = 482,
        // The work modes of the Dupline dimmer channels the element finder groups in two by
        // ordinal; no module here gives its signals these modes.
        DP35 = 474,
        /// <summary>
        /// Enum.GetValues returns members sorted by value, not by declaration. There DP35 to DPG5
        /// (474 to 477) and LoadSupport (478) come before RelativeControl (479), although they are
        /// written after it.
        /// </summary>
        DPG1 = 475,
        DPG3 = 476,
        DPG5 = 477,
        // The load support work mode the option container's "apply to all" tests for (a signal in
        // it that is already used keeps its options); no module here gives its signals this mode.
        LoadSupport = 478,
    }

    /// <summary>
    /// up_down is 0, so an unset mode reads as up_down.
    /// </summary>
    public enum SmartLightAdjustmentModes
    {
        up_down = 0,
        up = 1,
        down = 2
    }

    /// <summary>
    /// Zero-based device codes. SmartDuplineDimmer is the default, and MasterDali8Device (4) is the
    /// highest.
    /// </summary>
    public enum SmartLightDeviceTypes
    {
        SmartDuplineDimmer = 0, 
        WiDupDimmer = 1,
        DuplineDimmer = 2,
        MasterDaliDimmer = 3,
        MasterDali8Device = 4
    }

    /// <summary>
    /// start_stop has its own value, 4; it is not start | stop. With start at 0, start | stop would
    /// simply equal stop (1).
    /// </summary>
    public enum SmartLightSequenceStartStopAction
    {
        start = 0,
        stop = 1,
        pause = 2,
        release = 3,
        start_stop = 4
    }

    /// <summary>
    /// Each name's digit is its value plus one. For example, s3 is 2 and s5 is 4.
    /// </summary>
    public enum SmartLightAdjustmentScenes
    {
        s1 = 0,
        s2 = 1,
        s3 = 2,
        s4 = 3,
        s5 = 4
    }

    public enum SubMasterModes
    {
        /// <summary>
        /// Wired is 0 and the default. The Modbus modes 3 to 8 differ by Com2 or Com1, by master or
        /// slave, and by RTU or TCP/IP. Com2 comes before Com1, and for TCP/IP the slave comes
        /// before the master.
        /// </summary>
        Wired                    = 0,
        Wireless                 = 1,
        LoRa                     = 2,
        ModbusCom2MasterRTU      = 3,
        ModbusCom2SlaveRTU       = 4,
        ModbusCom1MasterRTU      = 5,
        ModbusCom1SlaveRTU       = 6,
        ModbusSlaveTCPIP         = 7,
        ModbusMasterTCPIP        = 8,
        // The DALI-2 gateway master; the next free code.
        Dali2                    = 9
    }
    public enum TemperatureActions
    {
        /// <summary>
        /// None is -1, not 0, so default(TemperatureActions) is ForceOff. A field left unassigned
        /// therefore does not read as None.
        /// </summary>
        None = -1,
        ForceOff = 0,
        ForceOn = 1,
        Recycle = 2,
        // The temperature zone's safe-mode page names the recycle action ForceToRecycler.
        ForceToRecycler = Recycle,
    }

    public enum TemdisInterfaceOptions
    {
        /// <summary>
        /// Opt_Off is 0 and the default; each Opt_T digit equals its value, for example Opt_T2 is
        /// 2.
        /// </summary>
        Opt_Off     = 0,
        Opt_T1      = 1,
        Opt_T2      = 2,
        Opt_T3      = 3,
        Opt_Text    = 4,
    }

    public enum  WorkModeEventCommands
    {
        /// <summary>
        /// NoAction is 0, so an unset command reads as NoAction.
        /// </summary>
        NoAction    =   0,
        Off         =   1,
        On          =   2,
        Toggle      =   3
    }
    public enum UserErrorLevel
    {
        /// <summary>
        /// Error is 0 and the default. Ordering by value puts Error before Warning.
        /// </summary>
        Error   = 0,
        Warning = 1,
    }

    public enum SignalOptionCategories
    {
        /// <summary>
        /// Direct is 0 and the default.
        /// </summary>
        Direct = 0,
        Indirect = 1
    }

    public enum Visibilities
    {
        /// <summary>
        /// Only three distinct values exist: 0, 1 and 2. Every alias below maps to 0 or 1, and
        /// System (2) has no alias. Aliases compare equal, for example Hidden == Collapsed. A
        /// switch can carry one case per value only, and ToString on 1 may return any of its names.
        /// </summary>
        Visible   = 0,
        HiddenToTheUser = 1,
        System = 2,
        // The names the newer functions and the views use for the same two states.
        visible = Visible,
        Enable = Visible,
        Hidden = HiddenToTheUser,
        Collapsed = HiddenToTheUser,
        collapsed = HiddenToTheUser,
        NotVisible = HiddenToTheUser,
        Disable = HiddenToTheUser,
        Deleted = HiddenToTheUser,
        Show = Visible,
        Hide = HiddenToTheUser,
        Normal = Visible,
        Showable = Visible,
        // The names the function wizards use: a function state shown by default or public is visible, none is hidden.
        Default = Visible,
        Public = Visible,
        None = HiddenToTheUser
    }
}
