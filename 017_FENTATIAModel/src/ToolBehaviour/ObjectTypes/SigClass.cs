namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// Signal classes (SignalProperty.SigClass) of the catalogue's module signals. Classes 1 to 7
    /// are those the signal factories write as numbers: 1 digital input, 2 analogue (the default),
    /// 3 measured value, 4 function, 5 momentary push button, 6 digital output, 7 analogue output
    /// (SignalProperty's SignalClassEnum and BinarySignalClassEnum agree). The enumerated and fast
    /// classes have no number in any file: 11, 12, 14 and 15 are chosen, beside the ones in use
    /// (8 to 10 house/alarm/trouble, 13 LoRa, 20 DALI-2).
    /// </summary>
    public static class SigClass
    {
        public const int Digital = 1;
        public const int Analog = 2;
        public const int Value = 3;
        public const int ButtonIn = 5;
        public const int DigitalOut = 6;
        public const int AnalogOut = 7;
        public const int Enum = 11;
        public const int EnumOut = 12;
        public const int FastButtonIn = 14;
        public const int FastButtonOut = 15;
    }

    /// <summary>
    /// Signal classes of the DALI-2 gateway's signals. Base (the instances) is 20, the class whose
    /// default name the signal editor completes with the stored name; the arc power classes follow
    /// it. The numbers are chosen; no file gives them.
    /// </summary>
    public enum DALI2ExtendedLowLevelClass
    {
        Base = 20,
        DirectArcPower = 21,
        GroupDirectArcPower = 22,
    }

    /// <summary>
    /// Work modes of a DALI-2 input instance, in the order the instance's modes are added (the
    /// work mode is the index of the mode): the DALI-2 instance types, none, push button, absolute
    /// (analogue) input, occupancy and light sensor.
    /// </summary>
    public enum DALI2InstanceMode
    {
        Undefined = 0,
        PushButton = 1,
        AnalogInput = 2,
        Pir = 3,
        Illuminance = 4,
    }
}
