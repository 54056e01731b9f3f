using FENTATIA.DataAccess;
using FENTATIA.Localization;
namespace FENTATIA.Model.Serializations.RemoteServers
{
    /// <summary>
    /// Lista dei tag XML validi per la gestione dei file di configurazione dei servers remoti.
    /// </summary>
    internal enum RemoteServersTags : int
    {
        /// <summary>
        /// Tag names are matched as XML text; server_password and server_user are stored by these
        /// names in the file.
        /// </summary>
        remote_servers,
        remote_server,
        unique_id,
        server_address,
        server_port,
        server_password,
        server_user,
        protocol_type,
        remote_folder,
        /// <summary>
        /// sms is also a tag in SmsConfigurationsTags, but the two enums number it differently.
        /// </summary>
        sms
    }
}
