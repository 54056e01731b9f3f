/*
 * Stop result codes 1 to 7. Beside the errors shared with ping, 5 adds an unterminated-bridge
 * case.
 */
namespace FENTATIA.Model.Helpers.UwpBridge.Enumerators{
    public enum STOP_STATUS {
        OK = 0x01,
        ERR_BAD_REQ = 0x02,
        ERR_INVALID_PWD = 0x03,
        ERR_BRIDGE_UNAVAILABLE = 0x04,
        ERR_BRIDGE_UNTERMINATED = 0x05,
        ERR_HTTPS = 0x06,
        ERR_UNKNOWN = 0x07
    }
}
