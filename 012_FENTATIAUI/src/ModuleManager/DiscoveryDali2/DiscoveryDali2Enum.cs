/*
 * Discovery results per item; the digits after DD match the implicit values, from DD0_AddedOk at
 * zero to DD8_Disconnected at eight.
 */
namespace FENTATIA.UI.ModuleManager.DiscoveryDali2
{
    public enum DiscoveryDali2Enum
    {
        DD0_AddedOk,
        DD1_SinMultiple,
        DD2_PartNumberError,
        DD3_SlotFull,
        DD4_ReadyForAdd,
        DD5_SubmasterError,
        DD6_SubmasterNotYetAdded,
        DD7_Discovered,
        DD8_Disconnected
    }
}
