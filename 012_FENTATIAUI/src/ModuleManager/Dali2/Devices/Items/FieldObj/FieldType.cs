/*
 * Field kinds: Val at zero, then six members, two of them Enable forms of T20msec and T1sec.
 */
namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj
{
    public enum FieldType
    {
        Val,
        T20msec,
        T20msecEnable,
        T50msec,
        T1sec,
        T1secEnable,
        T10sec
    }
}
