/*
 * Numbers three device kinds from 1, so the enum default of zero names none.
 */
namespace FENTATIA.Model.Helpers.UwpBridge.Enumerators{
    public enum DEVICE_ENUM {
        VMUC = 1,
        UWP = 2,
        UNKNOWN = 3
    }
}
