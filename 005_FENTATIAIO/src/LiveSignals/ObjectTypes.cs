namespace FENTATIA.IO.LiveSignals
{
    /// <summary>
    /// Object type of a live record. Types 200 to 206 are modules (see LiveSignalInfo.LiveInfoParse).
    /// </summary>
    public enum ObjectTypes
    {
        ObjectType_BaseSignal = 0,
        ObjectType_DigitalInput,
        ObjectType_DigitalOutput,
        ObjectType_AnalogInput,
        ObjectType_AnalogOutput,
        ObjectType_AnalogVariable,
        ObjectType_TwinOutput,

        ObjectType_SmartSubnet = 100,
        ObjectType_BasicSubnet,
        ObjectType_WidupSubnet,
        ObjectType_WidupSubnetRev2,
        ObjectType_DuplineSubnet,
        ObjectType_CarparkSubnet,
        ObjectType_SmartSubnet3Wires,
        ObjectType_SafeSubnet,
        ObjectType_DaliSubnet,

        ObjectType_SystemFunction = 300,
        ObjectType_AstronomicalClockFunction,
        ObjectType_CalendarFunction,
        ObjectType_ComparatorFunction,
        ObjectType_DigitalTimerFunction,
        ObjectType_SirenFunction,
        ObjectType_AnalogMathFunction,
        ObjectType_SwitchFunction,
        ObjectType_ProgramFunction,
        ObjectType_CarHeatingFunction,
        ObjectType_ControlOnOffFunction,
        ObjectType_CounterFunction,
        ObjectType_TemperatureZoneFunction,
        ObjectType_SmokeAlarmFunction,
        ObjectType_PlaybackFunction,
        ObjectType_MultigateFunction,
        ObjectType_RollerBlindFunction,
        ObjectType_SequenceFunction,
        ObjectType_DimmerSequenceFunction,
        ObjectType_DimmerFunction,
        ObjectType_LightFunction,
        ObjectType_ConstantLightFunction,
        ObjectType_ZoneAlarmFunction,
        ObjectType_GroupAlarmFunction,
        ObjectType_AnalogPidFunction,
        ObjectType_AnalogOutputFunction,
        ObjectType_TwinOutputGroupFunction,
        ObjectType_HourCounterFunction,
        ObjectType_DuplineThermostatFunction,
        ObjectType_DuplineDimmerFunction,
        ObjectType_DuplineRollerFunction,
        ObjectType_DuplineWindowFunction,
        ObjectType_DuplineTemperatureFunction,
        ObjectType_CarParkDpoFunction,
        ObjectType_CarParkMzcFunction,
        ObjectType_FastDisplayFunction,
        ObjectType_GroupLightCommand,
        ObjectType_DimmerDaliCommand,

        // Types the live parameter handlers compare against (OptionManager). The code names the
        // newer astronomical clock 401, the 3xx number plus 100: the switch and program follow it;
        // the numbers of the others are not in the code and stand apart from the known ranges.
        Switch = 407,
        Program = 408,
        SmartLight = 450,
        VideoCallElement = 451,
        VirtualMessage = 452,
        AudioCallWireless = 453,
        AudioCallWireless2 = 454,
        AppConnector = 455,
    }
}
