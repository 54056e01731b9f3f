/*
 * Gateway scan states: idle, discovering, then discovered, error or timeout.
 */
namespace FENTATIA.Model.CtrlManager.Dali2ScanGws
{
    public enum Dali2ScanGwsState
    {
       Idle,
       Discovering,
       Discovered,
       DiscoveredError,
       DiscoveredTimeout
    }
}
