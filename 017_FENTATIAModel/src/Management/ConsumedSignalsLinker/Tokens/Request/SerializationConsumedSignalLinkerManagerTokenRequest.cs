namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using FENTATIA.Model.Management.Tokens;

    /// <summary>
    /// Request for serialization of consumed signal linker Object
    /// </summary>
    internal class SerializationConsumedSignalLinkerManagerTokenRequest : SerializationTokenRequest
    {
    }
}
