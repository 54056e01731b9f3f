namespace FENTATIA.Model.WorkSpace.Device
{
    /// <summary>
    /// Enumerativo dei protocolli di comunicazione
    /// </summary>
    public enum CommunicationProtocol
    {
        /// <summary>
        /// SSH File Transfer Protocol
        /// </summary>
        Sftp,
        /// <summary>
        /// Tipo di comunicazione non disponibile
        /// </summary>
        None,
        // The protocol the import managers name for a device reached over the network.
        Tcp,
    }
}
