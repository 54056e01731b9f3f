using FENTATIA.Model.Management.Driver.Serialization;

namespace FENTATIA.Model.Management.Driver
{
    /// <summary>
    /// Result of a DeSerializationRequest: the driver read from the file, null when it could not be read.
    /// </summary>
    public class DeSerializatioResponse : TokenResponse
    {
        public DeSerializatioResponse(TokenRequest request, SerializableSxWebRoot serializableSxWebRoot) : base(request)
        {
            SerializableSxWebRoot = serializableSxWebRoot;
        }

        public SerializableSxWebRoot SerializableSxWebRoot { get; }
    }
}
