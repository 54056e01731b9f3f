/*
 * Holds one remote server entry, whose tagged properties RemoteServersList.TransalteToXML writes
 * inside a remote_server element, ordered by each tag's enum value rather than by declaration
 * order.
 */
using System.Xml.Serialization;

namespace FENTATIA.Model.Serializations.RemoteServers
{
    [RemoteServersTagAttribute(RemoteServersTags.remote_server)]
    internal class RemoteServer : RemoteServersBase
    {
        public RemoteServer()
        {
        }

        /// <summary>
        /// Nullable: when it is null no element is written for it, as with any null property here.
        /// </summary>
        [RemoteServersTagAttribute(RemoteServersTags.unique_id)]
        public int? ServerID { get; set; }

        [RemoteServersTagAttribute(RemoteServersTags.protocol_type)]
        public string Protocol { get; set; }

        [RemoteServersTagAttribute(RemoteServersTags.server_user)]
        public string ServerUser { get; set; }

        [RemoteServersTagAttribute(RemoteServersTags.server_password)]
        public string ServerPassword { get; set; }

        [RemoteServersTagAttribute(RemoteServersTags.remote_folder)]
        public string RemoteFolder { get; set; }

        [RemoteServersTagAttribute(RemoteServersTags.server_address)]
        public string ServerAddress { get; set; }
    }
}
