/*
 * HsBus discovery states: idle, discovering, then discovered, error or timeout.
 */
namespace FENTATIA.Model.CtrlManager.DiscoveryHsBus
{
    public enum HsbusState
    {
        Idle,
        Discovering,
        Discovered,
        DiscoveredError,
        DiscoveredTimeout
    }
}
