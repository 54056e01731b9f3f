/*
 * Declares a flat list of string constants, one per named function kind, so that other code can
 * refer to each string by field name instead of repeating the literal. Section comments group them
 * into system, elaborations, evaluators, switches, timers, temperature, calendars, messaging,
 * analog and Modbus outputs, motors and smart lights. In the numbered sections the field suffix
 * and the value's digit line up: for example, FnMath03 holds "Math3". In the Switch and SmartLight
 * sections the suffix is only a position and the value is a word. Nothing here holds state or runs
 * code.
 */
namespace FENTATIA.Localization
{
    /// <summary>
    /// The members are const, so the compiler copies each string into every assembly that reads it.
    /// A changed value only reaches another assembly after that assembly is rebuilt.
    /// </summary>
    public static class CustomIcon
    {
        // System
        public const string FnSystem = "Alarm0";

        // Elaborations
        public const string FnMultigate00 = "Multigate0";   // Multi Gate - OR
        /// <summary>
        /// Both Multigate values follow the suffix rule: 00 gives "Multigate0" and 01 gives
        /// "Multigate1".
        /// </summary>
        public const string FnMultigate01 = "Multigate1";   // Multi Gate - XOR
        public const string FnMath00 = "Math0";             // Add
        public const string FnMath01 = "Math1";             // Sub
        public const string FnMath02 = "Math2";             // Multiply
        public const string FnMath03 = "Math3";             // Divide
        public const string FnMath04 = "Math4";             // SquareRoot
        public const string FnMath05 = "Math5";             // Pitagora

        // Evaluators
        public const string FnAlarm = "Alarm0";                       // Alarm - OR
        /// <summary>
        /// The smoke and water alarm values carry no digit, unlike most of the evaluator values
        /// around them.
        /// </summary>
        public const string FnAlarmSmoke = "AlarmSmoke";
        public const string FnAlarmWater = "AlarmWater";
        public const string FnIntruderMain = "AlarmIntruder";         // Alarm - Main Intruder
        public const string FnIntruderZone = "AlarmZone";             // Alarm - Zone Intruder
        /// <summary>
        /// The unsuffixed name takes the value ending in 0, and Custom1 takes the one ending in 1.
        /// The same holds for Comparator, Counter (which adds Custom2 for "Counter2"),
        /// CounterAlarm, HourCounter, Sequence and Siren.
        /// </summary>
        public const string FnAstronomicalClock = "AstronomicalClock0";       // AstronomicalClock
        public const string FnAstronomicalClockCustom1 = "AstronomicalClock1";
        /// <summary>
        /// CarHeating breaks the pattern of the neighbouring evaluators and uses two-digit
        /// suffixes, 00 for "CarHeating0" and 01 for "CarHeating1".
        /// </summary>
        public const string FnCarHeating00 = "CarHeating0";    // CarHeater
        public const string FnCarHeating01 = "CarHeating1";
        public const string FnComparator = "Comparator0";        // Comparator - Absolute
        public const string FnComparatorCustom1 = "Comparator1"; // Comparator - Relative
        public const string FnCounter = "Counter0";              // Counter Pulse - Alramless
        public const string FnCounterCustom1 = "Counter1";       // Counter Pulse - Normal 
        public const string FnCounterCustom2 = "Counter2";       // Counter Pulse
        public const string FnCounterAlarm = "CounterAlarm0";    // Counter Puse with Alarm
        public const string FnCounterAlarmCustom1 = "CounterAlarm1";
        public const string FnHourCounter = "HourCounter0";      // HourCounter
        public const string FnHourCounterCustom1 = "HourCounter1";
        public const string FnSequence = "Sequence0";             // Sequence
        public const string FnSequenceCustom1 = "Sequence1";      // Sequence
        public const string FnSiren = "Siren0";                   // Siren
        public const string FnSirenCustom1 = "Siren1";            // Siren
        public const string FnSystem00 = "System0";              // Sistem

