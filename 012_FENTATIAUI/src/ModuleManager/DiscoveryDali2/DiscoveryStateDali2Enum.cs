/*
 * Discovery run states, with Waiting at zero and End and Error last.
 */
namespace FENTATIA.UI.ModuleManager.DiscoveryDali2
{
    public enum DiscoveryStateDali2Enum
    {
        Waiting,
        Init,
        Cycle,
        Gathering,
        End,
        Error
    }
}
