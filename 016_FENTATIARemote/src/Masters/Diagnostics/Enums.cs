/*
 * Status enums for diagnostics: discovery progress, sub-master state and an auxiliary step
 * sequence.
 */
namespace FENTATIA.Remote.Masters.Diagnostics
{
    /// <summary>
    /// CompletedWithoutError is 0, so an unassigned value of this type reads as completed without
    /// error.
    /// </summary>
    public enum DiscoveryStatus
    {
        CompletedWithoutError,
        InProgress,
        CompletedWithError
    }
    public enum SubMasterStatus
    {
        Discovered,
        Configured,
    }
    /// <summary>
    /// Idle is 0, followed by four apply and delay pairs, so Delay4 is 8.
    /// </summary>
    public enum AuxSystemStatus
    {
        Idle,
        ApplyStatus1,
        Delay1,
        ApplyStatus2,
        Delay2,
        ApplyStatus3,
        Delay3,
        ApplyStatus4,
        Delay4,
    }
}