        // Switch - ON/OFF
        public const string FnSwitch00 = "SwitchOnOff";           // On-Off
        public const string FnSwitch01 = "SwitchPlug";            // Plug
        public const string FnSwitch02 = "SwitchFloorHeating";    // Floor Heating
        public const string FnSwitch03 = "SwitchPompaCalore";     // Pompa di calore
        public const string FnSwitch04 = "SwitchFanCoil";         // Fan Coil
        public const string FnSwitch05 = "SwitchWasher";          // Washer
        public const string FnSwitch06 = "SwitchDishwasher";      // Dishwasher
        public const string FnSwitch07 = "SwitchDryer";           // Dryer
        public const string FnSwitch08 = "SwitchTelevision";      // Television
        public const string FnSwitch09 = "SwitchFan";             // Fan 
        public const string FnSwitch10 = "SwitchCoffeeMachine";   // Coffee Machine
        public const string FnSwitch11 = "SwitchFridge";          // Fridge
        public const string FnSwitch12 = "SwitchComputer";        // Computer
        public const string FnSwitch13 = "SwitchHeadphones";      // Headphones
        public const string FnSwitch14 = "SwitchStereo";          // Stereo
        public const string FnSwitch15 = "SwitchVacuumCleaner";   // Vacuum cleaner
        public const string FnSwitch16 = "SwitchIron";            // Iron
        public const string FnSwitch17 = "SwitchOutdoor";         // Outdoor
        public const string FnSwitch18 = "SwitchIndoor";          // Indoor
        public const string FnSwitch19 = "SwitchLandline";        // LandLine
        public const string FnSwitch20 = "SwitchMobilePhone";     // Mobile Phone
        public const string FnSwitch21 = "SwitchClosedEntrance"; // Entrance Closed
        public const string FnSwitch22 = "SwitchOpenEntrance";   // Entrance Open
        /// <summary>
        /// The string's digit is the field number minus 22: FnSwitch23 holds "SwitchWatering1" and
        /// FnSwitch28 holds "SwitchWatering6". The valves that follow restart at 1, with FnSwitch29
        /// holding "SwitchValve1".
        /// </summary>
        public const string FnSwitch23 = "SwitchWatering1";
        public const string FnSwitch24 = "SwitchWatering2";
        public const string FnSwitch25 = "SwitchWatering3";
        public const string FnSwitch26 = "SwitchWatering4";
        public const string FnSwitch27 = "SwitchWatering5";
        public const string FnSwitch28 = "SwitchWatering6";
        public const string FnSwitch29 = "SwitchValve1";
        public const string FnSwitch30 = "SwitchValve2";
        public const string FnSwitch31 = "SwitchValve3";
        public const string FnSwitch32 = "SwitchFireDamper";
        public const string FnSwitch33 = "SwitchDamper";
        public const string FnSwitch34 = "SwitchExtractor";

        // Timers
        public const string FnTimerDelay00 = "TimerDelay0";      // DELAY
        public const string FnTimerDelay01 = "TimerDelay1";      // DELAY
        public const string FnTimerDelay02 = "TimerDelay2";      // DELAY
        public const string FnTimerInterval00 = "TimerInterval0";    // INTERVAL
        public const string FnTimerInterval01 = "TimerInterval1";    // INTERVAL
        public const string FnTimerInterval02 = "TimerInterval2";    // INTERVAL
        public const string FnTimerRecycle00 = "TimerRecycle0";      // RECYCLE
        public const string FnTimerRecycle01 = "TimerRecycle1";      // RECYCLE
        public const string FnTimerRecycle02 = "TimerRecycle2";      // RECYCLE


        // Temperature 
        public const string FnTemperatureZone00 = "ZoneTemperature0";
        public const string FnTemperatureZone01 = "ZoneTemperature1";

        // Vacanze
        public const string FnCalendar00 = "Calendar0";
        public const string FnCalendar01 = "Calendar1";

        // Sms e mail

        public const string FnSmsMail00 = "SmsMail0";
        public const string FnSmsMail01 = "SmsMail1";
        public const string FnSmsMail02 = "SmsMail2";


        /// <summary>
        /// Four system temperature values, numbered 0 to 3.
        /// </summary>
        public const string FnTemperatureSystem00 = "SystemTemperature0";
        public const string FnTemperatureSystem01 = "SystemTemperature1";
        public const string FnTemperatureSystem02 = "SystemTemperature2";
        public const string FnTemperatureSystem03 = "SystemTemperature3";


        /// <summary>
        /// Three analog output values, numbered 0 to 2.
        /// </summary>
        public const string FnAnalogOutput00 = "AnalogOutput0";
        public const string FnAnalogOutput01 = "AnalogOutput1";
        public const string FnAnalogOutput02 = "AnalogOutput2";

        public const string FnSmartCalendar00 = "SmartCalendar0";
        public const string FnSmartCalendar01 = "SmartCalendar1";

        /// <summary>
        /// The analog, digital and multistate Modbus outputs each have a single value ending in 0.
        /// </summary>
        public const string FnModbusOutputAnalog00 = "ModbusOutputAnalog0";
        public const string FnModbusOutputDigital00 = "ModbusOutputDigital0";
        public const string FnModbusOutputMultistate00 = "ModbusOutputMultistate0";

        /// <summary>
        /// The Motor values run from "Motor0" to "Motor7", eight in all, each matching its field's
        /// suffix.
        /// </summary>
        public const string FnMotor00 = "Motor0";
        public const string FnMotor01 = "Motor1";
        public const string FnMotor02 = "Motor2";
        public const string FnMotor03 = "Motor3";
        public const string FnMotor04 = "Motor4";
        public const string FnMotor05 = "Motor5";
        public const string FnMotor06 = "Motor6";
        public const string FnMotor07 = "Motor7";



        // SmartLight
        public const string FnSmartLight00 = "SmartLightOnOff";
        public const string FnSmartLight01 = "SmartLightOnOff2";
        public const string FnSmartLight02 = "SmartLightDimmer";
        public const string FnSmartLight03 = "SmartLightDimmerTC";
        public const string FnSmartLight04 = "SmartLightConstant";
        public const string FnSmartLight05 = "SmartLightConstantTC";
    }


}
