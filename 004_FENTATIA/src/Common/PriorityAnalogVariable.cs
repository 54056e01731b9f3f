/*
 * Defines eight priority levels, from P0 highest (value 0) to P7 (value 7), which is not
 * schedulable.
 */
namespace FENTATIA.Common
{
    public class PriorityAnalogVariable
    {
        public enum PriorityEnums
        {
            P0_HIGHEST,
            P1_HIGHER,
            P2_HIGH,
            P3_MEDIUM,
            P4_LOW,
            P5_LOWER,
            P6_LOWEST,
            P7_NOT_SCHEDULABLE
        }
    }
}
