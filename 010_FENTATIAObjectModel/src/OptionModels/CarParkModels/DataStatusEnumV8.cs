#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Bit flags; no named zero member exists, so an empty set is just 0.
    /// </summary>
    [Flags]
    public enum DataStatusEnumV8
    {
        ConfigurationStatus = 1 << 0,
        FieldStatus = 1 << 1,
        ModifiedStatus = 1 << 2,
        FieldErrorStatus = 1 << 3,
        // The names the V8 sensor manager uses: data read, ready for the align by field, modified
        // (ready for the closed-loop calibration) and the align-by-field error.
        ImageAFDReceived = ConfigurationStatus,
        ReadyForAlignByField = FieldStatus,
        ReadyForCloseLoopPidCalibration = ModifiedStatus,
        AlignByFieldError = FieldErrorStatus
    }
}
