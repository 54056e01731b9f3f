/*
 * Units a length of time can be given in: minutes, hours or days.
 */
namespace FENTATIA.Common
{
    public enum TimeUnits
    {
        Minutes,
        Hours,
        Days
    }
}
