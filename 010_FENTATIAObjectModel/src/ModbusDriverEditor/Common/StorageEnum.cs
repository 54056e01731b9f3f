/*
 * Storage targets; NOT_SAVED is 0, so an unset field reads as not saved.
 */
namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum StorageEnum
{
    NOT_SAVED,
    HISTORY,
    PLANT
}
