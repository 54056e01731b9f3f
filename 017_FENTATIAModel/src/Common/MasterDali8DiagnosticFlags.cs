/*
 * Names eight DALI master diagnostic bits, one bit per member, so several can be combined in one
 * value and tested with HasFlag or masks.
 */
using System;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// No member is 0, so a value with no bit set has no name.
    /// </summary>
    [Flags]
    public enum MasterDali8DiagnosticFlags
    {
        AtLeastOneModuleFailure      = 0b00000001, //BIT_0
        AtLeastOneLampFailure        = 0b00000010, //BIT_1
        AtLeastOneConflict           = 0b00000100, //BIT_2
        AtLeastOneModuleDoesntReplay = 0b00001000, //BIT_3
        NoAnswersFromAllDevices      = 0b00010000, //BIT_4
        DaliBusShortCircuited        = 0b00100000, //BIT_5
        VdaliBusLow                  = 0b01000000, //BIT_6
        MasterInternalPowerSupplyLow = 0b10000000, //BIT_7
    }
}
