/*
 * Start result codes 1 to 9. ERR_HTTPS is 8 here but 5 in PING_STATUS, so a cast between these
 * enums mismatches names.
 */
namespace FENTATIA.Model.Helpers.UwpBridge.Enumerators{
    public enum START_STATUS {
        OK = 0x01,
        ERR_BAD_REQ = 0x02,
        ERR_INVALID_PWD = 0x03,
        ERR_INVALID_KEY = 0x04,
        ERR_BRIDGE_UNAVAILABLE = 0x05,
        ERR_SSH_PORT = 0x06,
        ERR_BRIDGE_BUSY = 0x07,
        ERR_HTTPS = 0x08,
        ERR_UNKNOWN = 0x09
    }
}
