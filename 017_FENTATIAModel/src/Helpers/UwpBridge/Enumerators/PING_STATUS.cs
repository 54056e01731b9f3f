/*
 * Ping result codes: 1 is OK and 2 to 6 name failures. Zero, the default, matches no member.
 */
namespace FENTATIA.Model.Helpers.UwpBridge.Enumerators{
    public enum PING_STATUS {
        OK = 0x01,
        ERR_BAD_REQ = 0x02,
        ERR_INVALID_PWD = 0x03,
        ERR_BRIDGE_UNAVAILABLE = 0x04,
        ERR_HTTPS = 0x05,
        ERR_UNKNOWN = 0x06
    }
}
