namespace FENTATIA.Common
{
    public class WhenInvalidAction
    {
        /// <summary>
        /// The stored value is the position in this list, so new actions go at the end.
        /// </summary>
        public enum WhenInvalidActions
        {
            Default,    //besed on signal type (is not write on datablock)
            ValidMinMax,
            ValidMin,
            ValidMax,
            LastValid,
            Zero,
            Null,
            DigLow,
            DigHigh,
            // The value is reported as a fault (SizeBac.ManageInvalid).
            Fault,
            // The last value is kept until the Modbus timeout, then the register shows invalid
            // (SizeDynamic.ManageInvalid).
            KeepLastValueTimeoutModbus,

            // The name the signal defaults give Default: the value is left as it is.
            DoNotModify = Default
        }
    }
}
