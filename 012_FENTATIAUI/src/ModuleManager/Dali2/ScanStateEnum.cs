/*
 * Scan states declared from ScanStateInit at zero to ScanStateEnd at nine, with ScanStateError
 * last at ten; GearInfo and DeviceInfo each have two states.
 */
namespace FENTATIA.UI.ModuleManager.Dali2
{
    public enum ScanStateEnum
    {
        ScanStateInit,
        ScanStateDicovering,
        ScanStateGearTypes,
        ScanStateDeviceTypes,
        ScanStateGearInfo,
        ScanStateGearInfoWait,
        ScanStateDeviceInfoInit,
        ScanStateDeviceInfoCycle,
        ScanStateSave,
        ScanStateEnd,
        ScanStateError
    }
}
