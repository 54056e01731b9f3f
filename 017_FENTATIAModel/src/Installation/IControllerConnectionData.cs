/*
 * Read-only identity of a controller: its IP, MAC and UUID, plus a nullable default-password flag.
 */
namespace FENTATIA.Model.Installation {
    public interface IControllerConnectionData {
        string Ip { get; }
        string Mac { get; }
        string Uuid { get; }
        bool? IsDefaultPassword { get; }
    }
}
