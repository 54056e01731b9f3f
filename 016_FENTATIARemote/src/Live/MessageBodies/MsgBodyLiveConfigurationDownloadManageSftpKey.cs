using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Saves or deletes the public key the tool's SFTP transfer logs in with; the controller answers
    /// with the same body and Executed set.
    /// </summary>
    public class MsgBodyLiveConfigurationDownloadManageSftpKey : IBody
    {
        public MsgBodyLiveConfigurationDownloadManageSftpKey(SftpKeyOperation operation, byte[] publicKey)
        {
            Operation = operation;
            PublicKey = publicKey;
        }

        public SftpKeyOperation Operation { get; set; }
        public byte[] PublicKey { get; set; }
        public bool Executed { get; set; }
    }
}
