/*
 * Dali2 scan states: idle, discovering, then discovered, error or timeout.
 */
namespace FENTATIA.Model.CtrlManager.Dali2Scan
{
    public enum Dali2State
    {
        Idle,
        Discovering,
        Discovered,
        DiscoveredError,
        DiscoveredTimeout
    }
}
