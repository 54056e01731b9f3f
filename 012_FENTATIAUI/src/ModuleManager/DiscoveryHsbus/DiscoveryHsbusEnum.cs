/*
 * Discovery results whose first seven values line up with DiscoveryDali2Enum, but Discovered is
 * nine here and seven there.
 */
namespace FENTATIA.UI.ModuleManager.DiscoveryHsbus
{
    public enum DiscoveryHsbusEnum
    {
        AddedOk,
        SinMultiple,
        PartNumberError,
        FullSlot,
        ReadyToAdd,
        SubmasterError,
        SubmasterNotAdded,
        NotConnected,
        NotAddressed,
        Discovered
    }
}
