/*
 * Two transfer protocols, Ftp and Sftp; Ftp is zero and the default.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery.Common
{
    public enum ProtocolTypeEnum { Ftp, Sftp }
}
