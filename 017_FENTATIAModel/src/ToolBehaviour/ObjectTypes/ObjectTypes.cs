using OG = FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /* This class contains default options for ObjectModel*/
    public static partial class ObjectTypes
    {
        /* Some Default values for signal types(OG)*/

        public static OG DefaultInDigital => (OG)46071810;
        /// <summary>
        /// This has the same flag value as DefaultInDigital, so a pushbutton input starts with the
        /// same signal-type flags as a digital input. If one of the two changes, the other does not
        /// change with it.
        /// </summary>
        public static OG DefaultInPushbutton => (OG)46071810;
        /// <summary>
        /// The integer is cast straight to the flag enum. C# does not check that the bits match
        /// defined members, so any extra bits are kept as they are.
        /// </summary>
        public static OG DefaultInLocal => (OG)62849024;
        public static OG DefaultInBits => (OG)46072064;
        public static OG DefaultDiagBits => (OG)50266368;
        /// <summary>
        /// Output default. Keep it separate from the input defaults even where most bits are
        /// shared, because callers choose the property by signal direction.
        /// </summary>
        public static OG DefaultOutDigital => (OG)46071840;
        public static OG DefaultFxDigital => (OG)50266144;
        /// <summary>
        /// Every value here is a property rather than a field, so each read produces a new enum
        /// value. Callers can OR extra flags onto what they get without touching the shared
        /// default.
        /// </summary>
        public static OG DefaultFxState => (OG)1928528000;

        /// <summary>
        /// Default for analog function-block signals. It is a separate set from the digital and
        /// state function-block defaults.
        /// </summary>
        public static OG DefaultFxAnalog => (OG)1013973056;
        public static OG DefaultFxStep => (OG)50266240;
        public static OG DefaultAnaOut => (OG)7340096;

        /// <summary>
        /// The 10 V analog output has its own default, distinct from DefaultAnaOut.
        /// </summary>
        public static OG DefaultAnaOut10V => (OG)267386944;
        /// <summary>
        /// The integer must stay within the range of the enum's underlying type, or the cast will
        /// not compile as a constant.
        /// </summary>
        public static OG DefaultInDali2 => (OG)2080374788;
        public static OG DefaultFxMath => (OG)2097216;

        /// <summary>
        /// The defaults below have no number in any file; each is composed from the flags of the
        /// ones above: an analogue input is Online | Analog, a counter Online | Counter, a counted
        /// digital input DefaultInDigital | CounterIndex, a local digital input DefaultInLocal |
        /// Digital, a dimmer output DefaultAnaOut | Online and a motor output DefaultOutDigital |
        /// State.
        /// </summary>
        public static OG DefaultInAnalog => OG.Online | OG.Analog;
        public static OG DefaultInCounter => OG.Online | OG.Counter;
        public static OG DefaultInDigitalCounter => DefaultInDigital | OG.CounterIndex;
        public static OG DefaultInDigitalLocal => DefaultInLocal | OG.Digital;
        public static OG DefaultOutDimmer => DefaultAnaOut | OG.Online;
        public static OG DefaultOutMotor => DefaultOutDigital | OG.State;

        /// <summary>
        /// Turns off both event logging and alarm logging on one signal by setting the two "no log"
        /// bits on its type flags. A null argument does nothing.
        /// </summary>
        public static void RemoveLog(ObjectSignalInfo om)
        {
            // A null signal is skipped silently. No exception is raised, so callers can pass
            // lookups that may have failed.
            if (om != null)
            {
                // The bits are added with OR, so every other flag already set is kept. Calling the
                // method twice leaves the same result as calling it once.
                om.sigProp.TypeFlag = om.sigProp.TypeFlag | OG.BitFlagNoLogEvent;
                // The alarm bit is set on its own line after the event bit. Both end up set,
                // whichever order is used.
                om.sigProp.TypeFlag = om.sigProp.TypeFlag | OG.BitFlagNoLogAlarm;
            }
        }
    }
}
