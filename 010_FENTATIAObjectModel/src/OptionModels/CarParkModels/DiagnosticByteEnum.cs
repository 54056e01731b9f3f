#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Each member is one bit of a single byte, bits 0 to 7, so the whole set fits in 8 bits.
    /// </summary>
    [Flags]
    public enum DiagnosticByteEnum
    {
        BIT0_DIAG_START_UP = 1 << 0,
        BIT1_DIAG_POW_VOLTAGE_DROP = 1 << 1,
        BIT2_DIAG_DUP_VOLTAGE_DROP = 1 << 2,
        BIT3_DIAG_BASE_HOLDER_FAULT = 1 << 3,
        BIT4_DIAG_LOCAL_BUTTON_FAULT = 1 << 4,
        BIT5_DIAG_CAL = 1 << 5,
        BIT6_DIAG_SENSOR = 1 << 6,
        BIT7_DIAG_CROSS_TALK = 1 << 7,
    }
}
