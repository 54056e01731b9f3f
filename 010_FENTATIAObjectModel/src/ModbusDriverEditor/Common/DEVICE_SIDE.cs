/*
 * Which side a device takes; SLAVE is 0, so an unset value reads as SLAVE.
 */
namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum DEVICE_SIDE
{
    SLAVE,
    MASTER
}
