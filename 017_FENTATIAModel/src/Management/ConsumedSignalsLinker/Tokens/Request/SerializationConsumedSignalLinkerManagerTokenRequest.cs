using FENTATIA.Model.Management.Tokens;
namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{

    /// <summary>
    /// Request for serialization of consumed signal linker Object
    /// </summary>
    internal class SerializationConsumedSignalLinkerManagerTokenRequest : SerializationTokenRequest
    {
    }
}
