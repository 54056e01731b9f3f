/*
 * Each sampling type is one bit, so types combine, for example Inst | Avg = 5; there is no zero
 * member.
 */
using System;

namespace FENTATIA.Model.Lora.LoRaObjects
{
    [Flags]
    public enum SamplingTypeEnum
    {
        Inst = 0b000001,
        Counter = 0b000010,
        Avg = 0b000100,
        Max = 0b001000,
        Min = 0b010000
    }
}
