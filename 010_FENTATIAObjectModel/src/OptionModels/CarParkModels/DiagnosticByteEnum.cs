/*
 * Maps each bit of one diagnostic byte, bits 0 to 7, to a named flag, so a byte such as 0x21 reads
 * as bit 0 plus bit 5. Bit 0 has two alias names and every other bit has three, all sharing the
 * bit's value. Because of these aliases, ToString or Enum.GetName on such a value may return any
 * one of the names for that bit. Compare values, not names.
 */
#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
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
        // The names the car-park sensor views use (three generations): bit 0 marks a sensor that is not present.
        SensorIsPresent = BIT0_DIAG_START_UP,
        SensorPresent = BIT0_DIAG_START_UP,
        PowVoltageDrop = BIT1_DIAG_POW_VOLTAGE_DROP,
        Power = BIT1_DIAG_POW_VOLTAGE_DROP,
        POWER_VOLTAGE_PRESENT = BIT1_DIAG_POW_VOLTAGE_DROP,
        DuplineVoltageDrop = BIT2_DIAG_DUP_VOLTAGE_DROP,
        PowerD = BIT2_DIAG_DUP_VOLTAGE_DROP,
        DUP_VOLTAGE_PRESENT = BIT2_DIAG_DUP_VOLTAGE_DROP,
        BaseAsBeenRemovedWithPowerOn = BIT3_DIAG_BASE_HOLDER_FAULT,
        BaseHolder = BIT3_DIAG_BASE_HOLDER_FAULT,
        BASE_HOLDER_FAULT = BIT3_DIAG_BASE_HOLDER_FAULT,
        IsCalibratingFailed = BIT4_DIAG_LOCAL_BUTTON_FAULT,
        Buttom = BIT4_DIAG_LOCAL_BUTTON_FAULT,
        LOCAL_BUTTON = BIT4_DIAG_LOCAL_BUTTON_FAULT,
        CalibrationIsRequested = BIT5_DIAG_CAL,
        CalError = BIT5_DIAG_CAL,
        CALIBRATION_REQUESTED = BIT5_DIAG_CAL,
        SensorElementDamaged = BIT6_DIAG_SENSOR,
        SensorError = BIT6_DIAG_SENSOR,
        SENSOR_ERROR = BIT6_DIAG_SENSOR,
        CrossTalkError = BIT7_DIAG_CROSS_TALK,
        CrossTalk = BIT7_DIAG_CROSS_TALK,
        /// <summary>
        /// Setting all eight bits gives 255, the full byte.
        /// </summary>
        CROSS_TALK_DETECTED = BIT7_DIAG_CROSS_TALK
    }
}
